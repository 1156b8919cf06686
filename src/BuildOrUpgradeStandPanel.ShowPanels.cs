/*
 * Opens the stand panel in build or upgrade mode: each Show method records the stand and mode
 * before calling ShowPanel, and the OK handler later reads that same state to set the final build
 * time, fill in the panel, and step the tutorial forward for the first stand.
 */
using UnityEngine;
using UnityEngine.Events;

public partial class BuildOrUpgradeStandPanel : MonoBehaviour
{
    private StandPanel A;
    private Stand B;
    private static UnityAction AB;

    public void ShowUpgradePanel(Stand stand)
    {
        B = stand;
        A = StandPanel.Upgrade;
        ShowPanel();
        Singleton<Tutorial>.Instance.TryToShow(TutorialStep.UpgradeButton, null, 0f);
    }

    private void ButtonOkPress(GameObject panel)
    {
        // The tutorial's DisableButton call on the build panel's close button runs only when
        // building the first stand.
        if (A == StandPanel.Build && B.IsFirstStand())
        {
            Singleton<Tutorial>.Instance.DisableButton(Singleton<PanelManager>.Instance.GetCloseButton(Panel.BuildStand), true);
        }
        if (A == StandPanel.Build)
        {
            B.SetFinalBuildingTimeInSeconds();
        }
        InformationInPanel(B, panel);
        if (B.IsFirstStand())
        {
            Singleton<Tutorial>.Instance.TryToHide(TutorialStep.EnteringNick);
            Singleton<Tutorial>.Instance.UpdateButtons(true);
            StartCoroutine(Singleton<Tutorial>.Instance.TryToShowWithDelay(TutorialStep.BuildButton));
        }
    }

    public void ShowBuildPanel(Stand stand)
    {
        B = stand;
        A = StandPanel.Build;
        ShowPanel();
    }
}
