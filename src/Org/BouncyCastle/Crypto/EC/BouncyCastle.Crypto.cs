/*
 * Builds X9ECParameters for two named curves, each in a holder subclass whose CreateParameters
 * override assembles a curve, base point, order, cofactor and a byte array. The K1 holder first
 * wraps its curve with GLV type-B endomorphism settings through ConfigureCurveGlv; the R1 holder
 * uses plain ConfigureCurve. In both, the base point is decoded only after the curve is
 * configured, so the point is tied to the configured instance.
 */
using System.Runtime.CompilerServices;

using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Math.EC.Endo;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Crypto.EC
{
    /// <summary>
    /// A class that provides Custom Curve static equivalents for X9ECParameters.
    /// </summary>
    public sealed partial class CustomNamedCurves
    {
        internal partial class SecP192K1Holder
            : X9ECParametersHolder
        {
            protected override X9ECParameters CreateParameters()
            {
                // The K1 parameters pass null as the final X9ECParameters argument, while R1
                // supplies decoded bytes.
                byte[] S = null;

                BigInteger Beta = new BigInteger("bb85691939b869c1d087f601554b96b80cb4f55b35f433c2", 16);
                BigInteger Lambda = new BigInteger("3d84f26c12238d7b4f3d516613c1759033b1a5800175d0b1", 16);
                BigInteger[] lattice1 = new BigInteger[] { new BigInteger("71169be7330b3038edb025f1", 16), new BigInteger("-b3fb3400dec5c4adceb8655c", 16) };
                BigInteger[] lattice2 = new BigInteger[] { new BigInteger("12511cfe811d0f4e6bc688b4d", 16), new BigInteger("71169be7330b3038edb025f1", 16) };
                BigInteger G1 = new BigInteger("71169be7330b3038edb025f1d0f9", 16);
                BigInteger G2 = new BigInteger("b3fb3400dec5c4adceb8655d4c94", 16);
                int bits = 208;
                // The seven values are handed to GlvTypeBParameters in constructor order, so
                // swapping any two would misconfigure the endomorphism.
                GlvTypeBParameters glv = new GlvTypeBParameters(Beta, Lambda, lattice1, lattice2, G1, G2, bits);

                // Configuring here, before building G, keeps the base point on the GLV-enabled
                // curve rather than on the bare one.
                ECCurve curve = ConfigureCurveGlv(new SecP192K1Curve(), glv);

                // The leading 04 marks an uncompressed SEC 1 point encoding: both coordinates
                // follow in full.
                X9ECPoint G = new X9ECPoint(curve,
                    Hex.Decode("04DB4FF10EC057E9AE26B07D0280B7F4341DA5D1B1EAE06C7D9B2F2F6D9C5628A7844163D015BE86344082AA88D95E2F9D"));

                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }
        }
        internal partial class SecP192R1Holder
            : X9ECParametersHolder
        {
            /// <summary>
            /// A private constructor keeps instances from being created outside the class.
            /// </summary>
            private SecP192R1Holder()
            {
            }

            protected override X9ECParameters CreateParameters()
            {
                byte[] S = Hex.Decode("3045AE6FC8422F64ED579528D38120EAE12196D5");

                // Order and cofactor below are read back from this configured curve instead of
                // being given separately.
                ECCurve curve = ConfigureCurve(new SecP192R1Curve());
                X9ECPoint G = new X9ECPoint(curve,
                    Hex.Decode(
                        "04"
                            + "188DA80EB03090F67CBF20EB43A18800F4FF0AFD82FF1012"
                            + "07192B95FFC8DA78631011ED6B24CDD573F977A11E794811"));

                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }
        }
    }
}
