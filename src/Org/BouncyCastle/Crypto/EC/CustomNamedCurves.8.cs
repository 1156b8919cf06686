/*
 * Supplies domain parameters for two binary-field curves through holder subclasses. Each
 * CreateParameters builds the curve with ConfigureCurve, attaches a generator point decoded from
 * hex, and packages it with the curve's own order and cofactor and a seed. Each holder exposes one
 * shared instance through its static field A.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.CryptoPro;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.TeleTrust;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Crypto.EC
{
    public sealed partial class CustomNamedCurves
    {
        internal partial class SecT193R1Holder
			: X9ECParametersHolder
        {
			protected override X9ECParameters CreateParameters()
			{
				byte[] S = Hex.Decode("103FAEC74D696E676875615175777FC5B191EF30");
				// The curve is configured before the generator is built, so G is created on the
				// configured curve.
				var curve = ConfigureCurve(new SecT193R1Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.Decode("0401F481BC5F0FF84A74AD6CDF6FDEF4BF6179625372D8C0C5E10025E399F2903712CCF3EA9E3A1AD17FB0B3201B6AF7CE1B05"));
				// Order and cofactor come from the curve object, not from separate constants.
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}
			internal static readonly X9ECParametersHolder A = new SecT193R1Holder();
		}
        internal class SecT193R2Holder
			: X9ECParametersHolder
        {
			/// <summary>
			/// The private constructor leaves A as the only instance of this holder.
			/// </summary>
			internal static readonly X9ECParametersHolder A = new SecT193R2Holder();
			private SecT193R2Holder()
            {
            }
			protected override X9ECParameters CreateParameters()
			{
				byte[] S = Hex.Decode("10B7B4D696E676875615175137C8A16FD0DA2211");
				var curve = ConfigureCurve(new SecT193R2Curve());
				X9ECPoint G = new X9ECPoint(curve, Hex.Decode("0400D9B67D192E0367C803F39E1A7E82CA14A651350AAE617E8F01CE94335607C304AC29E7DEFBD9CA01F596F927224CDECF6C"));
				return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
			}
		}
        internal partial class SecT233K1Holder
			: X9ECParametersHolder
        {
		}
    }
}
