/*
 * Holds an ASN.1 VideotexString as a private copy of its raw bytes. Instances come from the
 * constructor, from a DER byte array, or from a tagged object, whose implicit form supplies the
 * inner octet string's bytes. Equality, hashing and encoding all work on those bytes.
 */
using System;

using Org.BouncyCastle.Utilities;

namespace Org.BouncyCastle.Asn1
{
    public class DerVideotexString
        : DerStringBase
    {
        private readonly byte[] content;

        public static DerVideotexString GetInstance(object obj)
        {
            // A null input returns null, and an existing instance is returned unchanged.
            if (obj == null || obj is DerVideotexString)
            {
                return (DerVideotexString)obj;
            }

            if (obj is byte[])
            {
                try
                {
                    return (DerVideotexString)FromByteArray((byte[])obj);
                }
                catch (Exception e)
                {
                    // Any parse failure becomes an ArgumentException, including a decoded object
                    // of another type failing the cast.
                    throw new ArgumentException("encoding error in GetInstance: " + e.ToString(), "obj");
                }
            }

            throw new ArgumentException("illegal object in GetInstance: " + Platform.GetTypeName(obj), "obj");
        }

        protected override int Asn1GetHashCode()
        {
            return Arrays.GetHashCode(content);
        }

        public override string GetString()
        {
            return Strings.FromByteArray(content);
        }

        public DerVideotexString(
            byte[] encoding)
        {
            // Copying keeps later changes to the caller's array out of this object.
            this.content = Arrays.Clone(encoding);
        }

        public byte[] GetOctets()
        {
            // Returns a copy, so callers cannot alter the stored bytes.
            return Arrays.Clone(content);
        }

        public static DerVideotexString GetInstance(
            Asn1TaggedObject taggedObject,
            bool          isExplicit)
        {
            Asn1Object o = taggedObject.GetObject();

            // With explicit tagging the inner object is a complete encoding and is resolved
            // normally, while implicit tagging leaves only content bytes.
            if (isExplicit || o is DerVideotexString)
            {
                return GetInstance((object)o);
            }

            return new DerVideotexString(((Asn1OctetString)o).GetOctets());
        }

        protected override bool Asn1Equals(
            Asn1Object asn1Object)
        {
            DerVideotexString @string = asn1Object as DerVideotexString;

            if (@string == null)
            {
                return false;
            }

            return Arrays.AreEqual(this.content, @string.content);
        }

        internal override void Encode(
            DerOutputStream derOut)
        {
            // 21 is the universal ASN.1 tag for VideotexString.
            derOut.WriteEncoded(21, this.content);
        }
    }
}
