/*
 * Encrypt XORs the UTF-8 bytes of the text with the repeating key characters and returns Base64;
 * Decrypt undoes the Base64 and reapplies the same XOR, which restores the bytes.
 */
using System.Text;
using System; 

public static class XORCipher
{
  private const string key = "k&3";

	public static string Encrypt(string plainText)
	{
		byte[] pbt = Encoding.UTF8.GetBytes(plainText);
		byte[] outbytes = new byte[pbt.Length];
		for (int i = 0; i < pbt.Length; i++)
		{
			// The key index wraps with i % key.Length, so with three key characters bytes 0, 3 and
			// 6 share the first one.
			outbytes[i] = (byte)(pbt[i] ^ key[i % key.Length]);
		}
		return Convert.ToBase64String(outbytes);
	}

	public static string Decrypt(string textToDecrypt)
	{
		// Input that is not valid Base64 makes this call throw a FormatException before any XOR
		// runs.
		byte[] pbt = Convert.FromBase64String(textToDecrypt);
		byte[] outbytes = new byte[pbt.Length];
		for (int i = 0; i < pbt.Length; i++)
		{
			outbytes[i] = (byte)(pbt[i] ^ key[i % key.Length]);
		}
		return Encoding.UTF8.GetString(outbytes);
	}
}
