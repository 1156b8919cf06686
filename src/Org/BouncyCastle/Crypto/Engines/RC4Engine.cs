/*
 * Implements the RC4 stream cipher. Init accepts only a KeyParameter and passes its key to SetKey,
 * which rebuilds the 256-byte permutation and zeroes the two indices. ProcessBytes and ReturnByte
 * then advance that shared state one byte at a time and XOR each keystream byte into the input.
 * Encryption and decryption are therefore the same operation. Reset reruns key scheduling with the
 * stored key.
 */
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Utilities;
namespace Org.BouncyCastle.Crypto.Engines
{
	public class RC4Engine : IStreamCipher
	{
		private static readonly int STATE_LENGTH = 256;
		/// <summary>
		/// Permutation of 0..255. It is allocated on the first key setup and overwritten in place
		/// on each later one.
		/// </summary>
		private byte[] engineState = null;
		private int x = 0;
		private int y = 0;
		private byte[] workingKey = null;
		public virtual void Init(bool forEncryption, ICipherParameters parameters)
		{
			if (parameters is KeyParameter)
			{
				workingKey = ((KeyParameter)parameters).GetKey();
				SetKey(workingKey);
				return;
			}
			throw new System.ArgumentException("invalid parameter passed to RC4 init - " + parameters.GetType().FullName);
		}
		public virtual void ProcessBytes(byte[] input, int inOff, int length, byte[] output, int outOff)
		{
			// Both bounds are checked before any byte is written, so a short buffer leaves the
			// output and the cipher state untouched.
			if (inOff + length > input.Length) throw new DataLengthException("input buffer too short");
			if (outOff + length > output.Length) throw new OutputLengthException("output buffer too short");
			for (int a = 0; a < length; a++)
			{
				// The & 255 keeps both indices in 0..255, so x = 255 wraps to 0.
				this.x = this.x + 1 & 255;
				this.y = this.engineState[this.x] + this.y & 255;
				byte b = this.engineState[this.x];
				this.engineState[this.x] = this.engineState[this.y];
				this.engineState[this.y] = b;
				output[a + outOff] = (byte)(input[a + inOff] ^ this.engineState[this.engineState[this.x] + this.engineState[this.y] & 255]);
			}
		}
		public virtual void Reset()
		{
			SetKey(workingKey);
		}
		public RC4Engine()
		{
		}
		private void SetKey(byte[] key)
		{
			workingKey = key;
			x = 0;
			y = 0;
			if (engineState == null)
			{
				engineState = new byte[RC4Engine.STATE_LENGTH];
			}
			for (int a = 0; a < RC4Engine.STATE_LENGTH; a++)
			{
				engineState[a] = (byte)a;
			}
			int b = 0;
			int d = 0;
			for (int e = 0; e < RC4Engine.STATE_LENGTH; e++)
			{
				// Key bytes are reused cyclically through b, so a 5-byte key is read as 0..4,
				// 0..4, … across all 256 swaps.
				d = (key[b] & 255) + engineState[e] + d & 255;
				byte g = engineState[e];
				engineState[e] = engineState[d];
				engineState[d] = g;
				b = (b + 1) % key.Length;
			}
		}
		public virtual byte ReturnByte(byte input)
		{
			x = x + 1 & 255;
			y = engineState[x] + y & 255;
			byte a = engineState[x];
			engineState[x] = engineState[y];
			engineState[y] = a;
			return (byte)(input ^ engineState[engineState[x] + engineState[y] & 255]);
		}
		public virtual string AlgorithmName
		{
			get
			{
				return "RC4";
			}
		}
	}
}
