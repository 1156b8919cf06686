/*
 * Fills the company's Tasks tab from the server: ShowTab asks ApiManager for today's mini-game
 * results and, once they arrive, fills the panel with the wait left, the ranked scores and the
 * Play and Yesterday buttons. The wait comes from data, the player's saved company task data taken
 * in Start, so the tab and the mini-game must not open before Start has run. SaveScore sends a
 * result and reopens the tab, which reloads the scores. A lost connection or a server error goes
 * to their own panels.
 */
using System;
using I2.Loc;
using Newtonsoft.Json.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CompanyTasks : Singleton<CompanyTasks>
{
	[HideInInspector]
	public CompanyTasksData data;

	private void Start()
	{
		data = Singleton<Player>.Instance.companyTasksData;
	}

	/// <summary>
	/// The tab: today's mini-game results of the company's members, when the player may play next, the
	/// mini-game and yesterday's results.
	/// </summary>
	public void ShowTab()
	{
		Singleton<Company>.Instance.selectedTab = CompanyTabs.Tasks;
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Minigame);
		Singleton<PanelManager>.Instance.ShowEmptyTab(Panel.CompanyTasks);
		Singleton<ApiManager>.Instance.GetMiniGameResults(false, (JObject response) =>
		{
			MiniGameResults results = response.ToObject<MiniGameResults>();
			Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Spółka", Background.LargeWithTabs, Panel.CompanyTasks, false, null, delegate(GameObject panel)
			{
				// Positive while the wait is on: a start time 90 seconds ahead gives 90, so Play
				// is disabled and the time left is shown; zero or less means the task is
				// available.
				float secondsLeft = (float)(data.timeWhenPlayerCanTakePart - Player.DateTimeUtcNow()).TotalSeconds;
				panel.transform.Find("Information").GetComponent<TextMeshProUGUI>().text = secondsLeft > 0f
					? LocalizationManager.GetTextTranslation("Kolejne zadanie spółki za") + " " + DisplayedLeftTime.WithoutSquareBracketsAndWithoutZeros(secondsLeft)
					: LocalizationManager.GetTextTranslation("Zadanie spółki jest dostępne.");
				Transform rows = panel.transform.Find("Results");
				// Each score fills the row with its own index, so Results needs at least as many
				// child rows as the server sends scores.
				for (int i = 0; i < results.scores.Count; i++)
				{
					rows.GetChild(i).GetComponent<TextMeshProUGUI>().text = (i + 1) + ". " + results.scores[i].nick + " " + results.scores[i].score;
				}
				Button play = panel.transform.Find("Play").GetComponent<Button>();
				play.interactable = secondsLeft <= 0f;
				play.onClick.AddListener(ShowMinigame);
				panel.transform.Find("Yesterday").GetComponent<Button>().onClick.AddListener(ShowYesterdaysTasks);
				Singleton<Company>.Instance.tabIsLoadingInformation = false;
			}, null, null, null, null, false, false);
		}, () => Singleton<NoInternetConnection>.Instance.OnNoInternetConnection(), () => Singleton<ProblemWithServer>.Instance.TryToShowPanel());
	}

	/// <summary>
	/// The mini-game (Minigra on its panel), once the wait after the player's last one is over.
	/// </summary>
	public void ShowMinigame()
	{
		// Checked again here because ShowMinigame is public and can be called without the Play
		// button.
		if (Player.DateTimeUtcNow() < data.timeWhenPlayerCanTakePart)
		{
			return;
		}
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Spółka", Background.Large, Panel.Minigame, false, null, delegate(GameObject panel)
		{
			panel.GetComponent<Minigra>();
		});
	}

	public void ShowYesterdaysTasks()
	{
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Spółka", Background.Large, Panel.YesterdaysTasks, false, null, delegate(GameObject panel)
		{
			panel.GetComponent<WczorajszeZadania>().OtworzWczorajszeZadania();
		});
	}

	/// <summary>
	/// The mini-game's score to the server, which gives the company its point; the tab then shows it.
	/// </summary>
	internal void SaveScore(int score)
	{
		// ShowTab is the success callback, so the tab is rebuilt with the updated results.
		Singleton<ApiManager>.Instance.SetMiniGameResults(score, ShowTab, () => Singleton<NoInternetConnection>.Instance.OnNoInternetConnection(), () => Singleton<ProblemWithServer>.Instance.TryToShowPanel());
	}
}
