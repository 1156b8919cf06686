using Org.BouncyCastle.Utilities;

namespace Org.BouncyCastle.Asn1
{
    public class DerT61String
        : DerStringBase
    {
        private readonly string str;

        public override string GetString()
        {
            return str;
        }

        /// <returns>
        /// The DER T61 sequence encoded object,
        /// or <code>null</code> if the tagged
        /// object doesn't exist.
        /// </returns>
        /// <param name="obj">
        /// The tagged object.
        /// </param>
        /// <param name="isExplicit">
        /// Whether the object is explicitly
        /// tagged.
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// If an incorrect tagged object is
        /// passed in as argument.
        /// </exception>
        public static DerT61String GetInstance(
            Asn1TaggedObject    obj,
            bool                isExplicit)
        {
            Asn1Object o = obj.GetObject();
            // With explicit tagging, or when the inner value is already a T61 string, it is passed
            // on unchanged; anything else makes the object overload throw.
            if (isExplicit || o is DerT61String)
            {
                return GetInstance((object)o);
            }

            // Under implicit tagging the inner value carries the T61 contents as an octet string,
            // so its bytes are read back.
            return new DerT61String(Asn1OctetString.GetInstance(o).GetOctets());
        }

        public static DerT61String GetInstance(
            object obj)
        {
            if (obj == null || obj is DerT61String)
            {
                // A null argument returns null rather than throwing.
                return (DerT61String)obj;
            }

            throw new System.ArgumentException("illegal object in GetInstance: " + Platform.GetTypeName(obj));
        }

        /**
         * basic constructor - string encoded as ASCII.
         */
        public DerT61String(
            string str)
        {
            // Rejecting null keeps str non-null, which GetOctets and Asn1Equals rely on.
            if (str == null)
                throw new System.ArgumentNullException("str");

            this.str = str;
        }

        public DerT61String(
            byte[] str)
            : this(Strings.FromByteArray(str))
        {
        }

        public byte[] GetOctets()
        {
            return Strings.ToByteArray(str);
        }

        internal override void Encode(
            DerOutputStream derOut)
        {
            derOut.WriteEncoded(
                Asn1Tags.T61String,
                GetOctets());
        }

        protected override bool Asn1Equals(
            Asn1Object asn1Object)
        {
            DerT61String other = asn1Object as DerT61String;

            if (other == null)
            {
                return false;
            }

            // Ordinal, case-sensitive comparison of the stored text.
            return this.str.Equals(other.str);
        }
    }
}
