/*
 * Converts a string to a DateTime, either from a serialized Int64 binary value or from
 * fixed-position timestamp text with an hour offset.
 */
using System;

public class ParseDateTime
{
	public ParseDateTime()
	{
	}

	public static DateTime GetDate(string A)
	{
		return DateTime.FromBinary(Convert.ToInt64(A));
	}

	public static DateTime GetDate(string A, string B)
	{
		if (string.IsNullOrEmpty(A))
		{
			return DateTime.FromBinary(Convert.ToInt64(B));
		}
		// Fields are read at fixed offsets, so A must hold zero-padded year, month, day, hour,
		// minute and second at positions 0, 5, 8, 11, 14 and 17.
		int num = Convert.ToInt32(A.Substring(0, 4));
		int num2 = Convert.ToInt32(A.Substring(5, 2));
		int num3 = Convert.ToInt32(A.Substring(8, 2));
		int num4 = Convert.ToInt32(A.Substring(11, 2));
		int num5 = Convert.ToInt32(A.Substring(14, 2));
		int num6 = Convert.ToInt32(A.Substring(17, 2));
		// Only the offset's hours count: a trailing "+03:00" subtracts three hours, while "-03:00"
		// adds three.
		int num7 = Convert.ToInt32(A.Substring(A.Length - 5, 2));
		bool flag = A.Substring(A.Length - 6, 1).Equals("-");
		DateTime dateTime = new DateTime(num, num2, num3, num4, num5, num6);
		return dateTime.AddHours(num7 * (flag ? 1 : (-1)));
	}
}
