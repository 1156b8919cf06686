/*
 * Supplies X9ECParameters for two curves through holder classes, each with a static Instance and a
 * CreateParameters override. Each override builds its curve object, decodes a fixed generator
 * point onto that curve, and wraps the curve, generator, the curve's own order and cofactor, and
 * an optional seed into X9ECParameters. The SecP224K1 curve is also configured with GLV
 * endomorphism parameters before its generator is attached.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Math.EC.Custom.Djb;
using Org.BouncyCastle.Math.EC.Endo;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Crypto.EC
{
    public sealed partial class CustomNamedCurves
    {
        internal partial class SecP224K1Holder : X9ECParametersHolder
        {
            protected override X9ECParameters CreateParameters()
            {
                // No seed is kept for this curve, so the parameters carry a null seed.
                byte[] seed = null;

                // Fixed GlvTypeBParameters built from two values, two two-element arrays, two more
                // values and the integer 240, all handed to ConfigureCurveGlv with the curve.
                var glv = new GlvTypeBParameters(new BigInteger("fe0e87005b4e83761908c5131d552a850b3f58b749c37cf5b84d6768", 16), new BigInteger("60dcd2104c4cbc0be6eeefc2bdd610739ec34e317f9b33046c9e4788", 16), new[] { new BigInteger("6b8cf07d4ca75c88957d9d670591", 16), new BigInteger("-b8adf1378a6eb73409fa6c9c637d", 16) }, new[] { new BigInteger("1243ae1b4d71613bc9f780a03690e", 16), new BigInteger("6b8cf07d4ca75c88957d9d670591", 16) }, new BigInteger("6b8cf07d4ca75c88957d9d67059037a4", 16), new BigInteger("b8adf1378a6eb73409fa6c9c637ba7f5", 16), 240);
                // The generator below is decoded on this configured curve, so configuration must
                // come first.
                var curve = CustomNamedCurves.ConfigureCurveGlv(new SecP224K1Curve(), glv);
                var G = new X9ECPoint(curve, Hex.Decode("04A1455B334DF099DF30FC28A169A467E9E47075A90F7E650EB6B7A45C7E089FED7FBA344282CAFBD6F7E319F7C0B0BD59E2CA4BDB556D61A5"));
                // Order and cofactor are read from the curve object rather than stored as separate
                // constants here.
                return(new X9ECParameters(curve, G, curve.Order, curve.Cofactor, seed));
            }

            internal static readonly X9ECParametersHolder Instance = new SecP224K1Holder();
        }

        internal partial class SecP224R1Holder : X9ECParametersHolder
        {
            internal static readonly X9ECParametersHolder Instance = new SecP224R1Holder();

            protected override X9ECParameters CreateParameters()
            {
                // Unlike SecP224K1Holder, this curve carries a fixed seed.
                byte[] seed = Hex.Decode("BD71344799D5C7FCDC45B59FA3B9AB8F6A948BC5");
                ECCurve curve = ConfigureCurve(new SecP224R1Curve());
                X9ECPoint G = new X9ECPoint(curve, Hex.Decode("04B70E0CBD6BB4BF7F321390B94A03C1D356C21122343280D6115C1D21BD376388B5F723FB4C22DFE6CD4375A05A07476444D5819985007E34"));
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, seed);
            }

            /// <summary>
            /// Private, so code outside the class uses Instance instead of creating holders.
            /// </summary>
            private SecP224R1Holder()
            {
            }
        }
    }
}
