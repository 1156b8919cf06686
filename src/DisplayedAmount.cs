/*
 * Shortens amounts for display: amounts of a thousand or more are divided by the largest matching
 * power of 1000, cut to three characters by FormatText and given a suffix, while smaller ones
 * print whole. The long and BigInteger overloads cast to ulong and reuse that path; two helpers
 * group digits with spaces or print two decimals.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class DisplayedAmount
{
    public static string GetDisplayedAmount(long amount)
    {
        return GetDisplayedAmount((ulong)amount);
    }
    /// <summary>
    /// Keeps at most three characters and drops a trailing point or ".0": 12.345 gives "12." then
    /// "12"; 1.05 gives "1.0" then "1"; 1.5 stays "1.5".
    /// </summary>
    private static string FormatText(string text)
    {
        // ToString() follows the current culture, so a comma decimal separator is normalised
        // first.
        text = text.Replace(@",", @".");
        int maxLength = 3;
        if (text.Length < maxLength)
        {
            return text;
        }
        text = text.Substring(0, maxLength);
        if (text[text.Length - 1] == '.')
        {
            return text.Replace(@".", string.Empty);
        }
        return text.Replace(@".0", string.Empty);
    }
    public static string GetDisplayedAmountWithSpaces(long amount)
    {
        // The invariant number format is read-only, so a clone is changed instead.
        NumberFormatInfo format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        format.NumberGroupSeparator = @" ";
        return amount.ToString(@"#,0", (IFormatProvider)format);
    }
    public static string Get(float price)
    {
        return price.ToString(@"0.00", CultureInfo.InvariantCulture);
    }
    public static string GetDisplayedAmount(System.Numerics.BigInteger amount)
    {
        return GetDisplayedAmount((ulong)amount);
    }
    public static string GetDisplayedAmount(ulong amount)
    {
        List<string> suffixes = new List<string>() {@"K", @"M", @"aa", @"ab", @"ac", @"ad"
        };
        // Thresholds are tested largest first so each amount takes its biggest suffix.
        if (amount >= 1000000000000000000UL)
        {
            return FormatText((Convert.ToDouble(amount) / 1000000000000000000d).ToString()) + suffixes[5];
        }
        if (amount >= 1000000000000000UL)
        {
            return FormatText((Convert.ToDouble(amount) / 1000000000000000d).ToString()) + suffixes[4];
        }
        if (amount >= 1000000000000UL)
        {
            return FormatText((Convert.ToDouble(amount) / 1000000000000d).ToString()) + suffixes[3];
        }
        if (amount >= 1000000000UL)
        {
            return FormatText((Convert.ToDouble(amount) / 1000000000d).ToString()) + suffixes[2];
        }
        if (amount >= 1000000UL)
        {
            return FormatText((Convert.ToDouble(amount) / 1000000d).ToString()) + suffixes[1];
        }
        if (amount >= 1000UL)
        {
            return FormatText((Convert.ToDouble(amount) / 1000d).ToString()) + suffixes[0];
        }
        return amount.ToString();
    }
}
