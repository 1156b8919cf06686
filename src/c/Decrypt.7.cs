/*
 * Turns byte arrays back into text: each static method XORs bytes with its own fixed one-byte key,
 * decodes the result as UTF-8 and, when trim is set, cuts characters from the front and end with
 * Substring. The methods share no state and differ only in key, in the index the XOR loop starts
 * from, and in how many characters trimming removes. Because the keys differ, the same bytes give
 * different text under different methods, so data must be passed to the method whose key and trim
 * amounts match it. Input arrays are only read; output goes into a fresh array.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using Random = UnityEngine.Random;

namespace c
{
    [StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
public class Decrypt
{
	public static string __BB_OBFUSCATOR_AAAB(byte[] data, bool trim)
	{
		// The output array has the input's length, so the UTF-8 decode sees the same byte count; a
		// null data throws on its Length.
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			// XOR is its own inverse, so applying the same key to already-XORed bytes restores the
			// originals.
			array[i] = (byte)(data[i] ^ 164);
		}
		// With trim, Substring(1, Length - 8) drops the first character and the last seven: a
		// 20-character decode keeps indices 1 to 12. Under 8 characters the length goes negative
		// and Substring throws ArgumentOutOfRangeException.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length - 8);
	}

	public static string __BB_OBFUSCATOR_BBB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		// This loop starts at 0, so every byte is XORed.
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 101);
		}
		// Trim keeps Length - 3 characters from index 1, dropping the first and last two; 10
		// characters give indices 1 to 7.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length - 3);
	}

	public static string __BB_OBFUSCATOR_BABB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 184);
		}
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length - 8);
	}

	public static string __BB_OBFUSCATOR_AABB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 64);
		}
		// Trim starts at index 0 and drops only the last three characters; 10 characters keep the
		// first 7.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 3);
	}

	public static string __BB_OBFUSCATOR_AAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 207);
		}
		// Keeps all but the last five characters when trim is set; fewer than five throws.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 5);
	}

	public static string __BB_OBFUSCATOR_AB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 148);
		}
		// Drops the first character and the last four: Substring(1, Length - 5) on 10 characters
		// keeps indices 1 to 5.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length - 5);
	}

	public static string __BB_OBFUSCATOR_ABAAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 71);
		}
		// Trim removes just the final character; an empty decode would make the length -1 and
		// throw.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 1);
	}

	public static string __BB_OBFUSCATOR_BAAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 19);
		}
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 1);
	}

	public static string __BB_OBFUSCATOR_AAAAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 134);
		}
		// Keeps the first Length - 7 characters, so trimming needs at least seven decoded
		// characters.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 7);
	}

	public static string __BB_OBFUSCATOR_BABAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 30);
		}
		// Drops the last four characters; 10 characters keep indices 0 to 5.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 4);
	}

	public static string __BB_OBFUSCATOR_ABB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 142);
		}
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length);
	}

	public static string __BB_OBFUSCATOR_ABAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 57);
		}
		// Drops the first and last character: 5 characters give indices 1 to 3.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length - 2);
	}

	/// <summary>
	/// Same scheme as the other methods, with key 123 and every byte XORed from index 0.
	/// </summary>
	public static string DecryptLiteral(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 123);
		}
		// Trim removes one character at each end, and needs at least two decoded characters.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length - 2);
	}

	public static string __BB_OBFUSCATOR_ABBAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 26);
		}
		// Keeps all but the last three characters.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 3);
	}

	public static string __BB_OBFUSCATOR_BBAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 110);
		}
		// Drops the last two characters, starting from index 0.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 2);
	}

	public static string __BB_OBFUSCATOR_BAAAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 177);
		}
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 5);
	}

	public static string __BB_OBFUSCATOR_AABAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 117);
		}
		// Trim drops the final six characters; 10 characters keep the first 4.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 6);
	}

	public static string __BB_OBFUSCATOR_BBAAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 204);
		}
		// Keeps the first Length - 7 characters when trim is set.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(0, Encoding.UTF8.GetString(array).Length - 7);
	}

	public static string __BB_OBFUSCATOR_BBBB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 180);
		}
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length);
	}

	public static string __BB_OBFUSCATOR_BB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 195);
		}
		// Substring(1, Length - 1) drops only the first character and keeps everything after it.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length - 1);
	}

	public static string __BB_OBFUSCATOR_BAB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 1; i < array.Length; i++)
		{
			array[i] = (byte)(data[i] ^ 126);
		}
		// Removes one character from each end: 6 characters give indices 1 to 4.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length - 2);
	}

	public static string __BB_OBFUSCATOR_ABBB(byte[] data, bool trim)
	{
		byte[] array = new byte[data.Length];
		for (int i = 0; i < array.Length; i++)
		{
			// Every byte is XORed, starting from index 0.
			array[i] = (byte)(data[i] ^ 115);
		}
		// Drops the first character and the last two; 10 characters give indices 1 to 7, and fewer
		// than three throws.
		return (!trim) ? Encoding.UTF8.GetString(array) : Encoding.UTF8.GetString(array).Substring(1, Encoding.UTF8.GetString(array).Length - 3);
	}
}
}
