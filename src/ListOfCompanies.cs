/*
 * Shows a searchable, scrollable list of companies fetched from the server and lets the player try
 * to join one. ShowPanel requests the list through ApiManager and, on success, opens the panel and
 * passes the JSON array to InformationInPanel. InformationInPanel rebuilds allCompanies and clones
 * a template row for each company. The refresh button and the search field call ShowPanel again
 * with goUp true, reusing the stored searchText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using I2.Loc;
using UnityEngine.Events;
using AnalyticsEvents;

public class ListOfCompanies : Singleton<ListOfCompanies>
{
	private GameObject infoAboutError;
	/// <summary>
	/// Minimum search length. Shorter input only shows the error object and sends no request.
	/// </summary>
	private int lengthOfSearchText = 3;
	/// <summary>
	/// Set by each search edit before its length is checked, and cleared only when the panel is
	/// opened fresh with goUp false.
	/// </summary>
	private string searchText;

	private List<CompanyInformation> allCompanies = new List<CompanyInformation>();

	public void ShowPanel(bool goUp, UnityAction callback = null)
	{
		bool goDown = !goUp;
		// goUp true means refreshing an already open panel, so the search text and background are
		// kept.
		if (!goUp) // Not performed with manually GoUp 
		{
			searchText = string.Empty;
			PanelManager.Instance.ShowOnlyBackgroundForPanel(gameObject);
		}
		
		// Takes three callbacks: success, no connection and server problem. In each one, a refresh
		// closes the open panel first so the new one replaces it.
		ApiManager.Instance.GetListOfCompanies(searchText, goUp,
		(positiveResult) =>
		{
			if (goUp)
				PanelManager.Instance.TryToClosePanel(Panel.ListOfCompanies);

			PanelManager.Instance.ShowPanel(gameObject, "Spółka", Background.Large, Panel.ListOfCompanies, goDown, Direction.Left,
			delegate (GameObject panel)
			{
				// Runs with the newly shown panel: sets up its scroll rect, then fills it with
				// rows.
				StartCoroutine(PanelManager.Instance.SetScrollRect(Panel.ListOfCompanies, panel.transform.Find("Scroll rect").GetComponent<ScrollRect>(), true, true));
				InformationInPanel(panel, positiveResult);
			},
			null, null, callback,
			delegate
			{
				Tutorial.Instance.TryToHide(TutorialStep.Company);
			},
			false, false);

			// Paired with the closing delegate above, which hides this same tutorial step.
			Tutorial.Instance.TryToShow(TutorialStep.Company, null, 0f);
		}, 
		delegate
		{
			if (goUp)
				PanelManager.Instance.TryToClosePanel(Panel.ListOfCompanies);
			NoInternetConnection.Instance.OnNoInternetConnection();
		}, 
		delegate
		{
			if (goUp)
				PanelManager.Instance.TryToClosePanel(Panel.ListOfCompanies);
			ProblemWithServer.Instance.TryToShowPanel();
		});
	}

	private void JoinCompany(CompanyInformation company)
	{
		JoiningCompany.Instance.ShowPanel(company);
	}

	private void ShowWhyPlayerCantJoinCompany(GameObject informationPart, CompanyInformation companyInformation)
	{
		// Both checks are independent, so a full company that also lacks prestige pulses both
		// texts.
		if (companyInformation.IsFull())
		{
			TextAnimation(informationPart.transform.Find("Members").gameObject);
		}
		if(!companyInformation.HasEnoughPrestige())
		{
			TextAnimation(informationPart.transform.Find("Requirements").gameObject);
		}
	}

	private void RefreshPanel()
	{
		PanelManager.Instance.ShowOnlyBackgroundForPanel(gameObject);
		ShowPanel(true);
		EventsManagerMethods.OnListOfCompaniesWasRefreshed();
	}

	private void TryToRefreshPanel(string text)
	{
		searchText = text;
		// For example, "ab" has length 2, which is below 3, so only the error shows; "abc"
		// triggers a refresh.
		if(searchText.Length < lengthOfSearchText)
		{
			infoAboutError.SetActive(true);
			return;
		}

		infoAboutError.SetActive(false);
		RefreshPanel();
	}

	private void TextAnimation(GameObject gameobject)
	{
		StartCoroutine(PanelManager.Instance.StartPulseNotLoopAnimation(gameobject.GetComponent<Animator>()));
		// The red stays on that row until the list is rebuilt with fresh clones.
		gameobject.GetComponent<Text>().color = Color.red;
	}

	private void InformationInPanel(GameObject gameObject, JArray companiesInformation)
	{
		allCompanies.Clear();
		// Each element is turned back into a JSON string and deserialized into CompanyDetails.
		foreach(JObject element in companiesInformation)
		{
			allCompanies.Add(new CompanyInformation(JsonConvert.DeserializeObject<CompanyDetails>(element.ToString())));
		}

		GameObject copiedInformationView = gameObject.transform.Find("Scroll rect/Mask/Content").gameObject;
		GameObject oneCompanyInformationElement = copiedInformationView.transform.Find("Company container").gameObject;
		// The template row is cloned once per company and destroyed afterwards, so an empty array
		// leaves no rows.
		foreach (CompanyInformation company in allCompanies)
		{
			GameObject companyInformation = Instantiate(oneCompanyInformationElement, copiedInformationView.transform);

			GameObject companyName = companyInformation.transform.Find("Name").gameObject;
			if (company.details.password_protected)
			{
				companyName.gameObject.SetActive(false);
				GameObject componyNameWithPadlock = companyInformation.transform.Find("Name with padlock").gameObject;
				componyNameWithPadlock.SetActive(true);
				componyNameWithPadlock.GetComponent<Text>().text = company.details.company_name;
			}
			else
			{
				companyName.GetComponent<Text>().text = company.details.company_name;
			}
			companyInformation.transform.Find("Members").GetComponent<Text>().text = company.GetMembersInformation();
			companyInformation.transform.Find("Requirements").GetComponent<Text>().text = LocalizationManager.GetTextTranslation("Prestiż") + ": "
			+ company.details.prestige.ToString();
			companyInformation.transform.Find("Fans").GetComponent<Text>().text = DisplayedAmount.GetDisplayedAmount
			(company.details.fans_count);

			// The lambda captures this row's company, so CanJoin is checked at click time for that
			// company only.
			companyInformation.transform.Find("Join").GetComponent<Button>().onClick.AddListener(() =>
			{
				if (company.CanJoin())
				{
					Sounds.Instance.PlaySound(SoundName.ButtonPressed);
					JoinCompany(company);
				}
				else
				{
					Sounds.Instance.PlaySound(SoundName.DisabledButtonPressed);
					ShowWhyPlayerCantJoinCompany(informationPart: companyInformation, companyInformation: company); 
				}
			});
		}
		Destroy(oneCompanyInformationElement);

		gameObject.transform.Find("Establish a company").GetComponent<Button>().onClick.AddListener(() => 
		{
			CompanyRegistration.Instance.ShowPanel();
		});
		gameObject.transform.Find("Refresh").GetComponent<Button>().onClick.AddListener(() => RefreshPanel());
		gameObject.transform.Find("Search InputField").GetComponent<InputField>().onEndEdit.AddListener((text) => TryToRefreshPanel(text));
		// Looked up only here, so TryToRefreshPanel depends on a panel having been built first.
		infoAboutError = gameObject.transform.Find("Error").gameObject;
	}

}
