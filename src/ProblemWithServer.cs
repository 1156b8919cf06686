/*
 * Shows the server-problem panel if it is not already visible, swapping in a date-check message
 * while the static flag is set, and wires its Close button to close it.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class ProblemWithServer : Singleton<ProblemWithServer>
{
    public static bool showWrongDateInformation = false;

    public void TryToShowPanel()
    {
        // Returning here keeps repeated calls from opening a second copy of the panel.
        if (PanelManager.Instance.IsPanelVisible(Panel.ProblemWithServer))
            return;
        PanelManager.Instance.ShowPanel(gameObject, string.Empty, Background.TransparentBlack, Panel.ProblemWithServer, true, Direction.Left,
        (panel) =>
        {
            if (showWrongDateInformation)
            {
                panel.transform.Find("Information").GetComponent<Localize>().Term = LocalizationManager.GetTerm("Wystąpił problem z serwerem. Sprawdź czy data na Twoim urządzeniu jest prawidłowa.");
            }
            panel.transform.Find("Close").GetComponent<Button>().onClick.AddListener(() => { PanelManager.Instance.TryToClosePanel(Panel.ProblemWithServer); });
        }, null, null, null, ()=>{ showWrongDateInformation = false; }, false, false);
    }
}
