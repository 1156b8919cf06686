using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class TournamentPanel : Singleton<TournamentPanel>
{
    public Sprite blueCup;
    public Sprite goldCup;
    public Sprite silverCup;
    public Sprite bronzeCup;
    public Sprite grayCup;

    // Height of one result row with its spacing, set when the panel is created.
    private float A;
    // Length of the row and cup animations in seconds.
    private readonly float AB = 2f;
    private readonly WaitForSeconds AAB = new WaitForSeconds(1f);
    // Rows are animating, so a refresh waits.
    private bool ABB;
    // The panel is open.
    private bool BAB;
    // The standings shown last.
    private Dictionary<string, long> AAAB;
    private readonly Dictionary<string, TournamentPlayerUI> BBB = new Dictionary<string, TournamentPlayerUI>();
    private TournamentPanelUI B;

    private UnityAction<GameObject> panelCreated;
    private UnityAction<GameObject> informationRefreshed;

    private void Start()
    {
        Singleton<PanelManager>.Instance.OnPanelWasCreated += OnTournamentPanelCreated;
    }

    private void SetPanelCreatedCallback(UnityAction<GameObject> callback)
    {
        panelCreated = callback;
    }

    private void SetInformationRefreshedCallback(UnityAction<GameObject> callback)
    {
        informationRefreshed = callback;
    }

    private void ShowResultsOfTournament(GameObject panel)
    {
        informationRefreshed(panel);
    }

    private void ShowGlobalRanking(GameObject caller)
    {
        Singleton<Ranking>.Instance.ShowPanel(RankingType.Money);
    }

    private IEnumerator OnPanelWasInstantiated()
    {
        yield return null;
        // The layout has placed the rows; from now on they are moved by hand.
        B.resultsContainer.GetComponent<ContentSizeFitter>().enabled = false;
        B.resultsContainer.enabled = false;
    }

    private IEnumerator MoveAnimation(RectTransform target, int place, int newPlace)
    {
        while (B.resultsContainer.enabled)
            yield return null;
        Move(target, place, newPlace);
    }
}
