/*
 * Builds the SEC domain parameters for the two degree-131 binary-field curves, each held by a
 * singleton whose CreateParameters feeds the coefficients a and b, the group order n and the
 * cofactor into an F2mCurve. It then decodes a generator point against that curve and bundles
 * everything with the seed into X9ECParameters.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Multiplier;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
	public sealed partial class SecNamedCurves
	{
		internal partial class Sect113r2Holder : X9ECParametersHolder
		{
		}

		internal class Sect131r1Holder : X9ECParametersHolder
		{
			private const int m = 131;

			private const int k1 = 2;

			private const int k2 = 3;

			private const int k3 = 8;

			/// <summary>
			/// Single shared instance; the private constructor stops other instances being made.
			/// </summary>
			internal static readonly X9ECParametersHolder Instance = new Sect131r1Holder();

			private Sect131r1Holder()
			{
			}

			protected override X9ECParameters CreateParameters()
			{
				BigInteger bigInteger = FromHex("07A11B09A76B562144418FF3FF8C2570B8");
				BigInteger bigInteger2 = FromHex("0217C05610884B63B9C6C7291678F9D341");
				byte[] seed = Hex.Decode("4D696E676875615175985BD3ADBADA21B43A97E2");
				BigInteger bigInteger3 = FromHex("0400000000000000023123953A9464B54D");
				BigInteger h = BigInteger.ValueOf(2L);
				// The arguments give the field polynomial x^131 + x^8 + x^3 + x^2 + 1, then a, b,
				// the order n and cofactor 2, so the curve holds 2·n points.
				ECCurve curve = new F2mCurve(131, 2, 3, 8, bigInteger, bigInteger2, bigInteger3, h);
				// The leading 04 byte marks an uncompressed point: 17 bytes of x, then 17 bytes of
				// y, since 131 bits fit in 17 bytes.
				X9ECPoint g = new X9ECPoint(curve, Hex.Decode("040081BAF91FDF9833C40F9C181343638399078C6E7EA38C001F73C8134B1B4EF9E150"));
				return new X9ECParameters(curve, g, bigInteger3, h, seed);
			}
		}

		internal partial class Sect131r2Holder : X9ECParametersHolder
		{
			private const int m = 131;

			private const int k1 = 2;

			private const int k2 = 3;

			private const int k3 = 8;

			internal static readonly X9ECParametersHolder Instance = new Sect131r2Holder();

			private Sect131r2Holder()
			{
			}

			protected override X9ECParameters CreateParameters()
			{
				BigInteger bigInteger = FromHex("03E5A88919D7CAFCBF415F07C2176573B2");
				BigInteger bigInteger2 = FromHex("04B8266A46C55657AC734CE38F018F2192");
				byte[] seed = Hex.Decode("985BD3ADBAD4D696E676875615175A21B43A97E3");
				BigInteger bigInteger3 = FromHex("0400000000000000016954A233049BA98F");
				BigInteger h = BigInteger.ValueOf(2L);
				// This uses the same field as Sect131r1, and only a, b, n and the seed differ.
				ECCurve curve = new F2mCurve(131, 2, 3, 8, bigInteger, bigInteger2, bigInteger3, h);
				X9ECPoint g = new X9ECPoint(curve, Hex.Decode("040356DCD8F2F95031AD652D23951BB366A80648F06D867940A5366D9E265DE9EB240F"));
				return new X9ECParameters(curve, g, bigInteger3, h, seed);
			}
		}
	}
}
