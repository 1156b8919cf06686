/*
 * Supplies parameters for two named binary-field curves through holder classes derived from
 * X9ECParametersHolder. For the first curve, CreateParameters builds an F2mCurve from fixed
 * coefficients, an order parsed from hex and a cofactor. It then decodes the base point against
 * that curve and wraps everything in X9ECParameters. The second holder exposes one shared static
 * instance and some fixed integer constants.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
	/**
	 * A holding class for SEC elliptic curves.
	 */
	public sealed partial class SecNamedCurves
	{

		internal partial class Sect571k1Holder
			: X9ECParametersHolder
		{
			protected override X9ECParameters CreateParameters()
			{
				BigInteger a = BigInteger.Zero;
				BigInteger b = BigInteger.One;
				// Null is passed where X9ECParameters takes its seed bytes.
				byte[] d = null;

				BigInteger order = FromHex("020000000000000000000000000000000000000000000000000000000000000000000000131850E1F19A63E4B391A8DB917F4138B630D84BE5D639381E91DEB45CFE778F637C1001");
				BigInteger cofactor = BigInteger.ValueOf(4);

				// The curve must exist before the point, since X9ECPoint decodes the encoding
				// against it; the same order and cofactor go to both the curve and the parameters.
				ECCurve curve = new F2mCurve(ReferenceConstant_, ReferenceConstants_, ReferenceConstants__, ReferenceConstantss_, a, b, order, cofactor);
				X9ECPoint g = new X9ECPoint(curve, Hex.Decode("04026EB7A859923FBC82189631F8103FE4AC9CA2970012D5D46024804801841CA44370958493B205E647DA304DB4CEB08CBBD1BA39494776FB988B47174DCA88C7E2945283A01C89720349DC807F4FBF374F4AEADE3BCA95314DD58CEC9F307A54FFC61EFC006D8A2C9D4979C0AC44AEA74FBEBBB9F772AEDCB620B01A7BA7AF1B320430C8591984F601CD4C143EF1C7A3"));

				return new X9ECParameters(curve, g, order, cofactor, d);
			}
		}


		internal partial class Sect571r1Holder
			: X9ECParametersHolder
		{
			/// <summary>
			/// Single shared instance; the private constructor below stops code outside this class
			/// from creating others.
			/// </summary>
			internal static readonly X9ECParametersHolder A = new Sect571r1Holder();
			private const int B = 571;
			private const int AB = 2;
			private const int BB = 5;
			private const int AAB = 10;

			private Sect571r1Holder()
			{
			}
		}

	}

}
