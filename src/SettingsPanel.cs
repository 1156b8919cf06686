/*
 * Builds and runs the options panel. It asks the panel manager to show the settings panel, and
 * passes InformationInPanel as the callback that fills in the nickname, legal links, sound and
 * music toggles, language flags and button handlers. Cloud load and save go through a yes/no
 * question panel, then a connection check, then SaveGameCloud. Results come back through the
 * public OnLoadError, OnSaveError and OnSaveSucces callbacks, which share one information panel.
 * The button fields exist only after the panel content has been built, and a failed connection
 * check disables them while the settings panel is visible.
 */
using I2.Loc;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class SettingsPanel : Singleton<SettingsPanel>
{
	/// <summary>
	/// Assigned in InformationInPanel each time the panel content is built.
	/// TryToDisableReportProblemLoadAndSaveButtons reads them only while the settings panel is
	/// visible.
	/// </summary>
	private Button reportProblemButton, loadButton, saveButton;
	private GameObject menu;
	/// <summary>
	/// Holds the text of the latest information panel and is overwritten each time
	/// ShowInformationPanel builds one.
	/// </summary>
	private TextMeshProUGUI informationText;

	private void OnPanelNoInternet(GameObject panel)
	{
		InformationInPanel(panel);
	}

	public void OnSaveError()
	{
		ShowInformationPanel("Nie udało się nadpisać stanu gry", true);
	}

	public void ShowPanel()
	{
		ShowPanel(true);
	}

	public void ShowPanel(bool animate)
	{
		// The last callback closes the settings panel and shows it again with animate false. After
		// the show request, a connection check runs, and an offline result disables the cloud and
		// report buttons.
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, "Opcje", Background.Large, Panel.Settings, animate, Direction.Right, OnPanelNoInternet, (_panel) => {
			Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Settings);
			ShowPanel(false);
		});

		//disable report problem, load and save buttons when chack connection failed
		InternetConnectionChecker.CheckConnection(OnPanelCheckConnectionResult);
	}

	private static void ExitGame()
	{
		Application.Quit();
	}

	/// <summary>
	/// The visibility check means a connection result that arrives after the settings panel has
	/// closed changes nothing.
	/// </summary>
	public void TryToDisableReportProblemLoadAndSaveButtons()
	{
		if (Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Settings))
		{
			reportProblemButton.interactable = false;
			loadButton.interactable = false;
			saveButton.interactable = false;
		}
	}

	private void OnPanelCheckConnectionResult(bool isOnline)
	{
		if (!isOnline)
		{
			TryToDisableReportProblemLoadAndSaveButtons();
			Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();
		}
	}

	/// <summary>
	/// When load is true, this uses the load wording and calls SaveGameCloud.Load; when false, it
	/// uses the save wording and calls SaveGameCloud.Save. The listeners are attached inside the
	/// manager's setup callback, so they bind to that question panel instance.
	/// </summary>
	private void AreYouSureQuestion(bool load)
	{
		Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.VerySmall, Panel.LoadSaveFromCloudQuestion, false, null, (areYousureQuestionPanel) => {

			TextMeshProUGUI questionText = areYousureQuestionPanel.transform.Find("Question").GetComponent<TextMeshProUGUI>();
			questionText.text = LocalizationManager.GetTextTranslation("Czy na pewno chcesz " + (load ? "wczytać" : "zapisać") + " dane z chmury?");

			areYousureQuestionPanel.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(() => {

				// The question closes first. Then a progress panel with no close button stays up
				// until a result callback replaces it or OnNoInternetConnection closes it.
				Singleton<PanelManager>.Instance.TryToClosePanel(Panel.LoadSaveFromCloudQuestion);

				ShowInformationPanel("Trwa " + (load ? "wczytywanie" : "zapisywanie") + "...", false);

				// Connectivity is checked again when the user confirms, since the buttons were
				// enabled from an earlier online state.
				InternetConnectionChecker.CheckConnection((isOnline) => {
					if (!isOnline)
					{
						OnNoInternetConnection();
					}
					else
					{
						if (load)
						{
							Singleton<SaveGameCloud>.Instance.Load();
						}
						else
						{
							SaveGameCloud.Save();
						}
					}
				});
			});

			areYousureQuestionPanel.transform.Find("No").GetComponent<Button>().onClick.AddListener(() => {
				Singleton<PanelManager>.Instance.TryToClosePanel(Panel.LoadSaveFromCloudQuestion);
			});

		});
	}

	/// <summary>
	/// Unlike OnSaveError and OnSaveSucces, which always show their message, this shows the failure
	/// only while the settings panel is visible.
	/// </summary>
	public void OnLoadError()
	{
		if (Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Settings))
		{
			ShowInformationPanel("Nie udało się wczytać stanu gry", true);
		}
	}

	public void OnSaveSucces()
	{
		ShowInformationPanel("Stan gry został nadpisany poprawnie", true);
	}

	/// <summary>
	/// Closes the progress panel left by AreYouSureQuestion, because it has no close button and
	/// would otherwise stay open.
	/// </summary>
	private void OnNoInternetConnection()
	{
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.SaveGameCloudInformation);

		Singleton<NoInternetConnection>.Instance.OnNoInternetConnection();

		TryToDisableReportProblemLoadAndSaveButtons();
	}

	private void ShowInformationPanel(string text, bool showCloseButton)
	{
		// Any earlier information panel is closed first, so only one exists at a time. For
		// example, the progress panel is replaced by the result message.
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.SaveGameCloudInformation);

		Singleton<PanelManager>.Instance.ShowPanel(gameObject, string.Empty, Background.SmallRectangular, Panel.SaveGameCloudInformation, false, null, (informationPanel) => {
			informationText = informationPanel.transform.Find("Information").GetComponent<TextMeshProUGUI>();
			informationText.text = LocalizationManager.GetTextTranslation(text);
			// Progress messages pass false so the user cannot dismiss them, while result messages
			// pass true.
			Singleton<PanelManager>.Instance.GetCloseButton(Panel.SaveGameCloudInformation).gameObject.SetActive(showCloseButton);
		});
	}

	private void InformationInPanel(GameObject panel)
	{
		panel.transform.Find("Exit").GetComponent<Button>().onClick.AddListener(ExitGame);
		panel.transform.Find("Your nickname").GetComponent<TextMeshProUGUI>().text = LocalizationManager.GetTextTranslation("Twój nick:") + " " + Singleton<Player>.Instance.nick;
		panel.transform.Find("Terms and Conditions").GetComponent<TextMeshProUGUI>().text = OpenHyperlinks.GetLink(OpenHyperlinks.termsAndConditionsUrl, "Terms and Conditions");
		panel.transform.Find("Privacy Policy").GetComponent<TextMeshProUGUI>().text = OpenHyperlinks.GetLink(OpenHyperlinks.privacyPolicyUrl, "Privacy Policy");

		Button soundButton = panel.transform.Find("Sound").GetComponent<Button>();
		soundButton.onClick.AddListener(() => {
			Singleton<Settings>.Instance.ToggleSound();
			Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Settings);
		});
		// The Off marker is set only when the content is built, which is why each toggle is
		// followed by a refresh of the settings panel.
		soundButton.transform.Find("Off").gameObject.SetActive(!Singleton<Settings>.Instance.data.isSoundOn);

		Button musicButton = panel.transform.Find("Music").GetComponent<Button>();
		musicButton.onClick.AddListener(() => {
			Singleton<Settings>.Instance.ToggleMusic();
			Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Settings);
		});
		musicButton.transform.Find("Off").gameObject.SetActive(!Singleton<Settings>.Instance.data.isMusicOn);

		SetLanguages(panel);

		panel.transform.Find("New game").GetComponent<Button>().onClick.AddListener(ShowBankruptcyPanel);

		reportProblemButton = panel.transform.Find("Report problem").GetComponent<Button>();

		reportProblemButton.onClick.AddListener(() => {
			Singleton<ReportProblem>.Instance.ShowPanel();
		});

		loadButton = panel.transform.Find("Load").GetComponent<Button>();
		saveButton = panel.transform.Find("Save").GetComponent<Button>();

		// Load needs all of these: Android, an authenticated social user, an online state, an API
		// token and an available cloud save. Save needs the same conditions except the available
		// save.
		loadButton.interactable = (Application.platform == RuntimePlatform.Android && Social.localUser.authenticated && Singleton<NoInternetConnection>.Instance.isOnline && Singleton<SaveGameCloud>.Instance.saveGameIsAvailable && Singleton<ApiManager>.Instance.HasToken());
		saveButton.interactable = (Application.platform == RuntimePlatform.Android && Social.localUser.authenticated && Singleton<NoInternetConnection>.Instance.isOnline && Singleton<ApiManager>.Instance.HasToken());
		
		loadButton.onClick.AddListener(() => {
			AreYouSureQuestion(true);
		});
		saveButton.onClick.AddListener(() => {
			AreYouSureQuestion(false);
		});
	}

	private static void ShowBankruptcyPanel()
	{
		Singleton<BankruptcyPanel>.Instance.Show();
	}

	/// <summary>
	/// Child i of the languages container shows the i-th language, in the order the languages
	/// dictionary is enumerated. The container therefore needs at least as many children as there
	/// are languages, or GetChild throws.
	/// </summary>
	private void SetLanguages(GameObject panel)
	{
		GameObject flags = panel.transform.Find("Languages container").gameObject;
		int flagIndex = 0;

		foreach (KeyValuePair<SystemLanguage, Language> lang in Singleton<Settings>.Instance.languages)
		{
			bool isSelectedLanguage = Singleton<Settings>.Instance.selectedLanguage == lang.Key;

			GameObject flag = flags.transform.GetChild(flagIndex++).gameObject;
			flag.transform.Find("Background").GetComponent<Image>().enabled = isSelectedLanguage;
			flag.transform.Find("Name").GetComponent<TextMeshProUGUI>().text = lang.Value.name;
			flag.transform.Find("Flag").GetComponent<Image>().sprite = Singleton<Flags>.Instance.GetCountryFlag(lang.Value.countryCode);

			if (!isSelectedLanguage)
			{ //do no reload currently selected language
				flag.GetComponent<Button>().onClick.AddListener(() => {
					// Stores the chosen language, then refreshes the panel so the background
					// highlight moves to the new flag.
					Singleton<Settings>.Instance.SetSelectedLanguage(lang.Key);
					Singleton<PanelManager>.Instance.TryToRefreshPanel(Panel.Settings);
				});
			}
		}
	}
}
