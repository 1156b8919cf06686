/*
 * Shows countries ranked by fan count. Country names are loaded first, then results are fetched
 * from the server and deserialized into a shared list. That list is drawn as cloned rows in a
 * scroll panel, with the player's own country highlighted. The same list then sets the scroll
 * position so the player's row is in view. Connection and server failures hand off to their own
 * error panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FansBattle : Singleton<FansBattle>
{
	/// <summary>
	/// Rows are labelled with country names, so results are requested at once if names are
	/// available, or from the callback that runs after the names are added.
	/// </summary>
	public void ShowPanel()
	{
		Singleton<PanelManager>.Instance.ShowOnlyBackgroundForPanel(base.gameObject);
		if (Singleton<ChoosingCountry>.Instance.AreCountryNamesAvailable())
		{
			this.SecondRequestForDetails();
			return;
		}
		Singleton<ChoosingCountry>.Instance.AddCountryNames(new UnityAction(this.SecondRequestForDetails));
	}

	private void SecondRequestForDetails()
	{
		// The first callback receives the results, the second runs when there is no connection,
		// and the third runs on a server problem.
		Singleton<ApiManager>.Instance.GetFansBattleResults(new UnityAction<JArray>(this.OpenToSeeCurrentPlace), delegate
		{
			Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
		}, delegate
		{
			Singleton<ProblemWithServer>.Instance.TryToShowPanel();
		});
	}

	private void OpenToSeeCurrentPlace(JArray fansBattleResults)
	{
		// Kept in a field because both the row builder and the scroll positioning read it after
		// the panel is created.
		this.detailsAboutFansBattle = JsonConvert.DeserializeObject<List<FansBattleJSON>>(fansBattleResults.ToString());
		Singleton<PanelManager>.Instance.ShowPanel(base.gameObject, "Pojedynek fanów", Background.Large, Panel.FansBattle, true, new Direction?(Direction.Right), delegate(GameObject panel)
		{
			this.InformationInPanel(panel);
		}, null, null, null, null, false, false);
		Singleton<Sounds>.Instance.PlaySound(SoundName.FansBattleResults);
	}

	private void InformationInPanel(GameObject panel)
	{
		// The single row in the prefab is a template that is cloned for each entry and destroyed
		// after the loop.
		GameObject gameObject = panel.transform.Find("Results container/Scroll rect/Mask/Content/Result container").gameObject;
		int num = 0;
		using (List<FansBattleJSON>.Enumerator enumerator = this.detailsAboutFansBattle.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				FansBattleJSON competition = enumerator.Current;
				// Entries without a saved country name get no row, and the place counter advances
				// only for rows shown, so numbering stays continuous.
				if (Singleton<ChoosingCountry>.Instance.WasCountryNameSaved(competition.country_code ?? string.Empty))
				{
					bool actuallCountries = competition.country_code == Singleton<Player>.Instance.countryCode;
					GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(gameObject, gameObject.transform.parent);
					gameObject2.transform.Find("Background").gameObject.SetActive(actuallCountries);
					Text componentInChildren = gameObject2.transform.Find("Place").gameObject.GetComponent<Text>();
					Text text = componentInChildren;
					int num2 = num + 1;
					num = num2;
					text.text = num2.ToString() + ".";
					Text componentInChildren2 = gameObject2.transform.Find("Country").gameObject.GetComponent<Text>();
					componentInChildren2.text = Singleton<ChoosingCountry>.Instance.GetCountryName(competition.country_code);
					Image componentInChildren3 = gameObject2.transform.Find("Flag").gameObject.GetComponent<Image>();
					componentInChildren3.sprite = Singleton<Flags>.Instance.GetCountryFlag(competition.country_code);
					// Hides the flag when no sprite exists for the code, instead of showing an
					// empty image.
					componentInChildren3.enabled = (componentInChildren3.sprite != null);
					Text componentInChildren4 = gameObject2.transform.Find("Fans").gameObject.GetComponent<Text>();
					componentInChildren4.text = DisplayedAmount.GetDisplayedAmount(competition.total_fans);
					if (actuallCountries)
					{
						Singleton<AppearanceOfText>.Instance.Color(new List<Text>
						{
							componentInChildren,
							componentInChildren2,
							componentInChildren4
						});
					}
				}
			}
		}
		UnityEngine.Object.Destroy(gameObject);
		this.SetPlayersPositionInScrollRect(panel);
	}

	private void SetPlayersPositionInScrollRect(GameObject panel)
	{
		int num = 10;
		int count = this.detailsAboutFansBattle.Count;
		int num2 = count / 2;
		// Index of the first entry whose country code matches the player's.
		int num3 = this.detailsAboutFansBattle.IndexOf(this.detailsAboutFansBattle.FirstOrDefault((FansBattleJSON fansBattle) => fansBattle.country_code == Singleton<Player>.Instance.countryCode));
		float num4 = (float)Math.Abs(num2 - num3) / (float)num2;
		// Maps that index to a normalized vertical value, where 1 is the top, and shifts it up to
		// 5 entries toward the nearer end, more the farther it is from the middle. For example,
		// with 20 entries and index 4, the half is 10 and the factor 0.6, giving an offset of 3,
		// so the value is 1 - (4-3)/20 = 0.95. Index 16 gives 1 - (16+3)/20 = 0.05.
		float verticalValue = 1f - ((float)num3 - ((num3 < num2) ? 1 : -1) * (num / 2 * num4)) / (float)count;
		base.StartCoroutine(Singleton<PanelManager>.Instance.SetScrollRect(panel.transform.Find("Results container/Scroll rect").GetComponent<ScrollRect>(), verticalValue));
	}

	private List<FansBattleJSON> detailsAboutFansBattle;
}
