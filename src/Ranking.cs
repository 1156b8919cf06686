/*
 * Fetches a player or company leaderboard from the server and fills the ranking panel with it.
 * ShowPanel requests the chosen RankingType and deserializes the reply into playerRanking or
 * companyRanking. It then reopens the panel with InformationInPanel as the setup callback. That
 * callback builds the tabs, clones one row per ladder entry and fills the player's own result row.
 * It also computes a scroll position near the player's rank. Every later step reads
 * firstOrSelectedTab, which ShowPanel sets first, so the tabs, columns and rows always describe
 * the same ranking.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using I2.Loc;
using TMPro;
using System;
using Stopwatch = System.Diagnostics.Stopwatch;
using Environment = System.Environment;
using UnityEngine.Events;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Each tab click calls ShowPanel again, so one panel instance is rebuilt from a fresh server reply
/// for every tab change.
/// </summary>
public class Ranking : Singleton<Ranking>
{
	[HideInInspector]
	public RankingType firstOrSelectedTab;
	/// <summary>
	/// Normalized scroll position passed to SetScrollRect. UpdateMyResult resets it to 1 and may
	/// lower it for the player's rank.
	/// </summary>
	float scrollRectPosition;
	/// <summary>
	/// Both sprites are copied from the tab images in UpdateTabs and then reused to mark tabs as
	/// selected or clickable.
	/// </summary>
	Sprite myResultContainerSprite, ResultsContainerSprite;
	/// <summary>
	/// Only the field matching the requested type is refreshed, so the other one can keep data from
	/// an earlier request.
	/// </summary>
	PlayerRankingJSON playerRanking;
	CompanyRankingJSON companyRanking;
	
	/// <summary>
	/// Used when the request cannot reach the server: it closes the ranking panel before showing
	/// the no-internet message.
	/// </summary>
	static UnityAction showNoInternetConnectionPanel = () => { Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Ranking);
															   Singleton<NoInternetConnection>.Instance.OnNoInternetConnection(); };
	static UnityAction showProblemWithServerPanel = () => { Singleton<ProblemWithServer>.Instance.TryToShowPanel(); };
	
	/// <summary>
	/// openingFromASpecificPanel is passed through to PanelManager.ShowPanel. Tab clicks pass
	/// false.
	/// </summary>
	public void ShowPanel(RankingType ranking, bool openingFromASpecificPanel = true)
	{
		firstOrSelectedTab = ranking;
		
		Singleton<PanelManager>.Instance.ShowOnlyBackgroundForPanel(gameObject);
		// The reply handler runs only on success. The two static actions cover the connection and
		// server failure cases.
		Singleton<ApiManager>.Instance.GetRanking(ranking, (JObject json) => { if (ranking != RankingType.Company)
																					playerRanking = JsonConvert.DeserializeObject<PlayerRankingJSON>(json.ToString());
																				else
																					companyRanking = JsonConvert.DeserializeObject<CompanyRankingJSON>(json.ToString());
																				
																				// Closing first lets a tab switch replace a ranking
																				// panel that is already open instead of stacking a
																				// second one.
																				Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Ranking);
																				Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Ranking", Background.Large, Panel.Ranking, openingFromASpecificPanel, Direction.Right,
																				                                           (GameObject panel) => { InformationInPanel(panel); }, null, null, null, null, false, false); },
											  showNoInternetConnectionPanel, showProblemWithServerPanel);
	}
	
	/// <summary>
	/// UpdateMyResult must run after UpdateRankingResults and before the coroutine starts, because
	/// it sets scrollRectPosition, which the coroutine reads.
	/// </summary>
	void InformationInPanel(GameObject panel)
	{
		UpdateTabs(panel);
		UpdateRankingResults(panel);
		UpdateMyResult(panel);
		StartCoroutine(Singleton<PanelManager>.Instance.SetScrollRect(panel.transform.Find("Results container/Scroll rect").GetComponent<ScrollRect>(), scrollRectPosition));
	}
	
	void UpdateTabs(GameObject panel)
	{
		GameObject tabsContainer = panel.transform.Find("Tabs container").gameObject;
		Button moneyTab = tabsContainer.transform.Find("Money tab").GetComponent<Button>();
		Button fansTab = tabsContainer.transform.Find("Fans tab").GetComponent<Button>();
		Button companyTab = tabsContainer.transform.Find("Company tab").GetComponent<Button>();
		
		// The sprites are read before any UpdateTab call below reassigns the tab images.
		ResultsContainerSprite = moneyTab.GetComponent<Image>().sprite;
		myResultContainerSprite = fansTab.GetComponent<Image>().sprite;
		
		if (firstOrSelectedTab == RankingType.Money)
		{
			UpdateTab(moneyTab, false, RankingType.Money);
			UpdateTab(fansTab, true, RankingType.Fans);
			UpdateTab(companyTab, true, RankingType.Company);
		}
		else
			if (firstOrSelectedTab == RankingType.Fans)
		{
			UpdateTab(moneyTab, true, RankingType.Money);
			UpdateTab(fansTab, false, RankingType.Fans);
			UpdateTab(companyTab, true, RankingType.Company);
		}
		else
		{
			UpdateTab(moneyTab, true, RankingType.Money);
			UpdateTab(fansTab, true, RankingType.Fans);
			UpdateTab(companyTab, false, RankingType.Company);
		}
	}
	
	/// <summary>
	/// The selected tab is made non-interactive with no listener. Every other tab reopens the panel
	/// for its own RankingType.
	/// </summary>
	void UpdateTab(Button tabButton, bool clickable, RankingType ranking)
	{
		tabButton.interactable = clickable;
		tabButton.GetComponent<Image>().sprite = clickable ? myResultContainerSprite : ResultsContainerSprite;
		
		if (clickable)
			tabButton.onClick.AddListener(() => ShowPanel(ranking, false));
	}
	
	void UpdateRankingResults(GameObject panel)
	{
		UpdateColumnNames(panel);
		InstantiateResults(panel);
	}
	
	void UpdateMyResult(GameObject panel)
	{
		GameObject result = panel.transform.Find("Results container/Player's result").gameObject;

		// Any exception, such as a missing current_player or current_company in the reply, hides
		// the row and reports Problem.Ranking.
		try
		{
			// Set before the hide check so that a hidden or failed row leaves the list scrolled to
			// position 1.
			scrollRectPosition = 1;

			if (ShouldHidePlayersResultContainer())
			{
				HidePlayersResultContainer(panel, result);
				return;
			}

			// Returns without changing scrollRectPosition when the player's rank lies beyond the
			// loaded ladder.
			SetPlayersPositionInScrollRect();
			result.transform.Find("Place").GetComponent<Text>().text = (firstOrSelectedTab != RankingType.Company ? playerRanking.current_player.rank.ToString() : companyRanking.current_company.rank.ToString()) + ".";
			result.transform.Find("Nick or company name").GetComponent<Text>().text = firstOrSelectedTab != RankingType.Company ? playerRanking.current_player.nick.ToString() : companyRanking.current_company.company_name.ToString();

			Image flag = result.transform.Find("Country").gameObject.GetComponent<Image>();

			if (firstOrSelectedTab != RankingType.Company)
			{
				flag.sprite = Singleton<Flags>.Instance.GetCountryFlag(playerRanking.current_player.country_code);
				flag.enabled = (flag.sprite != null);
			}
			else
			{
				flag.gameObject.SetActive(false);
				Text members = result.transform.Find("Members").GetComponent<Text>();
				members.enabled = true;
				members.text = companyRanking.current_company.non_cheater_members_count.ToString();
			}

			// Money and fans come from the local Player rather than the reply. Fans are converted
			// to UInt64 so both branches match the company fans_sum argument.
			result.transform.Find("Money or fans").GetComponent<Text>().text = DisplayedAmount.GetDisplayedAmount(firstOrSelectedTab != RankingType.Company ? (firstOrSelectedTab == RankingType.Money ? Singleton<Player>.Instance.earnedMoney : Convert.ToUInt64(Singleton<Player>.Instance.fans)) : companyRanking.current_company.fans_sum);
		}
		catch
		{
			HidePlayersResultContainer(panel, result);
			Singleton<ReportProblem>.Instance.ReportKnownProblem(Problem.Ranking);
		}
	}
	
	void UpdateColumnNames(GameObject panel)
	{
		GameObject columnNames = panel.transform.Find("Results container/Column names").gameObject;
		columnNames.transform.Find("Nick or company name").GetComponent<TextMeshProUGUI>().text = firstOrSelectedTab != RankingType.Company ? LocalizationManager.GetTextTranslation("Nick") : LocalizationManager.GetTextTranslation("Nazwa");
		columnNames.transform.Find("Country or members").GetComponent<TextMeshProUGUI>().text = firstOrSelectedTab != RankingType.Company ? LocalizationManager.GetTextTranslation("Kraj") : LocalizationManager.GetTextTranslation("Członków");

		// The Company tab falls into the else branch and shows the fans icon, because companies
		// are ranked by fans_sum.
		if (firstOrSelectedTab == RankingType.Money)
			columnNames.transform.Find("Money").GetComponent<Image>().enabled = true;
		else
			columnNames.transform.Find("Fans").GetComponent<Image>().enabled = true;
	}
	
	void InstantiateResults(GameObject panel)
	{
		// This row acts as a template: each ladder entry gets a clone under the same parent, and
		// the template is destroyed once every clone exists.
		GameObject result = panel.transform.Find("Results container/Scroll rect/Mask/Content/Result container").gameObject;
		
		if (firstOrSelectedTab != RankingType.Company)
			InstantiateMoneyOrFansRanking(result);
		else
			InstantiateCompanyRanking(result);
		
		
		Destroy(result);
	}
	
	private void InstantiateMoneyOrFansRanking(GameObject result)
	{
		// Places are numbered from ladder order starting at 1, not from a rank field in the reply.
		int place = 0;
		
		foreach (PlayerResultJSON player in playerRanking.ladder)
		{
			// Rows are matched by nick, so every entry with the local nick is highlighted.
			bool isPlayer = (player.nick == Singleton<Player>.Instance.nick);
			
			GameObject resultContainer = Instantiate(result, result.transform.parent);
			resultContainer.transform.Find("Background").gameObject.SetActive(isPlayer);
			
			//miejsce gracza
			Text placeLabel = resultContainer.transform.Find("Place").gameObject.GetComponent<Text>();
			placeLabel.text = (++place).ToString() + ".";
			
			//nazwa gracza
			Text nickLabel = resultContainer.transform.Find("Nick or company name").gameObject.GetComponent<Text>();
			nickLabel.text = player.nick;
			
			//kraj
			Image flag = resultContainer.transform.Find("Country").gameObject.GetComponent<Image>();
			flag.sprite = Singleton<Flags>.Instance.GetCountryFlag(player.country_code);
			flag.enabled = (flag.sprite != null);
			
			// money or fans
			Text amountLabel = resultContainer.transform.Find("Money or fans").gameObject.GetComponent<Text>();
			amountLabel.text = DisplayedAmount.GetDisplayedAmount(firstOrSelectedTab == RankingType.Money ? player.money_earned : player.fans);
			
			if (isPlayer)
				Singleton<AppearanceOfText>.Instance.Color(new List<Text> { placeLabel, nickLabel, amountLabel });
		}
	}

	private void InstantiateCompanyRanking(GameObject result)
	{
		int place = 0;
		
		foreach (CompanyResultJSON company in companyRanking.ladder)
		{
			// The player's company row is found by company name, and its members count is
			// recoloured along with the other labels.
			bool isPlayer = (company.company_name == Singleton<Player>.Instance.company);
			
			GameObject resultContainer = Instantiate(result, result.transform.parent);
			resultContainer.transform.Find("Background").gameObject.SetActive(isPlayer);
			//miejsce gracza
			Text placeLabel = resultContainer.transform.Find("Place").gameObject.GetComponent<Text>();
			placeLabel.text = (++place).ToString() + ".";
			
			//nazwa gracza
			Text nickLabel = resultContainer.transform.Find("Nick or company name").gameObject.GetComponent<Text>();
			nickLabel.text = company.company_name;
			
			//kraj
			resultContainer.transform.Find("Country").gameObject.SetActive(false);
			Text members = resultContainer.transform.Find("Members").gameObject.GetComponent<Text>();
			members.enabled = true;
			members.text = company.non_cheater_members_count.ToString();
			
			// money or fans
			Text amountLabel = resultContainer.transform.Find("Money or fans").gameObject.GetComponent<Text>();
			amountLabel.text = DisplayedAmount.GetDisplayedAmount(company.fans_sum);
			
			if (isPlayer)
				Singleton<AppearanceOfText>.Instance.Color(new List<Text> { placeLabel, nickLabel, members, amountLabel });
		}
	}
	
	bool ShouldHidePlayersResultContainer()
	{
		// The && means the player's own row is hidden only on the Company tab, and companyRanking
		// is read only in that case.
		return (firstOrSelectedTab == RankingType.Company && (!Singleton<Company>.Instance.PlayerIsInCompany() || AreAllPlayersInPlayersCompanyMarkedAsCheater()));
	}
	
	bool AreAllPlayersInPlayersCompanyMarkedAsCheater()
	{
		// True when the reply's current_company carries no company_name.
		return (companyRanking.current_company.company_name == null);
	}
	
	void HidePlayersResultContainer(GameObject panel, GameObject result)
	{
		result.gameObject.SetActive(false);
		GameObject scrollRect = panel.transform.Find("Results container/Scroll rect").gameObject;
		// The scroll rect's bottom offset moves down 40 units into the space left by the hidden
		// row, and the mask's offset is reset to zero.
		float offset = 40f;
		scrollRect.GetComponent<RectTransform>().offsetMin -= new UnityEngine.Vector2(0f, offset);
		scrollRect.transform.Find("Mask").GetComponent<RectTransform>().offsetMin = new UnityEngine.Vector2(0f, 0f);
	}
	
	void SetPlayersPositionInScrollRect()
	{
		int personShowedAboveEntrant = 8;
		int rankingListLength = firstOrSelectedTab != RankingType.Company ? playerRanking.ladder.Count : companyRanking.ladder.Count;
		int middleOfTable = rankingListLength / 2;
		int playersPlace = firstOrSelectedTab != RankingType.Company ? playerRanking.current_player.rank : companyRanking.current_company.rank;
		// For a ladder of 100 and rank 10: middleOfTable is 50, so the distance is 40/50 = 0.8.
		float distanceFromTheMiddle = Math.Abs(middleOfTable - playersPlace) / (float)middleOfTable;
		if (playersPlace > rankingListLength) return;
		// Continuing that example: 8/2 is integer 4, times 0.8 gives 3.2. Rank 10 is above the
		// middle, so 10 - 3.2 = 6.8, and the position is 1 - 6.8/100 = 0.932. Rank 90 gives 1 -
		// 93.2/100 = 0.068, and rank 50 gives 0.5.
		scrollRectPosition = 1f - (playersPlace - (playersPlace < middleOfTable ? 1 : -1) * (personShowedAboveEntrant / 2 * distanceFromTheMiddle)) / rankingListLength;
	}

	public int TaSamaIloscPunktow(long punkty, List<long> wyniki)
	{
		// Counts the entries equal to punkty, minus one for the entry itself. If punkty is absent
		// from wyniki, the result is -1.
		return wyniki.FindAll(w => w == punkty).Count - 1;
	}
}
