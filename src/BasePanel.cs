/*
 * Formats a TimeSpan as a compact hours-minutes-seconds string, dropping leading zero units.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BasePanel : MonoBehaviour
{
    public string CreateTimeStringFromTime(TimeSpan time)
    {
        string result = string.Empty;
        // Minutes are printed whenever hours are, even at zero, so 1:00:05 gives "1h0m5s".
        if (time.Hours > 0)
        {
            string text = result;
            result = string.Concat(new object[]
            {
                text,
                time.Hours,
                "h",
                time.Minutes,
                "m"
            });
        }
        else if (time.Minutes > 0)
        {
            result = result + time.Minutes + "m";
        }
        // Seconds are appended in every case, so a zero span yields "0s".
        result = result + time.Seconds + "s";
        return result;
    }
}
