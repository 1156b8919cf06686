/*
 * Opens the express line panel through the shared PanelManager and, in the setup delegate it
 * passes, wires the panel's watch-ad button to request an ad that calls ExpressLine.Accelerate,
 * close the panel and report the watched ad to analytics.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpressLinePanel : MonoBehaviour
{
    public void ShowPanel()
    {
        PanelManager panelManager = Singleton<PanelManager>.Instance;
        GameObject panelObject = this.gameObject;
        string panelAnalyticsName = "Ekspresowa Linia";
        int panelBackground = 19;
        Panel nextPanel = Panel.ExpressLine;
        bool keepOnStack = true;
        Direction? direction = new Direction?(Direction.Right);
        panelManager.ShowPanel(panelObject, panelAnalyticsName, (Background)panelBackground, nextPanel,
            keepOnStack, direction, delegate(GameObject x)
            {
                x.GetComponent<ExpressLinePanelUI>().watchAd.onClick.AddListener(delegate()
                {
                    Singleton<Ads>.Instance.ShowAd(new UnityEngine.Events.UnityAction(Singleton<ExpressLine>.Instance.Accelerate), true);
                    // The panel closes straight after the ad is requested; Accelerate is handed to
                    // ShowAd as a callback rather than called here.
                    Singleton<PanelManager>.Instance.TryToClosePanel(Panel.ExpressLine);
                    AnalyticsEvents.EventsManagerMethods.OnAdWasWatched("Zakładka ekspresowa Linia");
                });
            }, null, null, null, null, false, false, false, true);
    }
}
