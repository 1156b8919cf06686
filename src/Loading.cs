/*
 * Shows a scene-loading panel for one frame when the scene starts, keeping the rails object hidden
 * until that panel closes, and shows or hides a waiting panel tied to a server request URL. Start
 * resets the static flag to true, so a caller can set it false to skip the start-up panel for one
 * scene load. The stored URL means only a matching request can close the waiting panel.
 */
using System.Collections;
using UnityEngine;

public class Loading : Singleton<Loading>
{
    public static bool showPanelInStartFunction = true;

    public GameObject rails;
    [HideInInspector] public string waitingForServerResponseUrl;

    void Start()
    {
        if (showPanelInStartFunction)
        {
            rails.SetActive(false);
            ShowSceneLoadingPanel();
            StartCoroutine(HidePanelAndShowRailsInNextFrame());
        }
        showPanelInStartFunction = true;
    }

    public void ShowSceneLoadingPanel()
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.LargeRectangular, Panel.SceneLoading, false, null, null, null, null, null, null, false, true);
    }

    /// <summary>
    /// Yielding null waits one frame before the panel is closed and the rails are enabled.
    /// </summary>
    IEnumerator HidePanelAndShowRailsInNextFrame()
    {
        yield return null;
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.SceneLoading);
        rails.SetActive(true);
    }

    public void ShowWaitingForServerResponsePanel(string url)
    {
        waitingForServerResponseUrl = url;
        // The delegate passed to ShowPanel sets Slow pulse on the Animator of the panel's Loading
        // child.
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.TransparentBlack, Panel.WaitingForServerResponse, false, null, delegate (GameObject panelObject) { panelObject.transform.Find("Loading").GetComponent<Animator>().SetBool("Slow pulse", true); }, null, null, null, null, false, true);
    }

    public void TryToHideWaitingForServerResponsePanel(string url)
    {
        // A response for a different URL leaves the panel open, and clearing the field afterwards
        // makes later calls with the same URL do nothing.
        if (waitingForServerResponseUrl == url)
        {
            Singleton<PanelManager>.Instance.TryToClosePanel(Panel.WaitingForServerResponse);
            waitingForServerResponseUrl = string.Empty;
        }
    }
}
