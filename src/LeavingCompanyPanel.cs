/*
 * Shows a leaving-company panel through PanelManager, handing it a setup callback that fills in
 * the message text and wires the Close button on the panel object.
 */
using System;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Token: 0x02000180 RID: 384
public class LeavingCompanyPanel : Singleton<LeavingCompanyPanel>
{
	// Token: 0x0600061F RID: 1567 RVA: 0x00017388 File Offset: 0x00015588
	public void ShowPanel(LeavingCompanyInformation information, string companyName = "")
	{
		UnityAction<GameObject> action = delegate(GameObject gm)
		{
			// Only CompanyWasDissolved uses companyName, replacing the /1/ placeholder after
			// translation; any other value shows the other fixed message.
			gm.transform.Find("Information").GetComponent<TextMeshProUGUI>().text = ((information == LeavingCompanyInformation.CompanyWasDissolved) ? LocalizationManager.GetTextTranslation("Spółka /1/ została rozwiązana.").Replace("/1/", companyName) : LocalizationManager.GetTextTranslation("Zostałeś wyrzucony ze spółki."));
			gm.transform.Find("Close").GetComponent<Button>().onClick.AddListener(delegate()
			{
				Singleton<PanelManager>.Instance.TryToClosePanel(Panel.OnLeavingCompany);
			});
		};
		// This Panel.OnLeavingCompany key must match the one the Close listener passes to
		// TryToClosePanel.
		Singleton<PanelManager>.Instance.ShowPanel(base.gameObject, string.Empty, Background.MediumOrange, Panel.OnLeavingCompany, false, default(Direction?), action, null, null, null, null, false, false);
	}
}
