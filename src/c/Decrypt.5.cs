/*
 * Recovers text from a byte array by XORing every byte with one fixed byte and decoding the result
 * as UTF-8. When trim is set, it drops the first and last characters.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace c
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class Decrypt
    {
        public static string DecryptLiteral(byte[] encrypted, bool trim)
        {
            byte[] decrypted = new byte[encrypted.Length];
            for (int i = 0; i < decrypted.Length; i++)
            {
                decrypted[i] = (byte) (encrypted[i] ^ 0x7B);
            }

            string text = Encoding.UTF8.GetString(decrypted);
            // Needs at least two characters, because shorter text makes Substring throw.
            if (trim) return text.Substring(1, text.Length - 2);
            return text;
        }
    }
}
