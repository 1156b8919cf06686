/*
 * Holders supply SEC binary-field curve parameters, each through one static instance. For
 * sect283k1, CreateParameters builds an F2m curve from degree and reduction-exponent constants
 * with fixed coefficients, order and cofactor, decodes the base point against it, and bundles
 * them.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
    public sealed partial class SecNamedCurves
    {
        internal partial class Sect239k1Holder
            : X9ECParametersHolder
        {
        }

        internal class Sect283k1Holder
            : X9ECParametersHolder
        {
            /// <summary>
            /// Field degree, with AB, BB and AAB as the exponents of the pentanomial reduction
            /// polynomial.
            /// </summary>
            private const int B = 283;
            private const int AB = 5;
            private const int BB = 7;
            private const int AAB = 12;

            /// <summary>
            /// Sole instance, since the constructor is private.
            /// </summary>
            internal static readonly X9ECParametersHolder A = new Sect283k1Holder();

            private Sect283k1Holder()
            {
            }

            protected override X9ECParameters CreateParameters()
            {
                // Locals A and B shadow the constants and the static field, so the curve
                // constructor names the constants through the class.
                BigInteger A = BigInteger.Zero;
                BigInteger B = BigInteger.One;
                // No seed is given, so the parameters carry a null seed.
                byte[] S = null;
                BigInteger N = FromHex("01FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFE9AE2ED07577265DFF7F94451E061E163C61");
                BigInteger H = BigInteger.ValueOf(4L);

                ECCurve curve = new F2mCurve(SecNamedCurves.Sect283k1Holder.B, SecNamedCurves.Sect283k1Holder.AB, SecNamedCurves.Sect283k1Holder.BB, SecNamedCurves.Sect283k1Holder.AAB, A, B, N, H);
                X9ECPoint G = new X9ECPoint(curve, Hex.Decode("040503213F78CA44883F1A3B8162F188E553CD265F23C1567A16876913B0C2AC245849283601CCDA380F1C9E318D90F95D07E5426FE87E45C0E8184698E45962364E34116177DD2259"));

                return new X9ECParameters(curve, G, N, H, S);
            }
        }

        internal partial class Sect283r1Holder
            : X9ECParametersHolder
        {
            /// <summary>
            /// Same field degree and reduction exponents as sect283k1.
            /// </summary>
            private const int B = 283;
            private const int AB = 5;
            private const int BB = 7;
            private const int AAB = 12;

            internal static readonly X9ECParametersHolder A = new Sect283r1Holder();
        }
    }
}
