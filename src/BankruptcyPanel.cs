/*
 * Opens the bankruptcy panel through PanelManager and wires its two buttons: "New game" starts the
 * Bankruptcy NewGame coroutine, and "Close" asks PanelManager to close this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BankruptcyPanel : Singleton<BankruptcyPanel>
{
    public void Show()
    {
        Singleton<PanelManager>.Instance.ShowPanel(this.gameObject, "Upadłość", Background.Large, Panel.Bankruptcy, true, Direction.Left, SetActionButtons, null, null, null, null, false, false);
    }

    void SetActionButtons(GameObject panel)
    {
        panel.transform.Find("New game").GetComponent<Button>().onClick.AddListener(() => NewGame());
        panel.transform.Find("Close").GetComponent<Button>().onClick.AddListener(() => Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Bankruptcy));
    }

    void NewGame()
    {
        // The coroutine runs on this component, so it stops if this game object is deactivated or
        // destroyed.
        StartCoroutine(Singleton<Bankruptcy>.Instance.NewGame());
    }
}
