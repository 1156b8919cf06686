/*
 * Builds SEC 2 style domain parameters for binary-field elliptic curves. Each CreateParameters
 * makes an F2mCurve over GF(2^233) with the trinomial x^233 + x^74 + 1, decodes an uncompressed
 * generator point on that curve, and packages the curve, generator, order n, cofactor h and seed
 * into X9ECParameters.
 */
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Multiplier;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Utilities;

using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;


using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
	/**
	 * table of the current named curves defined in SEC 2
	 */
	public sealed partial class SecNamedCurves
	{
		internal partial class Sect233k1Holder
			: X9ECParametersHolder
		{
			protected override X9ECParameters CreateParameters()
			{
				// With a = 0 and b = 1 the curve is y^2 + xy = x^3 + 1, and cofactor 4 makes the
				// full group order 4n.
				BigInteger a = BigInteger.Zero,
					b = BigInteger.One,
					n = FromHex("8000000000000000000000000000069D5BB915BCD46EFB1AD5F173ABDF"),
					h = BigInteger.ValueOf(4);
				// No seed is passed, so these parameters carry no generation seed.
				byte[] seed = null;

				ECCurve curve = new F2mCurve(
					233,
					74,
					a,
					b,
					n,
					h);

				var g = new X9ECPoint(
					curve,
					Hex.Decode("04"
						+ "017232BA853A7E731AF129F22FF4149563A419C26BF50A4C9D6EEFAD6126"
						+ "01DB537DECE819B7F70F555A67C427A8CD9BF18AEB9B56E0C11056FAE6A3"));

				return new X9ECParameters(curve, g, n, h, seed);
			}
		}
		internal class Sect233r1Holder
			: X9ECParametersHolder
		{
			/// <summary>
			/// The private constructor makes A the only instance.
			/// </summary>
			internal static readonly X9ECParametersHolder A = new Sect233r1Holder();

			private const int B = 233;
			private const int AB = 74;

			private Sect233r1Holder()
			{
			}
			protected override X9ECParameters CreateParameters()
			{
				BigInteger a = BigInteger.One,
					b = FromHex("0066647EDE6C332C7F8C0923BB58213B333B20E9CE4281FE115F7D8F90AD"),
					n = FromHex("01000000000000000000000000000013E974E72F8A6922031D2603CFE0D7"),
					h = BigInteger.ValueOf(2);
				// Unlike the a = 0 holder, this curve's parameters carry a seed.
				byte[] seed = Hex.Decode("74D59FF07F6B413D0EA14B344B20A2DB049B50C3");

				ECCurve curve = new F2mCurve(
					233,
					74,
					a,
					b,
					n,
					h);

				var g = new X9ECPoint(
					curve,
					Hex.Decode("0400FAC9DFCBAC8313BB2139F1BB755FEF65BC391F8B36F8F8EB7371FD558B"
						+ "01006A08A41903350678E58528BEBF8A0BEFF867A7CA36716F7E01F81052"));

				return new X9ECParameters(curve, g, n, h, seed);
			}
		}

		internal partial class Sect239k1Holder
			: X9ECParametersHolder
		{
			private const int B = 239;
			private const int AB = 158;
		}
	}
}
