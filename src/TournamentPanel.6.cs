/*
 * Coroutine that waits one frame, then turns off the results container's ContentSizeFitter and
 * switches its GridLayoutGroup back on.
 */
using System;
using System.Collections;
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

public partial class TournamentPanel : Singleton<TournamentPanel>
{
    private IEnumerator ToggleResultsGridLayoutGroups()
    {
        // Resumes on the next frame before changing either layout component.
        yield return null;
        TournamentPanelUI ui = TournamentPanelUI;
        ui.resultsContainer.GetComponent<ContentSizeFitter>().enabled = false;
        ui.resultsContainer.enabled = true;
    }
}
