/*
 * Recovers text from byte arrays that were masked by XOR with a fixed constant. The methods share
 * one pattern: they copy the input into a new array, XOR the bytes with a per-method constant, and
 * read the result as UTF-8. When isStringLiteral is true, they also trim characters from the ends
 * with Substring. They differ only in the constant, the loop's start and step, and how many
 * characters are trimmed from each end. The methods are static, keep no fields, call nothing in
 * this class, and touch only locals and their argument, so callers can use them in any order.
 */
using System;
using System.Text;

namespace c
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class Decrypt
    {
        /// <summary>
        /// Masks with 123. The input is copied into a fresh array, so data itself is never changed.
        /// XOR with one constant undoes itself, so UTF-8 bytes masked with 123 and passed here with
        /// isStringLiteral false come back as the original text.
        /// </summary>
        public static string DecryptLiteral(Byte[] data, bool isStringLiteral)
        {
            // A new byte array starts zero-filled. A null data throws NullReferenceException at
            // data.Length, and an empty array decodes to an empty string.
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                // The byte is promoted to int for the XOR and the cast keeps the low eight bits.
                // Example: 26 (0001 1010) XOR 123 (0111 1011) gives 97 (0110 0001), which UTF-8
                // reads as 'a'.
                d[i] = (System.Byte)(data[i] ^ 123);
            }
            // UTF-8 decoding replaces invalid byte sequences with U+FFFD. The resulting length
            // counts UTF-16 characters, not bytes, so any trimming below counts characters.
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Substring(1, Length - 2) drops the first and last character; a five-character
                // result keeps characters 1 to 3. It needs Length of at least 2: length 2 gives an
                // empty string, while length 1 or 0 makes the count negative and throws
                // ArgumentOutOfRangeException.
                result = result.Substring(1, result.Length - 2);
            }
            return result;
        }
        /// <summary>
        /// Same steps as DecryptLiteral with mask 89, but the trim removes one leading and six
        /// trailing characters.
        /// </summary>
        public static string __BB_OBFUSCATOR_AAAAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ 89);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Start 1 with count Length - 7 ends at index Length - 7, so six trailing
                // characters go. A ten-character result keeps characters 1 to 3. Any result
                // shorter than seven characters throws ArgumentOutOfRangeException.
                result = result.Substring(1, result.Length - 7);
            }
            return result;
        }
        /// <summary>
        /// The loop starts at index 1, so only bytes 1 onward are unmasked, and d[0] keeps its zero
        /// from allocation.
        /// </summary>
        public static string __BB_OBFUSCATOR_AAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i++)
            {
                // XOR with a negative int gives a negative int. The unchecked cast keeps its low
                // byte, so this acts as XOR with 189 (256 - 67).
                d[i] = (System.Byte)(data[i] ^ -67);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // A zero byte decodes to the single character U+0000, so starting at 1 removes
                // that character. The count Length - 3 also drops the last two characters, which
                // needs a length of at least 3.
                result = result.Substring(1, result.Length - 3);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_AAABB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ 67);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 1);
            }
            return result;
        }
        /// <summary>
        /// Unmasks from index 1 with mask -17, which acts as byte 239 after the cast. d[0] stays
        /// zero and decodes to U+0000 at the front.
        /// </summary>
        public static string __BB_OBFUSCATOR_AAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ -17);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Starting at 0 keeps the leading U+0000 and removes only the last three
                // characters. Lengths under 3 throw.
                result = result.Substring(0, result.Length - 3);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_AABAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ -29);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_AABAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ -108);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(0, result.Length - 0);
            }
            return result;
        }
        /// <summary>
        /// Mask 54 over every byte. With isStringLiteral, one leading and five trailing characters
        /// are removed, since Substring(1, Length - 6) ends at index Length - 6. Lengths under 6
        /// throw.
        /// </summary>
        public static string __BB_OBFUSCATOR_AABBB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ 54);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 6);
            }
            return result;
        }
        /// <summary>
        /// Mask -109 works as byte 147 once the cast keeps the low eight bits. For example, 0xF2
        /// XOR 0x93 = 0x61, which is 'a'.
        /// </summary>
        public static string __BB_OBFUSCATOR_AABB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ -109);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Substring(1, Length - 1) removes only the first character and keeps the rest
                // through the end. An empty result throws because the start is past the end.
                result = result.Substring(1, result.Length - 1);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_AB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ -115);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 8);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_ABAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ 72);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 7);
            }
            return result;
        }
        /// <summary>
        /// Mask 105 over every byte, followed by trimming at the end only.
        /// </summary>
        public static string __BB_OBFUSCATOR_ABAAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ 105);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Start 0 with count Length - 4 removes the last four characters; an
                // eight-character result keeps characters 0 to 3. Fewer than four characters
                // throws.
                result = result.Substring(0, result.Length - 4);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_ABAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ 37);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 7);
            }
            return result;
        }
        /// <summary>
        /// Unmasks from index 1 with mask -29, which acts as byte 227. d[0] is left as zero.
        /// </summary>
        public static string __BB_OBFUSCATOR_ABABB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ -29);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Starting at 1 removes the U+0000 from the untouched first byte, and the count
                // Length - 2 also drops the final character.
                result = result.Substring(1, result.Length - 2);
            }
            return result;
        }
        /// <summary>
        /// Unmasks from index 1 with mask 115. The zero at d[0] decodes to a leading U+0000.
        /// </summary>
        public static string __BB_OBFUSCATOR_ABB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ 115);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Removes only the last character and keeps the leading U+0000. An empty result
                // throws, since the count becomes -1.
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }
        /// <summary>
        /// Mask -64 acts as byte 192 and is applied to every byte.
        /// </summary>
        public static string __BB_OBFUSCATOR_ABBAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ -64);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Substring(0, Length) returns the whole decoded text, so isStringLiteral makes no
                // difference to the result here.
                result = result.Substring(0, result.Length - 0);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_ABBAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ 109);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 0);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_ABBB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ -56);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 0);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_ABBBB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ 35);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 3);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_BB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ 118);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(0, result.Length - 2);
            }
            return result;
        }
        /// <summary>
        /// Unmasks from index 1 with mask -74, which acts as byte 182. d[0] stays zero.
        /// </summary>
        public static string __BB_OBFUSCATOR_BBAAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ -74);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Keeps the leading U+0000 and removes the last eight characters. Any result
                // shorter than eight characters throws.
                result = result.Substring(0, result.Length - 8);
            }
            return result;
        }
        /// <summary>
        /// Unmasks from index 1 with mask -82, which acts as byte 174. Because Substring(0, Length)
        /// is the whole string, the leading U+0000 remains whether or not isStringLiteral is set.
        /// </summary>
        public static string __BB_OBFUSCATOR_BBAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ -82);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(0, result.Length - 0);
            }
            return result;
        }
        /// <summary>
        /// Unmasks from index 1 with mask -118, which acts as byte 138.
        /// </summary>
        public static string __BB_OBFUSCATOR_BBAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ -118);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Removing exactly one leading character strips the U+0000 that comes from the
                // unwritten d[0] and keeps the rest of the text.
                result = result.Substring(1, result.Length - 1);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_BBABB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ 52);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 5);
            }
            return result;
        }
        /// <summary>
        /// Unmasks from index 1 with mask 33. d[0] decodes to U+0000.
        /// </summary>
        public static string __BB_OBFUSCATOR_BBB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ 33);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Start 1 drops that U+0000, and the count Length - 3 drops two trailing
                // characters. A four-character result keeps only character 1.
                result = result.Substring(1, result.Length - 3);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_BBBB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ -94);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 8);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_BBBAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ -63);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 8);
            }
            return result;
        }
        /// <summary>
        /// Mask 108 over every byte.
        /// </summary>
        public static string __BB_OBFUSCATOR_BBBAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ 108);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Removes one leading and four trailing characters. A six-character result keeps
                // only character 1, and lengths under 5 throw.
                result = result.Substring(1, result.Length - 5);
            }
            return result;
        }
        /// <summary>
        /// Mask -34 over every byte, which acts as XOR with 222 after the cast.
        /// </summary>
        public static string __BB_OBFUSCATOR_BBBBB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ -34);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Removes one leading and seven trailing characters, because the slice ends at
                // index Length - 8. This needs at least eight characters.
                result = result.Substring(1, result.Length - 8);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_BAAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ 44);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 2);
            }
            return result;
        }
        /// <summary>
        /// Mask -9 over every byte, which acts as byte 247.
        /// </summary>
        public static string __BB_OBFUSCATOR_BAABB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ -9);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Removes one leading and four trailing characters. Lengths under 5 throw
                // ArgumentOutOfRangeException.
                result = result.Substring(1, result.Length - 5);
            }
            return result;
        }
        /// <summary>
        /// Unmasks from index 1 with mask 126, leaving d[0] as zero.
        /// </summary>
        public static string __BB_OBFUSCATOR_BAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ 126);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Keeps the leading U+0000 and removes only the final character.
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_BABAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ -83);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(0, result.Length - 8);
            }
            return result;
        }
        /// <summary>
        /// Mask 60 over every byte.
        /// </summary>
        public static string __BB_OBFUSCATOR_BABB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ 60);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Removes one leading and five trailing characters. A seven-character result keeps
                // only character 1, and lengths under 6 throw.
                result = result.Substring(1, result.Length - 6);
            }
            return result;
        }
        /// <summary>
        /// Mask -21 over every byte, which acts as byte 235.
        /// </summary>
        public static string __BB_OBFUSCATOR_BABBB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ -21);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Removes the last four characters and nothing at the front. Lengths under 4
                // throw.
                result = result.Substring(0, result.Length - 4);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_BABAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ -83);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(0, result.Length - 7);
            }
            return result;
        }
        /// <summary>
        /// Mask 118 over every byte.
        /// </summary>
        public static string __BB_OBFUSCATOR_BAAAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i++)
            {
                d[i] = (System.Byte)(data[i] ^ 118);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                // Removes the last eight characters. A ten-character result keeps characters 0 and
                // 1, and lengths under 8 throw.
                result = result.Substring(0, result.Length - 8);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_AAAAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 0; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ 53);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(1, result.Length - 6);
            }
            return result;
        }
        public static string __BB_OBFUSCATOR_BAB(Byte[] data, bool isStringLiteral)
        {
            System.Byte[] d = new System.Byte[data.Length];
            for (int i = 1; i < d.Length; i += 0)
            {
                d[i] = (System.Byte)(data[i] ^ -6);
            }
            string result = System.Text.Encoding.UTF8.GetString(d);
            if (isStringLiteral)
            {
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }
    }
}
