/*
 * Formats a number of seconds left as short text in several styles, each built from a TimeSpan
 * made from the float. Some styles add 0.25 s before converting and drop zero parts. Others pad
 * each part to two digits through the private Hours, Minutes and Seconds helpers. The class keeps
 * no state.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DisplayedLeftTime : MonoBehaviour
{
    public static string WithoutSquareBracketsAndWithoutZeros(float secondsLeft)
    {
        // The extra 0.25 s lifts values just under a whole unit before TimeSpan splits them: 59.8
        // becomes 60.05, which gives "1m" instead of "59s".
        TimeSpan timeSpan = TimeSpan.FromSeconds((double)(secondsLeft + 0.25f));
        string text = (timeSpan.Days == 0) ? string.Empty : (timeSpan.Days.ToString() + "d");
        string text2 = (timeSpan.Hours == 0) ? string.Empty : (timeSpan.Hours.ToString() + "h");
        string text3 = (timeSpan.Minutes == 0) ? string.Empty : (timeSpan.Minutes.ToString() + "m");
        string text4 = (timeSpan.Seconds == 0) ? string.Empty : (timeSpan.Seconds.ToString() + "s");
        // Totals of one second or less, including zero and negative input, return "1s", so the
        // result is never empty.
        if (timeSpan.TotalSeconds <= 1.0)
        {
            return "1s";
        }
        return text + text2 + text3 + text4;
    }

    public static string WithoutSquareBrackets(float secondsLeft)
    {
        TimeSpan time = TimeSpan.FromSeconds((double)secondsLeft);
        return DisplayedLeftTime.Hours(time) + "h" + DisplayedLeftTime.Minutes(time) + "m" + DisplayedLeftTime.Seconds(time) + "s";
    }

    public static string WithoutSquareBracketsOnlyMinutesAndSeconds(float secondsLeft)
    {
        TimeSpan time = TimeSpan.FromSeconds((double)secondsLeft);
        return DisplayedLeftTime.Minutes(time) + "m" + DisplayedLeftTime.Seconds(time) + "s";
    }

    public static string WithSquareBrackets(float secondsLeft)
    {
        TimeSpan time = TimeSpan.FromSeconds((double)secondsLeft);
        // Leading groups are dropped only while they are zero. For example, 125 s gives "[02m05s]"
        // and 3725 s gives "[01h02m05s]".
        if (time.Days == 0 && time.Hours == 0 && time.Minutes == 0)
        {
            return "[" + DisplayedLeftTime.Seconds(time) + "s]";
        }
        if (time.Days == 0 && time.Hours == 0)
        {
            return "[" + DisplayedLeftTime.Minutes(time) + "m" + DisplayedLeftTime.Seconds(time) + "s]";
        }
        return "[" + DisplayedLeftTime.Hours(time) + "h" + DisplayedLeftTime.Minutes(time) + "m" + DisplayedLeftTime.Seconds(time) + "s]";
    }

    public static string WithoutSquareBracketsAndWithoutZerosOnlyMinutes(float seconds)
    {
        // Convert.ToInt32 rounds the total to the nearest minute, so 90 s becomes 90.25 / 60 ≈
        // 1.504, which gives "2m".
        return Convert.ToInt32(TimeSpan.FromSeconds((double)(seconds + 0.25f)).TotalMinutes).ToString() + "m";
    }

    public static string WithoutSquareBracketsAndWithoutZerosOnlyHoursAndMinutes(float secondsLeft, bool withSpace)
    {
        TimeSpan timeSpan = TimeSpan.FromSeconds((double)(secondsLeft + 0.25f));
        int hours = (int)timeSpan.TotalHours;
        string text = (hours == 0) ? string.Empty : (hours.ToString() + "h");
        // Zero minutes are shown only when there are no hours, so 20 s gives "0m" while 7200 s
        // gives "2h".
        string text2 = (timeSpan.Minutes == 0 && hours != 0) ? string.Empty : (timeSpan.Minutes.ToString() + "m");
        return text + ((withSpace && text != string.Empty && text2 != string.Empty) ? " " : string.Empty) + text2;
    }

    private static string Minutes(TimeSpan time)
    {
        return time.Minutes.ToString().PadLeft(2, '0');
    }

    private static string Hours(TimeSpan time)
    {
        // Whole days fold into the hour count, so 90000 s gives "25".
        return ((int)time.Days * 24 + time.Hours).ToString().PadLeft(2, '0');
    }

    private static string Seconds(TimeSpan time)
    {
        return time.Seconds.ToString().PadLeft(2, '0');
    }
}
