namespace Org.BouncyCastle.Asn1
{
    public class DerTaggedObject
        : Asn1TaggedObject
    {
        internal override void Encode(
            DerOutputStream derOut)
        {
            if (!IsEmpty())
            {
                byte[] bytes = AB.GetDerEncoded();

                // When B is set, the inner encoding, tag included, becomes the contents of a new
                // constructed tag.
                if (B)
                {
                    derOut.WriteEncoded(Asn1Tags.Constructed | Asn1Tags.Tagged, this.A, bytes);
                }
                else
                {
                    // Otherwise the inner tag byte is replaced. Its constructed bit is kept, so a
                    // SEQUENCE stays constructed, and only the bytes after the first are copied.
                    int flags = bytes[0] & Asn1Tags.Constructed;
                    flags |= Asn1Tags.Tagged;

                    derOut.WriteTag(flags, this.A);
                    derOut.Write(bytes, 1, bytes.Length - 1);
                }
            }
            else
            {
                // With nothing inside, a constructed tag with zero-length contents is written.
                derOut.WriteEncoded(Asn1Tags.Constructed | Asn1Tags.Tagged, this.A, new byte[0]);
            }
        }

        /**
         * Create a tagged object in the appropriate mode
         * 
         * @param explicitly true if explicitly tagged.
         * @param tagNo the tag number for this object.
         * @param obj the tagged object.
         */
        public DerTaggedObject(
            bool				explicitly,
            int					tagNo,
            Asn1Encodable	obj)
            : base(explicitly, tagNo, obj)
        {
        }

        /**
         * Create a tagged object.
         *
         * @param tagNo the tag number for this object.
         * @param obj the tagged object.
         */
        public DerTaggedObject(
            int					tagNo,
            Asn1Encodable	obj)
            : base(tagNo, obj)
        {
        }

        /** Create an implicitly tagged object that contains a zero
         *  length sequence.
         */
        public DerTaggedObject(
            int	tagNo)
            : base(false, tagNo, DerSequence.Empty)
        {
        }
    }
}
