/*
 * Asks the shared panel manager to show a congratulations panel, fills in its message according to
 * the congratulation type, makes its OK button close it, runs the caller's callback through the
 * manager's close delegate, and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using TMPro;

public class Congratulations : Singleton<Congratulations>
{
    public void ShowPanel(CongratulationsType type, UnityEngine.Events.UnityAction onClosed)
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Gratulacje!", Background.MediumOrange, Panel.Congratulations, true, Direction.Left, delegate(GameObject panel)
        {
            // Only WholeProductionLine gets the first message; every other type falls back to the
            // second.
            panel.transform.Find("Information").GetComponent<TextMeshProUGUI>().text = ((type == CongratulationsType.WholeProductionLine) ? LocalizationManager.GetTextTranslation("Wybudowałeś całą linię produkcyjną!") : LocalizationManager.GetTextTranslation("Gratuluje, właśnie założyłeś spółkę!"));
            panel.transform.Find("OK button").GetComponent<Button>().onClick.AddListener(delegate
            {
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Congratulations);
            });
        }, null, null, null, delegate
        {
            // No null check here, so callers must supply a callback.
            onClosed();
        }, false, false);
        Singleton<Sounds>.Instance.PlaySound(SoundName.CongratulationsAndAchievement);
    }
}
