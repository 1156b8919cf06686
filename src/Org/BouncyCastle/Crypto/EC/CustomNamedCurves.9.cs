/*
 * Two holders supply the domain parameters for the binary-field curves sect233k1 and sect233r1.
 * Each one builds its curve through ConfigureCurve and decodes a fixed generator point. It then
 * packs the curve, generator, order, cofactor and an optional seed into X9ECParameters.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Crypto.EC
{
    public sealed partial class CustomNamedCurves
    {
        internal partial class SecT233K1Holder : X9ECParametersHolder
        {
            /// <summary>
            /// Being private, this constructor leaves the static Instance field as the only way
            /// outside code reaches this holder.
            /// </summary>
            private SecT233K1Holder()
            {
            }

            internal static readonly X9ECParametersHolder Instance = new SecT233K1Holder();

            protected override X9ECParameters CreateParameters()
            {
                // This curve carries no seed, so a null seed is passed on.
                byte[] seed = (null);
                ECCurve curve = (ConfigureCurve(new SecT233K1Curve()));
                // The leading 04 marks an uncompressed point: the x coordinate followed by the y
                // coordinate.
                var g = new X9ECPoint(curve, Hex.Decode("04017232BA853A7E731AF129F22FF4149563A419C26BF50A4C9D6EEFAD612601DB537DECE819B7F70F555A67C427A8CD9BF18AEB9B56E0C11056FAE6A3"));
                // The order and cofactor come from the curve object rather than from separate
                // constants.
                return (new X9ECParameters(curve, g, curve.Order, curve.Cofactor, seed));
            }
        }

        internal class SecT233R1Holder : X9ECParametersHolder
        {
            private SecT233R1Holder()
            {
            }

            protected override X9ECParameters CreateParameters()
            {
                // Unlike the K1 holder, this curve passes a seed into its parameters.
                byte[] seed = (Hex.Decode("74D59FF07F6B413D0EA14B344B20A2DB049B50C3"));
                ECCurve curve = (ConfigureCurve(new SecT233R1Curve()));
                var g = new X9ECPoint(curve, Hex.Decode("0400FAC9DFCBAC8313BB2139F1BB755FEF65BC391F8B36F8F8EB7371FD558B01006A08A41903350678E58528BEBF8A0BEFF867A7CA36716F7E01F81052"));
                return (new X9ECParameters(curve, g, curve.Order, curve.Cofactor, seed));
            }

            /// <summary>
            /// This is the single shared instance, built through the private constructor.
            /// </summary>
            internal static readonly X9ECParametersHolder Instance = new SecT233R1Holder();
        }
    }
}
