/*
 * Supplies domain parameters for two named binary-field curves through singleton holders; the
 * second holder builds its parameters from its configured custom curve, a hex-encoded generator
 * point, the curve's own order and cofactor, and a hex-encoded seed.
 */
#pragma warning disable

using Org.BouncyCastle.Asn1.Gm;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Sec;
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
        internal partial class SecT113R1Holder : X9ECParametersHolder
        {
            /// <summary>
            /// The private constructor leaves Instance as the only object of this holder.
            /// </summary>
            private SecT113R1Holder()
            {
            }

            internal static readonly X9ECParametersHolder Instance = new Org.BouncyCastle.Crypto.EC.CustomNamedCurves.SecT113R1Holder();
        }

        internal partial class SecT113R2Holder : X9ECParametersHolder
        {
            private SecT113R2Holder()
            {
            }

            protected override X9ECParameters CreateParameters()
            {
                byte[] array = Hex.Decode("10C0FB15760860DEF1EEF4D696E676875615175D");
                // The curve is configured before the generator is built, so the point belongs to
                // the configured curve.
                ECCurve eCCurve = CustomNamedCurves.ConfigureCurve(new SecT113R2Curve());
                X9ECPoint g = new X9ECPoint(eCCurve, Hex.Decode("0401A57A6A7B26CA5EF52FCDB816479700B3ADC94ED1FE674C06E695BABA1D"));
                // The decoded array goes in as the seed.
                return new X9ECParameters(eCCurve, g, eCCurve.Order, eCCurve.Cofactor, array);
            }
        }
    }
}
