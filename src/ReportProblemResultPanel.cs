/*
 * Shows the report-result panel through PanelManager, with the thank-you block visible when A is
 * true and the error block otherwise; its Close button asks PanelManager to close it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class ReportProblemResultPanel : Singleton<ReportProblemResultPanel> {
	public void ShowPanel(bool A) {
		Singleton<PanelManager>.Instance.ShowPanel(base.gameObject, string.Empty, Background.MediumOrange, Panel.ReportProblemResult, false, null, delegate(GameObject O) {
			O.transform.Find("Thank you information").gameObject.SetActive(A);
			O.transform.Find("Something went wrong information").gameObject.SetActive(!A);
			O.transform.Find("Close").GetComponent<Button>().onClick.AddListener(delegate {
				Singleton<PanelManager>.Instance.TryToClosePanel(Panel.ReportProblemResult);
			});
		}, null, null, null, delegate {
			// Only a true A also closes the ReportProblem panel; on false it stays open.
			if (A) {
				Singleton<PanelManager>.Instance.TryToClosePanel(Panel.ReportProblem);
			}
		}, false, false);
	}
}
