/*
 * Shows voting results when the company members tab opens. The API is asked for all results, and
 * the JSON reply is turned into a VotingResultsContainer. At most one result is taken: the first
 * whose date is not already in the player's saved list of shown dates. That date is recorded and
 * saved through Player. Then a results panel lists the first three places and gets a close button.
 */
using System;
using System.Linq;
using I2.Loc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TakingOverCompany : Singleton<TakingOverCompany>
{
	[HideInInspector]
	public TakingOverCompanyData data;

	private void Start()
	{
		data = Singleton<Player>.Instance.takingOverCompanyData;
	}

	public void OnCompanyMembersTabWasShown()
	{
		Singleton<ApiManager>.Instance.GetVotingResults((JObject response) =>
		{
			VotingResultsContainer container = JsonConvert.DeserializeObject<VotingResultsContainer>(response.ToString());
			// Dates are compared as parsed DateTime values, so two spellings of the same moment
			// match. A date that DateTime.Parse cannot read throws FormatException inside this
			// callback.
			VotingResult votingResult = container.voting_results.FirstOrDefault(result => !data.datesOfShownVotingResults.Contains(DateTime.Parse(result.date)));
			if (votingResult != null)
				ShowVotingResult(votingResult);
		}, null, null);
	}

	private void ShowVotingResult(VotingResult votingResult)
	{
		// The date is saved before the panel opens, so the result is not offered again on a later
		// visit, even if the panel is closed at once.
		data.datesOfShownVotingResults.Add(DateTime.Parse(votingResult.date));
		Singleton<Player>.Instance.SaveTakingOverCompany(data);
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.MediumOrange, Panel.Results, false, null, delegate(GameObject panel)
		{
			panel.transform.Find("Information").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Wyniki głosowania");
			panel.transform.Find("First place").GetComponent<Text>().text = "1. " + votingResult.first_place;
			panel.transform.Find("Second place").GetComponent<Text>().text = "2. " + votingResult.second_place;
			panel.transform.Find("Third place").GetComponent<Text>().text = "3. " + votingResult.third_place;
			panel.transform.Find("Close").GetComponent<Button>().onClick.AddListener(() => Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Results));
		}, null, null, null, null, false, false);
	}
}
