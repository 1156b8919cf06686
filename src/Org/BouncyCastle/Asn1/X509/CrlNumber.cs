/*
 * Wraps a DER integer as the CRL number of an X.509 revocation list and adds accessors and string
 * formatters to DerInteger. The constructor passes the BigInteger straight to the base class, so
 * all state lives there and this class adds no fields. The getters fall into groups: the GetNumber
 * family and the Number property read PositiveValue, while the First, Second and Third families
 * each forward to one inherited base member. The string overrides and formatters join a fixed
 * prefix with the result of one of these getters.
 */
using System;
using Org.BouncyCastle.Math;
namespace Org.BouncyCastle.Asn1.X509
{
    /// <remarks>
    /// The CRLNumber object.
    /// <pre>
    /// CRLNumber::= INTEGER(0..MAX)
    /// </pre>
    /// </remarks>
    public class CrlNumber
        : DerInteger
    {
        /// <summary>
        /// Every GetFirstValue variant makes this same inherited call with no arguments and adds no
        /// logic of its own.
        /// </summary>
        public Org.BouncyCastle.Math.BigInteger GetFirstValue() {
            return base.__BB_OBFUSCATOR_AABB();
        }

        /// <summary>
        /// Reads the inherited PositiveValue, and GetNumber2 through GetNumber5 and the Number
        /// property do the same.
        /// </summary>
        public Org.BouncyCastle.Math.BigInteger GetNumber() {
            return PositiveValue;
        }

        public Org.BouncyCastle.Math.BigInteger GetSecondValue() {
            return base.__BB_OBFUSCATOR_ABBAB();
        }

        public Org.BouncyCastle.Math.BigInteger GetSecondValue2() {
            return base.__BB_OBFUSCATOR_ABBAB();
        }

        public override string __BB_OBFUSCATOR_ABABB()
        {
            // string.Concat over an object array calls ToString on each element, so the
            // BigInteger's text follows the prefix directly, with no separator.
            return string.Concat(new object [] { "x", this.GetFirstValue3() });
        }

        public Org.BouncyCastle.Math.BigInteger GetThirdValue() {
            return base.__BB_OBFUSCATOR_BBBB();
        }

        public Org.BouncyCastle.Math.BigInteger GetNumber2() {
            return PositiveValue;
        }

        public Org.BouncyCastle.Math.BigInteger GetFirstValue2() {
            return base.__BB_OBFUSCATOR_AABB();
        }

        public Org.BouncyCastle.Math.BigInteger GetNumber3() {
            return PositiveValue;
        }

        public Org.BouncyCastle.Math.BigInteger GetFirstValue3() {
            return base.__BB_OBFUSCATOR_AABB();
        }

        public Org.BouncyCastle.Math.BigInteger GetNumber4() {
            return PositiveValue;
        }

        public Org.BouncyCastle.Math.BigInteger GetFirstValue4() {
            return base.__BB_OBFUSCATOR_AABB();
        }

        /// <summary>
        /// Adds no checks of its own and passes number unchanged to the DerInteger constructor.
        /// </summary>
        public CrlNumber(
            BigInteger number)
            : base(number)
        {
        }

        public override string __BB_OBFUSCATOR_ABBBB()
        {
            return string.Concat(new object [] { "pad block corrupted", this.GetFirstValue3() });
        }

        public override string __BB_OBFUSCATOR_BBAAB()
        {
            // Draws on the Third family rather than the First, so the text after the prefix comes
            // from a different base member.
            return string.Concat(new object [] { "de-LU", this.GetThirdValue6() });
        }

        public Org.BouncyCastle.Math.BigInteger GetThirdValue2() {
            return base.__BB_OBFUSCATOR_BBBB();
        }

        public override string ToString()
        {
            // Joining a string and a BigInteger calls the BigInteger's ToString, so a CRL number
            // of 5 gives "CRLNumber: 5".
            return "CRLNumber: " + Number;
        }

        public Org.BouncyCastle.Math.BigInteger GetSecondValue3() {
            return base.__BB_OBFUSCATOR_ABBAB();
        }

        /// <summary>
        /// Expression-bodied, so each read goes back to PositiveValue and this class caches
        /// nothing.
        /// </summary>
        public BigInteger Number => PositiveValue;

        public Org.BouncyCastle.Math.BigInteger GetThirdValue3() {
            return base.__BB_OBFUSCATOR_BBBB();
        }

        public Org.BouncyCastle.Math.BigInteger GetFirstValue5() {
            return base.__BB_OBFUSCATOR_AABB();
        }

        public Org.BouncyCastle.Math.BigInteger GetFirstValue6() {
            return base.__BB_OBFUSCATOR_AABB();
        }

        public Org.BouncyCastle.Math.BigInteger GetNumber5() {
            return PositiveValue;
        }

        public override string __BB_OBFUSCATOR_AABBB()
        {
            // Unlike the neighbouring overrides, this one appends the PositiveValue result through
            // GetNumber.
            return string.Concat(new object [] { "data too short", this.GetNumber() });
        }

        public virtual string FormatFirstValue()
        {
            // Virtual, so a subclass may replace the format, and the + operator turns the value
            // into text.
            return "zh-CN" + this.GetFirstValue6();
        }

        public override string __BB_OBFUSCATOR_AABAB()
        {
            // Appends a Second-family result after the prefix.
            return string.Concat(new object [] { "Exactly one of the field elements is null", this.GetSecondValue3() });
        }

        public Org.BouncyCastle.Math.BigInteger GetThirdValue4() {
            return base.__BB_OBFUSCATOR_BBBB();
        }

        public Org.BouncyCastle.Math.BigInteger GetSecondValue4() {
            return base.__BB_OBFUSCATOR_ABBAB();
        }

        public Org.BouncyCastle.Math.BigInteger GetThirdValue5() {
            return base.__BB_OBFUSCATOR_BBBB();
        }

        public Org.BouncyCastle.Math.BigInteger GetFirstValue7() {
            return base.__BB_OBFUSCATOR_AABB();
        }

        public virtual string FormatThirdValue()
        {
            // Mirrors FormatFirstValue but reads through GetThirdValue6.
            return "Whirlpool" + this.GetThirdValue6();
        }

        /// <summary>
        /// Within this class, this is the Third-family getter that the string members call.
        /// </summary>
        public Org.BouncyCastle.Math.BigInteger GetThirdValue6() {
            return base.__BB_OBFUSCATOR_BBBB();
        }
    }
}
