/*
 * Holds inspector-assigned references: points text fields, a time label, a player row prefab, the
 * results grid and its scroll view.
 */
using DG.Tweening;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TournamentPanelUI : MonoBehaviour
{
    public TextMeshProUGUI points;
    public TextMeshProUGUI pointsMoney;
    public TextMeshProUGUI pointsTaps;
    public TextMeshProUGUI pointsCars;
    public TextMeshProUGUI pointsTasks;
    public TextMeshProUGUI timeLeft;

    public TournamentPlayerUI tournamentPlayerPrefab;
    /// <summary>
    /// TournamentPanel enables this grid after a frame, once the ContentSizeFitter on the same
    /// object is off.
    /// </summary>
    public GridLayoutGroup resultsContainer;

    public ScrollRect scrollRect;
}
