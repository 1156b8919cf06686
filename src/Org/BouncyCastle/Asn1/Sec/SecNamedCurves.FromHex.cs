/*
 * Turns a hex string into a non-negative BigInteger, reading the decoded bytes as a big-endian
 * magnitude.
 */
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1.Sec
{
    public sealed partial class SecNamedCurves
    {
        private static BigInteger FromHex(string hex)
        {
            return new BigInteger(1, Hex.Decode(hex));
        }
    }
}
