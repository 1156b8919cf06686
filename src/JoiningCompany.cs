/*
 * Asks the player to confirm joining a chosen company and then joins it. For a password-protected
 * company, only the panel background is shown while the password hash is fetched from the server,
 * and the full panel opens once the hash arrives. The Join button either passes that hash to the
 * password panel or joins at once with an empty password. The public ShowPanel must run first,
 * because it stores the company data that every later step reads.
 */
using I2.Loc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class JoiningCompany : Singleton<JoiningCompany>
{
	private CompanyInformation companyInformation;

	/// <summary>
	/// Filled only for password-protected companies and left empty for all others.
	/// </summary>
	private string passwordHash = string.Empty;

	public void ShowPanel(CompanyInformation companyInformation)
	{
		this.companyInformation = companyInformation;
		if (companyInformation.details.password_protected)
		{
			PanelManager.Instance.ShowOnlyBackgroundForPanel(base.gameObject);
			// The panel is built only inside the first callback. The other two callbacks close the
			// panels and show the connection-problem or server-problem panel instead.
			ApiManager.Instance.GetCompanyPasswordHash(companyInformation.details.company_name, delegate(JObject x)
			{
				passwordHash = JsonConvert.DeserializeObject<PasswordHash>(x.ToString(Formatting.None)).password_hash;
				ShowPanel();
			}, delegate
			{
				PanelManager.Instance.TryToClosePanel(Panel.JoiningCompany);
				PanelManager.Instance.TryToClosePanel(Panel.ListOfCompanies);
				NoInternetConnection.Instance.OnNoInternetConnection();
			}, delegate
			{
				PanelManager.Instance.TryToClosePanel(Panel.JoiningCompany);
				ProblemWithServer.Instance.TryToShowPanel();
			});
		}
		else
		{
			ShowPanel();
		}
	}

	private void ShowPanel()
	{
		// The panel object is passed to InformationInPanel through the callback, which fills in
		// its texts and wires up the Join button.
		PanelManager.Instance.ShowPanel(base.gameObject, string.Empty, Background.MediumOrange, Panel.JoiningCompany, hide: false, null, delegate(GameObject panel)
		{
			InformationInPanel(panel);
		}, null, null, null, null, blackLayer: false, asChild: false);
	}

	private void InformationInPanel(GameObject panel)
	{
		// The localization key contains a /1/ placeholder, which is replaced with the company
		// name.
		panel.transform.Find("Question").GetComponent<Text>().text = LocalizationManager.GetTextTranslation("Czy chcesz dołączyć do /1/").Replace("/1/", companyInformation.details.company_name) + " ? ";
		panel.transform.Find("Description").GetComponent<Text>().text = companyInformation.details.description;
		panel.transform.Find("Members").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Członkowie") + ": " + companyInformation.GetMembersInformation();
		panel.transform.Find("Fans").GetComponent<TextMeshProUGUI>().text = Sprites.fansSprite + " " + DisplayedAmount.GetDisplayedAmount(companyInformation.details.fans_count);
		Button component = panel.transform.Find("Join").GetComponent<Button>();
		component.onClick.AddListener(delegate
		{
			JoinToCompany();
		});
	}

	private void JoinToCompany()
	{
		if (companyInformation.details.password_protected)
		{
			PasswordPanel.Instance.ShowPanel(passwordHash);
		}
		else
		{
			Join(string.Empty);
		}
	}

	public void Join(string passwordHash)
	{
		// The last argument is true only when members_count is 0, that is, when the player will be
		// the company's first member.
		Company.Instance.OnJoinedCompany(companyInformation.details.company_name, passwordHash, companyInformation.details.members_count == 0);
		PanelManager.Instance.TryToClosePanel(Panel.JoiningCompany);
		PanelManager.Instance.TryToClosePanel(Panel.ListOfCompanies);
	}
}
