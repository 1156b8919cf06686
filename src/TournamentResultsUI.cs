/*
 * Holds references for the tournament results panel: result, collect button, reward, old and new
 * cups, league.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TournamentResultsUI : MonoBehaviour
{
    public TextMeshProUGUI result;
    public Button collect;
    public TextMeshProUGUI reward;
    public Image oldCup;
    public Image newCup;
    public TextMeshProUGUI league;
}
