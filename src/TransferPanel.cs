using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves a worker to another stand on his shift: one row per stand, open only where the stand was built and
/// nobody works on it at that shift.
/// </summary>
public class TransferPanel : Singleton<TransferPanel>
{
	private Worker workerToTransfer;

	public void ShowPanel(Worker worker)
	{
		workerToTransfer = worker;
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Przeniesienie", Background.Small, Panel.Transfer, false, null, SetupPanel, null, null, null, null, false, false);
	}

	private void SetupPanel(GameObject panel)
	{
		panel.transform.Find("Worker name").GetComponent<Text>().text = workerToTransfer.name;
		foreach (Stand stand in Singleton<ProductionController>.Instance.stands)
		{
			Stand target = stand;
			Transform row = panel.transform.Find("Stands/" + target.standName);
			row.Find("Title").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Stanowisko - " + target.standName);
			Button button = row.Find("Transfer").GetComponent<Button>();
			button.interactable = Singleton<HumanResources>.Instance.CanBeTransferred(workerToTransfer, target);
			button.onClick.AddListener(() => Transfer(target));
		}
	}

	private void Transfer(Stand stand)
	{
		Singleton<HumanResources>.Instance.TransferWorker(workerToTransfer, stand);
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Transfer);
		Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.AllWorkers);
	}
}
