/*
 * Coroutines for the tournament panel: one counts a score label from one value to another over two
 * seconds once a hold flag clears, clearing _isAnimatingScore at the end; the others wait one
 * frame before changing UI.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class TournamentPanel : Singleton<TournamentPanel>
{
    private IEnumerator AnimateScoreText(long from, long to, string suffix, TextMeshProUGUI label)
    {
        while (this._holdScoreAnimation)
        {
            yield return null;
        }
        float timeLeft = 2f;
        while (timeLeft >= 0f)
        {
            // Progress runs from 0 toward 1, e.g. from 100 to 200 with one second left shows 150.
            label.text = Convert.ToInt32(Mathf.Lerp((float)from, (float)to, (2f - timeLeft) / 2f)).ToString() + suffix;
            timeLeft -= Time.deltaTime;
            yield return null;
        }
        this._isAnimatingScore = false;
        // The loop can end before progress reaches 1, so the exact target is written here.
        label.text = Convert.ToInt32(to).ToString() + suffix;
    }

    private IEnumerator ChangeParentNextFrame(TournamentPlayerUI player)
    {
        yield return null;
        player.ChangeParentOfNotAnimatingObjects();
    }

    private IEnumerator DisableResultsLayoutNextFrame()
    {
        yield return null;
        this._resultsPanel.resultsContainer.GetComponent<ContentSizeFitter>().enabled = false;
        this._resultsPanel.resultsContainer.enabled = false;
    }
}
