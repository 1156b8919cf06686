/*
 * Builds the fixed domain parameters for one named binary-field curve and exposes them through a
 * holder subclass, whose CreateParameters override assembles the curve, generator, order, cofactor
 * and seed.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
    /// <summary>
    /// A set of elliptic curve parameters as defined in SEC 2: Recommended Elliptic Curve Domain
    /// Parameters.
    /// </summary>
    public sealed partial class SecNamedCurves
    {
        internal partial class Sect113r2Holder : X9ECParametersHolder
        {
            /// <summary>
            /// A private constructor leaves the static A as the only instance.
            /// </summary>
            private Sect113r2Holder() { }

            internal static readonly X9ECParametersHolder A = new Sect113r2Holder();

            /// <summary>
            /// Degree m of the binary field GF(2^113).
            /// </summary>
            private const int B = 113;

            protected override X9ECParameters CreateParameters()
            {
                BigInteger a = FromHex("00689918DBEC7E5A0DD6DFC0AA55C7");
                BigInteger b = FromHex("0095E9A9EC9B297BD4BF36E059184F");
                byte[] s = Hex.Decode("10C0FB15760860DEF1EEF4D696E676875615175D");
                BigInteger n = FromHex("010000000000000108789B2496AF93");
                BigInteger h = BigInteger.ValueOf(2);

                // The 9 selects the trinomial reduction polynomial x^113 + x^9 + 1.
                ECCurve curve = new F2mCurve(B, 9, a, b, n, h);
                // The generator's encoded point is decoded against this curve.
                X9ECPoint G = new X9ECPoint(curve,
                    Hex.Decode("0401A57A6A7B26CA5EF52FCDB816479700B3ADC94ED1FE674C06E695BABA1D"));

                // The seed s is carried with the parameters.
                return new X9ECParameters(curve, G, n, h, s);
            }
        }
    }
}
