/*
 * Runs a two-step dialog before the player's company is dissolved. A question panel comes first;
 * its Dissolve button opens a confirmation panel, and that panel's Sign button sends the request.
 * PanelManager builds each panel and passes the new object to a setup callback. The callback fills
 * localized text from Player fields and wires the buttons. ApiManager's three callbacks then
 * handle success, a lost connection or a server problem.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DissolveCompany : Singleton<DissolveCompany>
{
	public void ShowPanel()
	{
		Singleton<PanelManager>.Instance.ShowPanel(base.gameObject, string.Empty, Background.MediumOrange, Panel.DissolveCompanyQuestion, false, null, SetUpQuestionPanel, null, null, null, null, false, false);
	}
	/// <summary>
	/// The template is translated first and /1/ is replaced afterwards, so the translated text must
	/// keep /1/ for the company name to appear.
	/// </summary>
	private void SetUpQuestionPanel(GameObject n)
	{
		(n.transform.Find("Question").GetComponent<TextMeshProUGUI>()).text =
			LocalizationManager.GetTextTranslation("Czy jesteś pewien, że chcesz rozwiązać spółkę /1/? Zostanie ona na stałe usunięta, a bonusy z ulepszeń przestaną oddziałowywać na członków.").Replace("/1/", Singleton<Player>.Instance.company);
		(n.transform.Find("Dissolve").GetComponent<Button>().onClick).AddListener(
			OnDissolveClicked);
		(n.transform.Find("Cancel").GetComponent<Button>().onClick).AddListener(
			CloseQuestion);
	}
	private static void CloseQuestion() => Singleton<PanelManager>.Instance.TryToClosePanel(Panel.DissolveCompanyQuestion);
	private void OnDissolveClicked() => ShowConfirmation();
	private void ShowConfirmation()
	{
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.DissolveCompanyQuestion);
		// Fills /1/ with the nick, /2/ with the company and /3/ with the player's dateTime as a
		// short date string.
		Singleton<PanelManager>.Instance.ShowPanel(base.gameObject, string.Empty, Background.MediumOrange, Panel.DissolveCompanyConfirmation, false, null, (n) =>
		{
			(n.transform.Find("Information").GetComponent<TextMeshProUGUI>()).text =
				LocalizationManager.GetTextTranslation("Ja, /1/ rozwiązuję spółkę /2/ z dniem /3/").Replace("/1/",
				Singleton<Player>.Instance.nick).Replace("/2/", Singleton<Player>.Instance.company).Replace("/3/",
				Singleton<Player>.Instance.dateTime.ToShortDateString());
			(n.transform.Find("Sign").GetComponent<Button>().onClick).AddListener(
				DissolvingCompany);
		}, null, null, null, null, false, false);
	}
	private void DissolvingCompany()
	{
		// Only this object's background stays up while ApiManager's reply is pending.
		Singleton<PanelManager>.Instance.ShowOnlyBackgroundForPanel(base.gameObject);
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.DissolveCompanyConfirmation);
		Singleton<ApiManager>.Instance.DissolveCommpany(OnCompanyDissolved, OnNoInternetConnection, OnProblemWithServer);
	}
	private static void OnCompanyDissolved()
	{
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Hidden);
		Singleton<CompanyOptions>.Instance.OnCompanyWasDissolvedOrLeftCompany();
	}
	private static void OnNoInternetConnection()
	{
		// Closes the company options panel before handing over to NoInternetConnection.
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyOptions);
		Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
	}
	/// <summary>
	/// Unlike the other two outcomes, this one closes no panel.
	/// </summary>
	private static void OnProblemWithServer() => Singleton<ProblemWithServer>.Instance.TryToShowPanel();
}
