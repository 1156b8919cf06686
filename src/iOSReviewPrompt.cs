/*
 * Stores a UTC start time in PlayerPrefs the first time it is read, then on Start runs a prompt
 * coroutine when a positive, even number of whole days has passed since.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iOSReviewPrompt : MonoBehaviour
{
	private const string StartedShowingDateKey = "iOSReviewPrompt.StartedShowingISODate";

	[Tooltip("Delay before showing the review prompt. Avoid showing the prompt immediately so that users are more engaged when it pops up.")]
	[SerializeField]
	private uint ShowReviewPromptAfterSeconds = 120u;

    private void Start() {
        int a = GetDaysSinceStartedShowingPrompt();
        // For example, 4 days starts the coroutine; 0 or 3 days does not.
        if (a > 0 && a % 2 == 0) {
            base.StartCoroutine(ShowiOSReviewPrompt(ShowReviewPromptAfterSeconds));
        }
    }
    private int GetDaysSinceStartedShowingPrompt() {
        string a;
        if (PlayerPrefs.HasKey(StartedShowingDateKey)) {
            a = PlayerPrefs.GetString(StartedShowingDateKey);
        } else {
            // The round-trip "o" format keeps the UTC kind, so the parse below reads it back
            // exactly.
            a = DateTime.UtcNow.ToString("o");
            PlayerPrefs.SetString(StartedShowingDateKey, a);
            PlayerPrefs.Save();
        }
        System.DateTime d;
        if (!System.DateTime.TryParse(a, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out d)) {
            // An unparseable stored value counts as zero days, which blocks the prompt.
            return 0;
        }
        // Days truncates, so 47 hours gives 1.
        return (System.DateTime.UtcNow - d.ToUniversalTime()).Days;
    }
    private IEnumerator ShowiOSReviewPrompt(uint delaySeconds) {
        yield return null;
    }
}
