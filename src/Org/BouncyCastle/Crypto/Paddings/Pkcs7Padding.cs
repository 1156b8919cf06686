using Org.BouncyCastle.Security;

namespace Org.BouncyCastle.Crypto.Paddings
{
	/**
	* A padder that adds Pkcs7/Pkcs5 padding to a block.
	*/
	public class Pkcs7Padding : IBlockCipherPadding
	{
		public string PaddingName
		{
			get { return "PKCS7"; }
		}

		/**
		* Add the pad bytes to the passed in block, returning the
		* number of bytes added.
		*/
		public int AddPadding(
			byte[]	A,
			int		B)
		{
			// Each pad byte holds the pad length, so a 16-byte block filled from offset 11 gets
			// five bytes of 5.
			byte	C = (byte)(A.Length - B);

			while (B < A.Length)
			{
				A[B] = C;

				++B;
			}

			return C;
		}

		/**
		* Return the number of pad bytes present in the block.
		*/
		public int PadCount(
			byte[] A)
		{
			byte	B = A[A.Length - 1];
			int		C = B;

			if (C < 1 || C > A.Length)
			{
				throw new InvalidCipherTextException("pad block corrupted");
			}

			// Starts at 2 because the last byte was read above; every pad byte must equal it.
			for (int D = 2; D <= C; D++)
			{
				if (A[A.Length - D] != B)
				{
					throw new InvalidCipherTextException("pad block corrupted");
				}
			}

			return C;
		}

		/**
		* Initialise the padder.
		*
		* @param random - a SecureRandom if available.
		*/
		public void Init(
			SecureRandom	A)
		{
			// nothing to do.
		}

		public Pkcs7Padding()
		{
		}
	}
}
