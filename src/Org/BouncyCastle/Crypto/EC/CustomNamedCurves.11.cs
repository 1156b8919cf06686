/*
 * Builds the X9 elliptic-curve parameter sets for two binary-field curves, one per nested holder
 * class. Each holder's CreateParameters configures a new curve instance, decodes the base point
 * from a hex string, and combines it with the curve's own order and cofactor and no seed.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Crypto.EC
{
    public sealed partial class CustomNamedCurves
    {
        internal partial class SecT409R1Holder : X9ECParametersHolder
        {
            /// <summary>
            /// Assembles the curve, generator, order, cofactor and seed into one X9ECParameters
            /// value for this curve.
            /// </summary>
            protected override X9ECParameters CreateParameters()
            {
                // No seed is recorded for this curve, so null is passed as S.
                byte[] S = null;
                // The curve is configured before the point is decoded so that G belongs to the
                // configured curve object.
                ECCurve curve = ConfigureCurve(new SecT409R1Curve());
                // The leading "04" marks the SEC 1 uncompressed form, with the x and y coordinates
                // following it.
                X9ECPoint G = new X9ECPoint(curve, Hex.Decode("04"
                    + "0152FA9A5D4F2FE56D3896E60CDE3E4FBB61260E69CBC9FF908756F962008866"
                    + "C72964FAB9AFD458844EA08B576E688A0F84447FCF2E215007CCE33C72730CDE"
                    + "9EF496A0AC32B6659CE28D4A973D5CD273A9A7B28BA14202413A5222EBD138B4"
                    + "0FE43B750CE12D022DF815505455911ED30DC44E9A17BEBE08163E12671FA87D"
                    + "A88F0E10331A7B255B6889278D4A8BF9BAB477"));

                // Order and cofactor come from the curve object itself rather than being repeated
                // as constants here.
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }
        };

        internal partial class SecT571K1Holder : X9ECParametersHolder
        {
            protected override X9ECParameters CreateParameters()
            {
                byte[] S = null;
                // Same sequence as the holder above, applied to the SecT571K1Curve type.
                ECCurve curve = ConfigureCurve(new SecT571K1Curve());
                X9ECPoint G = new X9ECPoint(curve, Hex.Decode("04"
                    + "026EB7A859923FBC82189631F8103FE4AC9CA2970012D5D46024804801841CA4"
                    + "4370958493B205E647DA304DB4CEB08CBBD1BA39494776FB988B47174DCA88C7"
                    + "E2945283A01C89720349DC807F4FBF374F4AEADE3BCA95314DD58CEC9F307A54"
                    + "FFC61EFC006D8A2C9D4979C0AC44AEA74FBEBBB9F772AEDCB620B01A7BA7AF1B"
                    + "320430C8591984F601CD4C143EF1C7A3"));

                // As above, the seed stays null and the order and cofactor are read from the
                // curve.
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, S);
            }
        };
    }
}
