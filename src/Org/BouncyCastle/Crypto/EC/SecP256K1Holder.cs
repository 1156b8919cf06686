/*
 * Exposes one shared parameters holder for this curve through the static Instance field, built
 * once when the class initialises.
 */
namespace Org.BouncyCastle.Crypto.EC {
    public sealed partial class CustomNamedCurves {
        internal partial class SecP256K1Holder : Org.BouncyCastle.Asn1.X9.X9ECParametersHolder {
            internal static readonly Org.BouncyCastle.Asn1.X9.X9ECParametersHolder Instance = new CustomNamedCurves.SecP256K1Holder();

            /// <summary>
            /// Private so code outside the class cannot create more holders and must use Instance.
            /// </summary>
            private SecP256K1Holder() {
            }
        }
    }
}
