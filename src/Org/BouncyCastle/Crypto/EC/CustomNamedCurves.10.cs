/*
 * Gives two curve-parameter holders private constructors and gives one of them a shared static
 * instance, so code outside these classes cannot create holders of its own.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.EdEC;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.TeleTrust;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math.EC.Custom.GM;
using Org.BouncyCastle.Utilities;

namespace Org.BouncyCastle.Crypto.EC
{
    public sealed partial class CustomNamedCurves
    {
        internal partial class SecT283R1Holder : X9ECParametersHolder
        {
            /// <summary>
            /// Private, so only code inside this holder class can create an instance.
            /// </summary>
            private SecT283R1Holder()
            {
            }
        }

        internal partial class SecT409K1Holder : X9ECParametersHolder
        {
            /// <summary>
            /// Created once when the class is initialized; with the private constructor, this field
            /// is the only way outside code gets a SecT409K1Holder.
            /// </summary>
            internal static readonly X9ECParametersHolder Instance = new SecT409K1Holder();

            private SecT409K1Holder()
            {
            }
        }
    }
}
