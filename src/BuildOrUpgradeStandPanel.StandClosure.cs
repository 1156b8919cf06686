/*
 * Keeps a stand for panel callbacks that close the build or upgrade panel, then start that stand's
 * building or upgrading.
 */
using UnityEngine;

public partial class BuildOrUpgradeStandPanel : MonoBehaviour
{
	private sealed partial class StandClosure
	{
		internal Stand stand;

		internal void CloseUpgradePanelAndStartUpgrading()
		{
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.UpgradeStand);
			this.stand.StartUpgrading();
		}

		internal void CloseBuildPanelAndStartBuilding()
		{
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.BuildStand);
			this.stand.StartBuilding();
			// Only building the first stand hides the build-button tutorial step.
			if (this.stand.IsFirstStand())
			{
				Singleton<Tutorial>.Instance.TryToHide(TutorialStep.BuildButton);
			}
		}
	}
}
