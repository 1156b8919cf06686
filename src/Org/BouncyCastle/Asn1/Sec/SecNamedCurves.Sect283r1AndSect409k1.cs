/*
 * Supplies fixed parameters for two binary-field elliptic curves. Sect283r1Holder builds its
 * curve, generator, order, cofactor and seed from constant values when CreateParameters is called,
 * and Sect409k1Holder exposes one shared holder instance.
 */
#pragma warning disable

using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
    public sealed partial class SecNamedCurves
    {
        internal partial class Sect283r1Holder
            : X9ECParametersHolder
        {
            /// <summary>
            /// Private, so instances are created only inside the class.
            /// </summary>
            private Sect283r1Holder()
            {}

            protected override X9ECParameters CreateParameters()
            {
                BigInteger a = BigInteger.One;
                BigInteger b = SecNamedCurves.FromHex("027B680AC8B8596DA5A4AF8A19A0303FCA97FD7645309FA2A581485AF6263E313B79A2F5");
                byte[] d = Hex.Decode("77E2B07370EB0F832A6DD5B62DFC88CD06BB84BE");
                BigInteger e = SecNamedCurves.FromHex("03FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEF90399660FC938A90165B042A7CEFADB307");
                BigInteger g = BigInteger.ValueOf(2);

                // The curve is over a binary field of degree B with reduction terms 5, 7 and AAB.
                // It takes a and b as coefficients, e as the group order and g as the cofactor.
                ECCurve c = new F2mCurve(B, 5, 7, AAB, a, b, e, g);
                // The generator is an uncompressed point encoding, with a leading 04 byte, decoded
                // against curve c.
                X9ECPoint G = new X9ECPoint(c, Hex.Decode("0405F939258DB7DD90E1934F8C70B0DFEC2EED25B8557EAC9C80E2E198F8CDBECD86B1205303676854FE24141CB98FE6D4B20D02B4516FF702350EDDB0826779C813F0DF45BE8112F4"));

                // The bytes in d are passed as the seed argument.
                return new X9ECParameters(c, G, e, g, d);
            }
        }

        internal partial class Sect409k1Holder
            : X9ECParametersHolder
        {
            private const int B = 409, AB = 87;

            /// <summary>
            /// Created once during static initialization, so every caller shares this holder.
            /// </summary>
            internal static readonly X9ECParametersHolder Instance = new SecNamedCurves.Sect409k1Holder();
        }
    }
}
