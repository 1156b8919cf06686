using System;
using I2.Loc;
using TMPro;
using UnityEngine;

public class CompanyTasks : Singleton<CompanyTasks>
{
	[HideInInspector]
	public CompanyTasksData data;

	private void Start()
	{
		data = Singleton<Player>.Instance.companyTasksData;
	}

	public void ShowTab()
	{
		Singleton<Company>.Instance.selectedTab = CompanyTabs.Tasks;
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Spółka", Background.LargeWithTabs, Panel.CompanyTasks, false, null, delegate(GameObject panel)
		{
			float secondsLeft = (float)(data.timeWhenPlayerCanTakePart - DateTime.UtcNow).TotalSeconds;
			panel.transform.Find("Information").GetComponent<TextMeshProUGUI>().text = secondsLeft > 0f
				? LocalizationManager.GetTextTranslation("Kolejne zadanie spółki za") + " " + DisplayedLeftTime.WithoutSquareBracketsAndWithoutZeros(secondsLeft)
				: LocalizationManager.GetTextTranslation("Zadanie spółki jest dostępne.");
			Singleton<Company>.Instance.tabIsLoadingInformation = false;
		}, null, null, null, null, false, false);
	}
}
