using UnityEngine;
using UnityEngine.UI;

public class LeavingGame : MonoBehaviour
{
    public static bool gameWasClosed;

    private void Update()
    {
        // The visibility check stops a repeated Escape press from calling ShowPanel again while
        // the leaving panel is already open.
        if (Input.GetKeyDown(KeyCode.Escape) && !Singleton<PanelManager>.Instance.IsPanelVisible(Panel.LeavingGame))
        {
            ShowPanel();
        }
    }

    public void ShowPanel()
    {
        Singleton<PanelManager>.Instance.ShowPanel(gameObject, "", Background.Dark, Panel.LeavingGame, true, Direction.Right, panel =>
        {
            // The buttons are wired inside the callback that receives the shown panel, so Yes
            // quits the game and No closes the panel.
            panel.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(QuitGame);
            panel.transform.Find("No").GetComponent<Button>().onClick.AddListener(ClosePanel);
        }, null, null, null, null, false, false);
    }

    private static void QuitGame()
    {
        ANAMusic.OnApplicationPause(true);
        Singleton<Sounds>.Instance.OnApplicationQuit();
        // The static flag is set just before Application.Quit, after music and sounds are told the
        // app is pausing and quitting.
        gameWasClosed = true;
        Application.Quit();
    }

    private static void ClosePanel()
    {
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.LeavingGame);
    }
}
