/*
 * Builds SEC 2 elliptic-curve parameter holders over the binary field GF(2^163). The sect163k1 and
 * sect163r1 holders each expose one shared Instance. Their CreateParameters step parses the
 * coefficients a and b and the order n from hex and sets the cofactor to 2. It then builds an
 * F2mCurve, decodes the generator as a point on that curve, and returns everything as
 * X9ECParameters along with the seed, if there is one.
 */
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
    /**
     * A Holder for ASN.1 encoded parameters for the specific elliptic curves as defined
     * in SEC 2
     */
    public sealed partial class SecNamedCurves
    {
        /*
        * sect131r2
        */
        internal partial class Sect131r2Holder
            : X9ECParametersHolder
        {
        }
            
        /*
        * sect163k1
        */
        internal class Sect163k1Holder
            : X9ECParametersHolder
        {
            /// <summary>
            /// Single shared instance; the private constructor stops other code from creating more.
            /// </summary>
            internal static readonly X9ECParametersHolder Instance = new Sect163k1Holder();

            /// <summary>
            /// Field degree m and the exponents of the reduction pentanomial x^163 + x^7 + x^6 +
            /// x^3 + 1, the same values passed as literals to F2mCurve.
            /// </summary>
            private const int M = 163;
            private const int K1 = 3;
            private const int K2 = 6;
            private const int K3 = 7;

            private Sect163k1Holder()
            {
            }

            protected override X9ECParameters CreateParameters()
            {
                BigInteger a = SecNamedCurves.FromHex("000000000000000000000000000000000000000001");
                BigInteger b = SecNamedCurves.FromHex("000000000000000000000000000000000000000001");
                // No seed is recorded for this curve, so the resulting parameters carry a null
                // seed.
                byte[] S = null;
                BigInteger n = SecNamedCurves.FromHex("04000000000000000000020108A2E0CC0D99F8A5EF");
                // Cofactor: the number of points on the curve equals n times h.
                BigInteger h = BigInteger.ValueOf(2);

                ECCurve curve = new F2mCurve(M, 3, 6, 7, a, b, n, h);

                // The leading 04 marks an uncompressed encoding, so x and y follow, 21 bytes each,
                // since 163 bits need ceil(163/8) = 21 bytes.
                X9ECPoint G = new X9ECPoint(curve, Hex.Decode("04"
                    + "02FE13C0537BBC11ACAA07D793DE4E6D5E5C94EEE80289070FB05D38FF58321F2E800536D538CCDAA3D9"));

                return new X9ECParameters(curve, G, n, h, S);
            }
        }

        /*
        * sect163r1
        */
        internal class Sect163r1Holder
            : X9ECParametersHolder
        {
            internal static readonly X9ECParametersHolder Instance = new Sect163r1Holder();

            private const int M = 163;
            private const int K1 = 3;
            private const int K2 = 6;
            private const int K3 = 7;

            private Sect163r1Holder()
            {
            }

            protected override X9ECParameters CreateParameters()
            {
                BigInteger a = SecNamedCurves.FromHex("07B6882CAAEFA84F9554FF8428BD88E246D2782AE2");
                BigInteger b = SecNamedCurves.FromHex("0713612DCDDCB40AAB946BDA29CA91F73AF958AFD9");
                // Unlike sect163k1, this curve keeps a non-null seed in its parameters.
                byte[] S = Hex.Decode("24B7B137C8A14D696E6768756151756FD0DA2E5C");
                BigInteger n = SecNamedCurves.FromHex("03FFFFFFFFFFFFFFFFFFFF48AAB689C29CA710279B");
                BigInteger h = BigInteger.ValueOf(2);

                ECCurve curve = new F2mCurve(M, 3, 6, 7, a, b, n, h);

                X9ECPoint G = new X9ECPoint(curve, Hex.Decode("04"
                    + "0369979697AB43897789566789567F787A7876A65400435EDB42EFAFB2989D51FEFCE3C80988F41FF883"));

                return new X9ECParameters(curve, G, n, h, S);
            }
        }

        /*
        * sect163r2
        */
        internal partial class Sect163r2Holder
            : X9ECParametersHolder
        {
            /// <summary>
            /// Same field degree and pentanomial exponents as the other 163-bit holders.
            /// </summary>
            private const int M = 163;
            private const int K1 = 3;
            private const int K2 = 6;
            private const int K3 = 7;
        }
    }
}
