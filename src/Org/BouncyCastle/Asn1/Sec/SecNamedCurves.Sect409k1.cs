/*
 * Builds the parameters of one named elliptic curve over a binary field: CreateParameters makes
 * the curve from the values B and AB, with coefficients zero and one, then decodes its base point
 * and wraps the curve, point, order, cofactor and missing seed in X9ECParameters.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
    /// <summary>
    /// A Collection of primarily ECC Curves specified in Sec 2 V1
    /// </summary>
    public sealed partial class SecNamedCurves
    {
        internal partial class Sect409k1Holder
            : X9ECParametersHolder
        {
            /// <summary>
            /// Private, so only code inside this class can create an instance.
            /// </summary>
            private Sect409k1Holder()
            {
            }

            protected override X9ECParameters CreateParameters()
            {
                BigInteger zero = BigInteger.Zero;
                BigInteger one = BigInteger.One;
                // No seed is given, so the returned parameters carry a null seed.
                byte[] sSrc = null;

                // Despite its name, this value is passed below as the group order, not as a curve
                // coefficient.
                BigInteger a = FromHex("7FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFE5F83B2D4EA20400EC4557D5ED3E3E7CA5B4B5C83B8E01E5FCF");
                BigInteger cofactor = BigInteger.ValueOf(4);

                ECCurve curve = new F2mCurve(B, AB, zero, one, a, cofactor);
                // The leading 04 byte marks an uncompressed SEC point encoding, which holds both
                // coordinates.
                X9ECPoint G = new X9ECPoint(curve, Hex.Decode("040060F05F658F49C1AD3AB1890F7184210EFD0987E307C84C27ACCFB8F9F67CC2C460189EB5AAAA62EE222EB1B35540CFE902374601E369050B7C4E42ACBA1DACBF04299C3460782F918EA427E6325165E9EA10E3DA5F6C42E9C55215AA9CA27A5863EC48D8E0286B"));

                return new X9ECParameters(curve, G, a, cofactor, sSrc);
            }
        }
    }
}
