using UnityEngine;

public partial class BuildOrUpgradeStandPanel : MonoBehaviour
{
	private sealed partial class mt
	{
		internal Stand A;

		internal void CloseUpgradePanelAndStartUpgrading()
		{
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.UpgradeStand);
			this.A.StartUpgrading();
		}

		internal void CloseBuildPanelAndStartBuilding()
		{
			// Closes the build dialog before building starts.
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.BuildStand);
			this.A.StartBuilding();
			if (this.A.IsFirstStand())
			{
				// Only the first stand hides the build-button hint; later stands leave the
				// tutorial state untouched.
				Singleton<Tutorial>.Instance.TryToHide(TutorialStep.BuildButton);
			}
		}
	}
}
