/*
 * Builds the secp256k1 domain parameters on demand. It attaches GLV endomorphism constants to a
 * SecP256K1Curve, decodes the generator point against that configured curve, and returns them
 * together with the curve's own order and cofactor.
 */
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.Sec;
using Org.BouncyCastle.Math.EC.Endo;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Crypto.EC
{
    public sealed partial class CustomNamedCurves
    {
        internal partial class SecP256K1Holder : X9ECParametersHolder
        {
            protected override X9ECParameters CreateParameters()
            {
                byte[] seed = null;

                // The GLV constants are two scalars, two two-element basis vectors, two further
                // big integers and the bit count 272; they let scalar multiplication split a
                // scalar into shorter halves.
                GlvTypeBParameters glv = new GlvTypeBParameters(
                    new Org.BouncyCastle.Math.BigInteger("7ae96a2b657c07106e64479eac3434e99cf0497512f58995c1396c28719501ee", 16),
                    new Org.BouncyCastle.Math.BigInteger("5363ad4cc05c30e0a5261c028812645a122e22ea20816678df02967c1b23bd72", 16),
                    new Org.BouncyCastle.Math.BigInteger[] {
                        new Org.BouncyCastle.Math.BigInteger("3086d221a7d46bcde86c90e49284eb15", 16),
                        new Org.BouncyCastle.Math.BigInteger("-e4437ed6010e88286f547fa90abfe4c3", 16) }, new Org.BouncyCastle.Math.BigInteger[] {
                        new Org.BouncyCastle.Math.BigInteger("114ca50f7a8e2f3f657c1108d9d44cfd8",
                            16),
                        new Org.BouncyCastle.Math.BigInteger("3086d221a7d46bcde86c90e49284eb15", 16) }, new Org.BouncyCastle.Math.BigInteger("3086d221a7d46bcde86c90e49284eb153dab",
                        16), new Org.BouncyCastle.Math.BigInteger("e4437ed6010e88286f547fa90abfe4c42212", 16),
                    272);
                // The returned curve must be the one the generator is built on, so this call comes
                // before the point is decoded.
                ECCurve curve = ConfigureCurveGlv(new SecP256K1Curve(), glv);

                X9ECPoint G = new X9ECPoint(curve,
                    Hex.Decode(
                        "0479BE667EF9DCBBAC55A06295CE870B07029BFCDB2DCE28D959F2815B16F81798483ADA7726A3C4655DA4FBFC0E1108A8FD17B448A68554199C47D08FFB10D4B8"));

                // Order and cofactor are read from the curve rather than repeated here.
                return new X9ECParameters(curve, G, curve.Order, curve.Cofactor, seed);
            }
        }
    }
}
