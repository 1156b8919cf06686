/*
 * Builds the domain parameters for a named binary-field curve. A singleton holder configures the
 * curve through ConfigureCurve, decodes the generator point against that curve, and bundles it
 * with the curve's order, cofactor and seed.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Crypto.EC
{
    public sealed partial class CustomNamedCurves
    {
        internal class SecT163R2Holder : X9ECParametersHolder
        {
            /// <summary>
            /// Shared instance; the private constructor below stops other code from creating more.
            /// </summary>
            internal static readonly X9ECParametersHolder Instance = new CustomNamedCurves.SecT163R2Holder();

            private SecT163R2Holder()
            {
            }

            protected override X9ECParameters CreateParameters()
            {
                // Seed bytes, passed as the last X9ECParameters argument.
                byte[] array = Hex.Decode("85E25BFE5C86226CDB12016F7553F9D0E693A268");
                ECCurve eCCurve = CustomNamedCurves.ConfigureCurve(new Sec.SecT163R2Curve());
                // The generator is parsed against the same configured curve object that the
                // parameters carry.
                X9ECPoint g = new X9ECPoint(eCCurve, Hex.Decode("0403F0EBA16286A2D57EA0991168D4994637E8343E3600D51FBC6C71A0094FA2CDD545B11C5C0C797324F1"));
                // Order and cofactor come from the curve object itself rather than from separate
                // constants.
                return new X9ECParameters(eCCurve, g, eCCurve.Order, eCCurve.Cofactor, array);
            }
        }

        internal partial class SecT163R1Holder : X9ECParametersHolder
        {
        }

        internal partial class SecT193R1Holder : X9ECParametersHolder
        {
            private SecT193R1Holder()
            {
            }
        }
    }
}
