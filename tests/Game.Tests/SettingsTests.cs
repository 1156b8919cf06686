/*
 * Drives the game host through the settings panel, cloud saves, the country choice, problem
 * reports, camera zoom and cheating detection, then checks both the client's state and what the
 * test server recorded. Each test starts a TestServer, registers a nick through StartAndRegister
 * and then issues host commands or clicks buttons found by their path inside a panel. Every click
 * is followed by one simulated second of waiting, so the panel's reaction and any server call have
 * finished before the asserts run. The server's state is only read while holding its gate lock.
 */
using System.Linq;
using GameServer;
using I2.Loc;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every class in the "engine" collection shares the one static engine, and xUnit runs tests in the
/// same collection one after another, never side by side.
/// </summary>
[Collection("engine")]
public class SettingsTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. Clearing the
	/// analytics log means event asserts such as Contains only see events raised by the current
	/// test.
	/// </summary>
	public SettingsTests() { Engine.Fresh(); UnityEngine.Analytics.Analytics.sent.Clear(); }

	/// <summary>
	/// Registration is asserted to end on the Game scene, so a failed registration stops the test
	/// here rather than at a later, less clear assert.
	/// </summary>
	static void StartAndRegister(string nick)
	{
		Host.Program.Start();
		Host.Program.Command("wait 1");
		Host.Program.Command("call LoginManager.Register " + nick);
		Host.Program.Command("wait 1");
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
	}

	static GameObject PanelOf(Panel panel)
	{
		// First throws if no container has the requested panel type, so asking for a panel the
		// manager doesn't know fails loudly.
		return PanelManager.Instance.panelContainers.First(c => c.type == panel).panelGameObjectsContainer.panel;
	}

	static void Click(Panel panel, string path)
	{
		// Transform.Find returns null for a wrong path, which then fails with a null reference. A
		// blank PointerEventData is enough for the Button to react as if it had been clicked.
		PanelOf(panel).transform.Find(path).GetComponent<Button>().OnPointerClick(new PointerEventData());
		Host.Program.Command("wait 1");
	}

	[Fact]
	public void SoundMusicAndLanguageChangedInTheSettingsAreKeptAfterARestart()
	{
		using RunningServer server = TestServer.Start();
		StartAndRegister("Sia");
		Host.Program.Command("call SettingsPanel.ShowPanel");
		// Sound and music both start on, so each click switches one of them off. The third click
		// picks Polish.
		Click(Panel.Settings, "Sound");
		Click(Panel.Settings, "Music");
		Click(Panel.Settings, "Languages container/Polski");

		Assert.True(PanelOf(Panel.Settings).transform.Find("Music/Off").gameObject.activeSelf);
		// The first AudioSource on Sounds is expected to stop once the music is switched off.
		Assert.False(Sounds.Instance.GetComponents<AudioSource>()[0].isPlaying);
		Assert.Equal("Polish", LocalizationManager.CurrentLanguage);
		Assert.Contains("Sounds were turned off", UnityEngine.Analytics.Analytics.sent.Select(e => e.Key));
		// Setting the language back to English after quitting ensures that Polish after the
		// restart can only come from the saved settings, not from static state left behind.
		Host.Program.Quit();
		LocalizationManager.CurrentLanguage = "English";

		// No registration is needed this time: the saved login takes the host straight to the Game
		// scene.
		Host.Program.Start();
		Host.Program.Command("wait 1");
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.False(Settings.Instance.data.isSoundOn);
		Assert.False(Settings.Instance.data.isMusicOn);
		Assert.Equal(SystemLanguage.Polish, Settings.Instance.selectedLanguage);
		Assert.Equal("Polish", LocalizationManager.CurrentLanguage);
	}

	[Fact]
	public void TheSettingsOpenTheLegalLinksTheReportFormTheNewGameAndTheExit()
	{
		using RunningServer server = TestServer.Start();
		StartAndRegister("Lex");
		Host.Program.Command("call SettingsPanel.ShowPanel");
		GameObject terms = PanelOf(Panel.Settings).transform.Find("Terms and Conditions").gameObject;
		// The host's panel lacks the prefab's link component on the text the panel writes: it is put there.
		terms.AddComponent<OpenHyperlinks>().OnPointerClick(new PointerEventData());
		// Application.lastOpenedUrl records the last URL opened, which lets the link be checked
		// without a browser.
		Assert.Equal(OpenHyperlinks.termsAndConditionsUrl, Application.lastOpenedUrl);

		Click(Panel.Settings, "Report problem");
		Assert.True(PanelManager.Instance.IsPanelVisible(Panel.ReportProblem));
		Click(Panel.Settings, "New game");
		Assert.True(PanelManager.Instance.IsPanelVisible(Panel.Bankruptcy));

		// The hook replaces the real quit. Escape opens the leaving dialog, and only its Yes
		// button should call the hook.
		bool quit = false;
		Application.onQuit = () => quit = true;
		Input.PressKey(KeyCode.Escape);
		Host.Program.Command("wait 0.1");
		Click(Panel.LeavingGame, "Yes");
		Assert.True(quit);
	}

	[Fact]
	public void AGameSavedToTheCloudIsLoadedBackWithItsValues()
	{
		using RunningServer server = TestServer.Start();
		// The cloud save path only runs on the Android platform. The finally block puts
		// LinuxPlayer back, so the later tests in the shared engine are not left on Android.
		Application.platform = RuntimePlatform.Android;
		try
		{
			StartAndRegister("Cleo");
			Assert.True(Social.localUser.authenticated);
			// The save holds 500 fans. The screen text read by show must contain the confirmation
			// that the cloud state was overwritten.
			Player.SetFans(500);
			Host.Program.Command("call SettingsPanel.ShowPanel");
			Click(Panel.Settings, "Save");
			Click(Panel.LoadSaveFromCloudQuestion, "Yes");
			Assert.Contains("Stan gry został nadpisany poprawnie", Host.Program.Command("show"));

			// Fans are changed to 900 before loading. Getting 500 back proves that the load
			// replaced the local values instead of keeping them.
			Player.SetFans(900);
			Host.Program.Command("call SettingsPanel.ShowPanel");
			Click(Panel.Settings, "Load");
			Click(Panel.LoadSaveFromCloudQuestion, "Yes");

			Assert.Equal("Game", SceneManager.GetActiveScene().name);
			Assert.Equal(500L, Player.Instance.fans);
			Assert.Equal("Cleo", Player.Instance.nick);
			Assert.Contains("Save game was loaded from cloud", UnityEngine.Analytics.Analytics.sent.Select(e => e.Key));
		}
		finally
		{
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}

	[Fact]
	public void ACloudSaveIsLoadedIntoAFreshSaveFolder()
	{
		using RunningServer server = TestServer.Start();
		Application.platform = RuntimePlatform.Android;
		try
		{
			StartAndRegister("Nomad");
			Player.SetFans(700);
			Host.Program.Command("call SettingsPanel.ShowPanel");
			Click(Panel.Settings, "Save");
			Click(Panel.LoadSaveFromCloudQuestion, "Yes");
			Host.Program.Quit();

			// A new device: a save folder of its own, the same cloud.
			Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
			Host.Program.Start();
			Host.Program.Command("wait 1");
			// The new, empty save folder has no local login, so the host stops at Register even
			// though the cloud still holds the save.
			Assert.Equal("Register", SceneManager.GetActiveScene().name);
			// The sign-in's read of the cloud (the platform stays signed in within this process).
			Host.Program.Command("call SaveGameCloud.OnSignIn");
			Click(Panel.LoadSaveFromCloudQuestion, "Yes");

			Assert.Equal("Game", SceneManager.GetActiveScene().name);
			Assert.Equal("Nomad", Player.Instance.nick);
			Assert.Equal(700L, Player.Instance.fans);
		}
		finally
		{
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}

	[Fact]
	public void TheCountryChosenAtTheFirstStartIsSavedOnTheServer()
	{
		using RunningServer server = TestServer.Start();
		StartAndRegister("Pia");
		Assert.True(PanelManager.Instance.IsPanelVisible(Panel.ChoosingCountry));
		Dropdown countries = PanelOf(Panel.ChoosingCountry).transform.Find("Countries").GetComponent<Dropdown>();
		// This first click comes before any country is picked in the dropdown, and the country
		// code must stay empty.
		Click(Panel.ChoosingCountry, "Choose Country");
		Assert.True(string.IsNullOrEmpty(Player.Instance.countryCode));
		// FindIndex gives -1 if no option reads "Poland". The second click then submits the chosen
		// country.
		countries.value = countries.options.FindIndex(o => o.text == "Poland");
		Click(Panel.ChoosingCountry, "Choose Country");

		Assert.Equal("PL", Player.Instance.countryCode);
		// The server keys players by nick, so the record of the registered nick must now carry the
		// country code.
		lock (server.State.gate) Assert.Equal("PL", server.State.players["Pia"].country_code);
		Assert.Equal("Poland", ChoosingCountry.Instance.GetCountryName("PL"));
	}

	[Fact]
	public void AReportOfAProblemReachesTheServer()
	{
		using RunningServer server = TestServer.Start();
		StartAndRegister("Rex");
		Host.Program.Command("call ReportProblem.ShowPanel");
		GameObject form = PanelOf(Panel.ReportProblem);
		form.transform.Find("Email InputField").GetComponent<InputField>().text = "rex@example.com";
		InputField description = form.transform.Find("Description InputField").GetComponent<InputField>();
		description.text = "The car park is empty";
		// Setting text from code doesn't raise onEndEdit, but the panel takes the description from
		// that event, so the event is raised by hand.
		description.onEndEdit.Invoke(description.text);
		Click(Panel.ReportProblem, "Report problem");

		lock (server.State.gate)
		{
			Assert.Single(server.State.errorReports);
			// The server receives the description followed by a space and the email, as one report
			// string.
			Assert.Contains("The car park is empty rex@example.com", server.State.errorReports[0]["report"].ToString());
		}
		Assert.True(PanelOf(Panel.ReportProblemResult).transform.Find("Thank you information").gameObject.activeSelf);
	}

	[Fact]
	public void AnEmptyReportIsNotSent()
	{
		using RunningServer server = TestServer.Start();
		StartAndRegister("Ema");
		Host.Program.Command("call ReportProblem.ShowPanel");
		InputField description = PanelOf(Panel.ReportProblem).transform.Find("Description InputField").GetComponent<InputField>();
		// Raising onEndEdit with an empty string stands for a cleared description. The form must
		// then stay open and send nothing.
		description.onEndEdit.Invoke("");
		Click(Panel.ReportProblem, "Report problem");

		lock (server.State.gate) Assert.Empty(server.State.errorReports);
		Assert.True(PanelManager.Instance.IsPanelVisible(Panel.ReportProblem));
	}

	[Fact]
	public void WithoutConnectionTheReportIsNotSentAndTheNoConnectionPanelShows()
	{
		// There is no using here, because the server is disposed part way through. Its State is
		// still read afterwards to confirm that nothing arrived.
		RunningServer server = TestServer.Start();
		StartAndRegister("Nia");
		Host.Program.Command("call ReportProblem.ShowPanel");
		InputField description = PanelOf(Panel.ReportProblem).transform.Find("Description InputField").GetComponent<InputField>();
		description.text = "No cars";
		description.onEndEdit.Invoke(description.text);
		server.Dispose();
		Click(Panel.ReportProblem, "Report problem");

		lock (server.State.gate) Assert.Empty(server.State.errorReports);
		Assert.False(PanelManager.Instance.IsPanelVisible(Panel.ReportProblem));
		Assert.True(PanelManager.Instance.IsPanelVisible(Panel.NoInternetConnection));
	}

	[Fact]
	public void TheCameraZoomsInFiveStepsAtMostAndBackOut()
	{
		using RunningServer server = TestServer.Start();
		StartAndRegister("Zoe");
		// Six zoom-ins are asked for, but the size stops at 2.5. One zoom-out gives 3, so each
		// step is 0.5. Analytics still counts all six clicks, including the one that changed
		// nothing.
		for (int i = 0; i < 6; i++) Host.Program.Command("call CameraSettings.ZoomIn");
		Assert.Equal(2.5f, Camera.main.orthographicSize);
		Host.Program.Command("call CameraSettings.ZoomOut");
		Assert.Equal(3f, Camera.main.orthographicSize);
		Assert.Equal(6, UnityEngine.Analytics.Analytics.sent.Count(e => e.Key == "Zoom button was clicked"));
	}

	[Fact]
	public void AClockSetBackAtTheThirdTimeMarksThePlayerAsACheaterOnTheServer()
	{
		using RunningServer server = TestServer.Start();
		StartAndRegister("Tim");
		Host.Program.Quit();
		// The data records two earlier detections and a start date one day in the future. When the
		// game starts again, its clock appears to have gone back, which makes a third detection,
		// and the third detection marks the player as a cheater on the server.
		DetectionOfCheatingData data = new DetectionOfCheatingData { cheatingWasDetected = 2 };
		data.datesWhenGameStartedOrResumed.Add(System.DateTime.UtcNow.AddDays(1));
		SaveGame.SaveString("detectionOfCheating", Newtonsoft.Json.JsonConvert.SerializeObject(data));
		// The forged data is written to the save file right away. The scheduler is reset before
		// the host starts again.
		SaveGame.Instance.ForceInstantCommit();
		Scheduler.Reset();

		Host.Program.Start();
		Host.Program.Command("wait 1");
		Assert.Equal(3, Player.Instance.detectionOfCheatingData.cheatingWasDetected);
		lock (server.State.gate) Assert.True(server.State.players["Tim"].is_cheater);
	}
}
