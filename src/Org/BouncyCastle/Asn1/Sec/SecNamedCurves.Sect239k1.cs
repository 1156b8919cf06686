/*
 * Builds the SEC2 sect239k1 parameters: a binary-field curve with a = 0 and b = 1, its subgroup
 * order, cofactor 4 and a fixed generator point, all exposed through one shared holder instance.
 */
using System;

using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Math.EC.Multiplier;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;
using Org.BouncyCastle.Math;

namespace Org.BouncyCastle.Asn1.Sec
{
    /**
     * Elliptic curves defined in "Standards for Efficient Cryptography" (SEC2) Version 2.0 <br />
     * http://www.secg.org/collateral/sec2_final.pdf
     */
    public sealed partial class SecNamedCurves
    {
        internal partial class Sect239k1Holder
            : X9ECParametersHolder
        {
            /// <summary>
            /// The constructor is private, so this is the only instance and callers reach the
            /// parameters through it.
            /// </summary>
            internal static readonly X9ECParametersHolder Instance = new Sect239k1Holder();

            protected override X9ECParameters CreateParameters()
            {
                BigInteger a = BigInteger.Zero;
                BigInteger b = BigInteger.One;
                // No seed is recorded, so the resulting parameters carry a null seed.
                byte[] seed = null;
                BigInteger order = FromHex("2000000000000000000000000000005A79FEC67CB6E91F1C1DA800E478A5");
                // The whole curve group has four times as many points as the subgroup of the given
                // order.
                BigInteger cofactor = BigInteger.ValueOf(4);
                ECCurve curve = new F2mCurve(B, AB, a, b, order, cofactor);
                // The leading 04 byte marks an uncompressed point, with equal-length x and y
                // halves following.
                X9ECPoint generator = new X9ECPoint(curve,
                    Hex.Decode("0429A0B6A887A983E9730988A68727A8B2D126C44CC2CC7B2A6555193035DC76310804F12E549BDB011C103089E73510ACB275FC312A5DC6B76553F0CA"));
                return new X9ECParameters(curve, generator, order, cofactor, seed);
            }

            private Sect239k1Holder()
            {
            }
        }

    }
}
