/*
 * Holds one tournament row's UI references and can move some of them out of the row onto the row's
 * parent.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TournamentPlayerUI : MonoBehaviour
{
    public Image cup;
    public TextMeshProUGUI league;
    public GameObject greenArrow;
    public GameObject redArrow;
    public TextMeshProUGUI place;
    public TextMeshProUGUI nick;
    public TextMeshProUGUI points;
    public TextMeshProUGUI reward;
    public GameObject background;

    /// <summary>
    /// Moves cup, arrows, place and reward onto this row's parent, so they stop following this
    /// row's transform, while nick, points, league and background stay under it.
    /// </summary>
    public void ChangeParentOfNotAnimatingObjects()
    {
        cup.transform.SetParent(transform.parent);
        greenArrow.transform.SetParent(transform.parent);
        redArrow.transform.SetParent(transform.parent);
        place.transform.SetParent(transform.parent);
        reward.transform.SetParent(transform.parent);

        // Moved objects go to the end of the sibling order in this sequence, so they draw above
        // the other siblings and reward ends up topmost.
        cup.transform.SetAsLastSibling();
        greenArrow.transform.SetAsLastSibling();
        redArrow.transform.SetAsLastSibling();
        place.transform.SetAsLastSibling();
        reward.transform.SetAsLastSibling();
    }
}
