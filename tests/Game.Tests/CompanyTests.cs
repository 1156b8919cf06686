/*
 * Drives the running game through its company panels against an in-process test server, then
 * checks both the client's singletons and the server's records. Helpers press real UI buttons and
 * type into fields found by transform path. Each press or console call is followed by half a
 * second of game time, so server replies and panel changes land before the asserts. AddCompany and
 * AddPlayer write records straight into server state under server.State.gate, which lets tests set
 * up presidents, members, prestige and passwords without the client. Several tests quit and
 * restart the game to show what the save keeps and what the client learns from the server when it
 * starts.
 */
using System;
using System.Linq;
using GameServer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The company: create, find and join, members and ranks, options, upgrades, tasks (the mini-game), leave, kick, dissolve, chat, fans battle.</summary>
[Collection("engine")]
public class CompanyTests
{
	/// <summary>
	/// Each test starts from a fresh engine, so singletons and panels from an earlier test never
	/// carry over; tests in the "engine" collection run one after another, not in parallel.
	/// </summary>
	public CompanyTests() { Engine.Fresh(); }

	static void Wait(float seconds) { TournamentsTests.Wait(seconds); }

	static GameObject PanelObject(Panel panel) { return TournamentsTests.PanelObject(panel); }

	static bool Visible(Panel panel) { return Singleton<PanelManager>.Instance.IsPanelVisible(panel); }

	/// <summary>
	/// Invokes a static method by name through the game's console, then gives it half a second of
	/// game time so that the panel change, or any server reply it causes, is in place before the
	/// caller asserts.
	/// </summary>
	static void Call(string method)
	{
		Host.Program.Command("call " + method);
		Wait(0.5f);
	}

	static void Press(Panel panel, string path) { Press(PanelObject(panel).transform.Find(path)); }

	static void Press(Transform button)
	{
		// Calling the Button's pointer handler with a null event runs its onClick listeners as a
		// tap would; the wait after it lets any request started by the click finish.
		button.GetComponent<Button>().OnPointerClick(null);
		Wait(0.5f);
	}

	/// <summary>
	/// Only sets the field's text and presses nothing; the caller's next Press submits it.
	/// </summary>
	static void Type(Panel panel, string path, string text) { PanelObject(panel).transform.Find(path).GetComponent<InputField>().text = text; }

	static void AddPlayer(RunningServer server, string nick, string company = "", string rank = "", int prestige = 0, long fans = 0, string country = "")
	{
		// Overwrites any player of that nick, under the server's lock; an empty company name means
		// the player belongs to no company.
		lock (server.State.gate)
			server.State.players[nick] = new PlayerRecord { nick = nick, company_name = company, rank = rank, prestige = prestige, fans = fans, country_code = country };
	}

	static void AddCompany(RunningServer server, string name, string president, int prestige = 0, string passwordHash = "")
	{
		lock (server.State.gate)
			server.State.companies[name] = new CompanyRecord { company_name = name, prestige = prestige, password_hash = passwordHash };
		// The president is an ordinary player record with rank "Prezes" pointing at the company,
		// so the president counts among its members.
		AddPlayer(server, president, name, "Prezes");
	}

	/// <summary>
	/// Returns the live server record, not a copy, so assigning to its fields, as the kick test
	/// does, changes server state.
	/// </summary>
	static PlayerRecord OnServer(RunningServer server, string nick) { lock (server.State.gate) return server.State.players[nick]; }

	/// <summary>The company list's row of the company.</summary>
	static Transform Row(string company)
	{
		// Unlocked companies show their name under "Name" and password-protected ones under "Name
		// with padlock", so both are checked; First throws if no row matches.
		return PanelObject(Panel.ListOfCompanies).transform.Find("Scroll rect/Mask/Content").Cast<Transform>()
			.First(row => row.Find("Name").GetComponent<Text>().text == company || row.Find("Name with padlock").GetComponent<Text>().text == company);
	}

	static void Establish(string company)
	{
		// For a player without a company this opens the list of companies, which the next press
		// uses.
		Call("Company.ShowPanel");
		Press(Panel.ListOfCompanies, "Establish a company");
		Type(Panel.CompanyRegistration, "InputField", company);
		Press(Panel.CompanyRegistration, "Create");
	}

	static void Join(string company)
	{
		Call("Company.ShowPanel");
		// Pressing the row's Join opens the joining panel, where the second press confirms; for a
		// locked company the password panel comes up next, and the caller fills it in.
		Press(Row(company).Find("Join"));
		Press(Panel.JoiningCompany, "Join");
	}

	[Fact]
	public void EstablishingACompanyTakesTwentyCrystalsAndShowsIt()
	{
		using RunningServer server = TestServer.Start();
		TournamentsTests.StartAs("Carl");
		// Crystals are read after start so the check covers only the cost of establishing, e.g.
		// 100 before leaves 80 after.
		long crystals = Singleton<Player>.Instance.crystals;
		Establish("Garage");
		Assert.Equal("Garage", Singleton<Player>.Instance.company);
		Assert.Equal(crystals - 20, Singleton<Player>.Instance.crystals);
		Assert.Equal("Prezes", OnServer(server, "Carl").rank);
		Assert.True(Visible(Panel.Congratulations));
	}

	[Fact]
	public void ABadNameOrTooFewCrystalsAreRefused()
	{
		using RunningServer server = TestServer.Start();
		TournamentsTests.StartAs("Carl");
		Establish("Ga!rage");
		// The name with "!" is refused, and the reason is shown in the registration panel's label.
		Assert.Equal("Nazwa spółki może zawierać tylko litery i cyfry.", PanelObject(Panel.CompanyRegistration).transform.Find("Enter the company name").GetComponent<TextMeshProUGUI>().text);
		Singleton<PanelManager>.Instance.TryToClosePanel(Panel.CompanyRegistration);
		// Subtracting (crystals − 19) leaves exactly 19, one short of the 20 that establishing
		// costs.
		Player.SubtractCrystals(Singleton<Player>.Instance.crystals - 19);
		Establish("Garage");
		Assert.True(string.IsNullOrEmpty(Singleton<Player>.Instance.company));
		Assert.Equal(19, Singleton<Player>.Instance.crystals);
		// Neither attempt created a company on the server.
		lock (server.State.gate) Assert.Empty(server.State.companies);
	}

	[Fact]
	public void TheListFindsACompanyAndJoiningMakesAnOrdinaryMember()
	{
		using RunningServer server = TestServer.Start();
		AddCompany(server, "Garage", "Olga");
		TournamentsTests.StartAs("Carl");
		Join("Garage");
		Assert.Equal("Garage", Singleton<Player>.Instance.company);
		Assert.Equal("Zwykla", OnServer(server, "Carl").rank);
		Assert.Equal("Zwykla", Singleton<Company>.Instance.player.rank);
		string screen = Host.Program.Command("show");
		Assert.Contains("Olga", screen);
		Assert.Contains("Carl", screen);
	}

	[Fact]
	public void AFullCompanyAndOneNeedingMorePrestigeRefuseTheJoin()
	{
		using RunningServer server = TestServer.Start();
		AddCompany(server, "Full", "Olga");
		// The president plus nine members makes ten, and the list then treats the company as full.
		for (int i = 1; i < 10; i++) AddPlayer(server, "Member" + i, "Full", "Zwykla");
		AddCompany(server, "Elite", "Piotr", prestige: 5);
		TournamentsTests.StartAs("Carl");
		Call("Company.ShowPanel");
		Press(Row("Full").Find("Join"));
		// A refused join marks the requirement that failed in red on the row instead of opening
		// the joining panel.
		Assert.Equal(Color.red, Row("Full").Find("Members").GetComponent<Text>().color);
		Press(Row("Elite").Find("Join"));
		Assert.Equal(Color.red, Row("Elite").Find("Requirements").GetComponent<Text>().color);
		Assert.False(Visible(Panel.JoiningCompany));
		Assert.True(string.IsNullOrEmpty(Singleton<Player>.Instance.company));
	}

	[Fact]
	public void AWrongPasswordIsRefusedAndTheRightOneJoins()
	{
		using RunningServer server = TestServer.Start();
		TournamentsTests.StartAs("Carl");
		// The stored hash comes from the client's own SHA-512 helper, the same form the options
		// test expects once a president sets a password.
		AddCompany(server, "Locked", "Olga", passwordHash: Singleton<Company>.Instance.GenerateSHA512Hash("secret"));
		Join("Locked");
		Type(Panel.PasswordPanel, "InputField", "wrong");
		Press(Panel.PasswordPanel, "Join");
		// A wrong password leaves the player outside the company and puts the error in the
		// password panel's label.
		Assert.Equal("Podano nieprawidłowe hasło.", PanelObject(Panel.PasswordPanel).transform.Find("Enter the company password").GetComponent<TextMeshProUGUI>().text);
		Assert.True(string.IsNullOrEmpty(Singleton<Player>.Instance.company));
		Type(Panel.PasswordPanel, "InputField", "secret");
		Press(Panel.PasswordPanel, "Join");
		Assert.Equal("Locked", Singleton<Player>.Instance.company);
		Assert.Equal("Locked", OnServer(server, "Carl").company_name);
	}

	[Fact]
	public void ThePresidentSeesTheMembersAndGivesARank()
	{
		using RunningServer server = TestServer.Start();
		TournamentsTests.StartAs("Carl");
		Establish("Garage");
		AddPlayer(server, "Olga", "Garage", "Zwykla");
		AddPlayer(server, "Piotr", "Garage", "Zwykla");
		Call("Company.ShowPanel");
		string screen = Host.Program.Command("show");
		Assert.Contains("Olga", screen);
		Assert.Contains("Piotr", screen);

		Call("PlayersRank.ShowPanel");
		Transform tab = PanelObject(Panel.PlayersRank).transform.Find("Select player and rank");
		// Index 1 picks the second entry of each dropdown; the server assert below shows which
		// player and which rank that is here.
		tab.Find("Player").GetComponent<Dropdown>().value = 1;
		tab.Find("Rank").GetComponent<Dropdown>().value = 1;
		Press(tab.Find("Save"));
		Assert.Equal("ZastepcaPrezesa", OnServer(server, "Piotr").rank);
	}

	[Fact]
	public void OptionsSetTheDescriptionRequiredPrestigeAndPassword()
	{
		using RunningServer server = TestServer.Start();
		TournamentsTests.StartAs("Carl");
		Establish("Garage");
		Call("Company.ShowPanel");
		// The description panel is opened from within the company panel, so the company panel is
		// shown first.
		Call("CompanyDescription.ShowPanel");
		Type(Panel.CompanyDescription, "Description", "Fast cars only");
		Press(Panel.CompanyDescription, "Save");
		Call("CompanyRequirements.ShowPanel");
		Transform panel = PanelObject(Panel.CompanyRequirements).transform;
		panel.Find("Prestige InputField").GetComponent<TMP_InputField>().text = "3";
		panel.Find("Password container/Add password container/Password InputField").GetComponent<TMP_InputField>().text = "secret";
		panel.Find("Password container/Add password container/Confirm password InputField").GetComponent<TMP_InputField>().text = "secret";
		// The toggle is switched on after both password fields are filled, so Save also sets the
		// password.
		panel.Find("Password container/Password Toggle").GetComponent<Toggle>().isOn = true;
		Press(panel.Find("Save"));
		lock (server.State.gate)
		{
			CompanyRecord company = server.State.companies["Garage"];
			Assert.Equal("Fast cars only", company.description);
			// The prestige typed as text is stored on the server as the number 3.
			Assert.Equal(3, company.prestige);
			Assert.Equal(Singleton<Company>.Instance.GenerateSHA512Hash("secret"), company.password_hash);
		}
	}

	[Fact]
	public void AnUpgradeIsBoughtWithCompanyPoints()
	{
		using RunningServer server = TestServer.Start();
		TournamentsTests.StartAs("Carl");
		Establish("Garage");
		// Five points are seeded on the server; buying one level costs one point and leaves 4.
		lock (server.State.gate) server.State.companies["Garage"].points = 5;
		Call("Company.ShowPanel");
		Call("CompanyUpgradesTab.ShowTab");
		CompanyUpgrade first = Singleton<CompanyUpgrades>.Instance.upgrades[0];
		// The upgrade rows are generated, so the path to the first row's Buy button uses that
		// row's actual name.
		Press(Panel.CompanyUpgrades, "Mask/Content/" + PanelObject(Panel.CompanyUpgrades).transform.Find("Mask/Content").GetChild(0).name + "/Buy");
		// The first purchase raises the upgrade from level 1 to 2, and the server stores that
		// level under the upgrade's title.
		Assert.Equal(2, first.level);
		lock (server.State.gate)
		{
			Assert.Equal(2, server.State.companies["Garage"].upgrades[first.title]);
			Assert.Equal(4, server.State.companies["Garage"].points);
		}
		Assert.Contains("Dostępne punkty: 4", Host.Program.Command("show"));
	}

	static void ShowTheTasksTab()
	{
		Call("Company.ShowPanel");
		// The Tasks tab is a button on the company panel's shared background, not a panel of its
		// own.
		Press(Singleton<PanelManager>.Instance.GetCompanyPanelBackground().transform.Find("Tabs/Tasks"));
	}

	/// <summary>The mini-game from the Tasks tab: its start, a tap on the odd picture of each round, its 30 seconds
	/// run out on the game clock, the score sent. Gives the score the game shows at its end.</summary>
	static int PlayTheMiniGame(int taps)
	{
		ShowTheTasksTab();
		Press(Panel.CompanyTasks, "Play");
		// The script is read off the panel so the test can see which pictures are shown and read
		// the score text.
		Minigra game = PanelObject(Panel.Minigame).GetComponent<Minigra>();
		// The odd picture is the button whose sprite comes from lista2 or lista3; First throws
		// when no such picture is shown, so a tap that comes too early fails at once.
		void TapTheOddPicture() { Press(game.przyciski.First(p => game.lista2.Contains(p.sprite) || game.lista3.Contains(p.sprite)).transform); }
		// The score is the last space-separated word of the result text, e.g. a text ending in "
		// 7" gives 7.
		int Shown() { return int.Parse(game.txt_wynik.text.Split(' ').Last()); }
		Press(game.przycisk_losowania.transform);
		for (int i = 0; i < taps; i++)
		{
			// A round's pictures show 0.85 s after the draw.
			Wait(0.5f);
			TapTheOddPicture();
		}
		// Moving the server time offset 31 seconds ends the 30-second game on the game's clock
		// without waiting in real time.
		Player.serverTimeOffsetInSeconds += 31;
		Wait(0.5f);
		int score = Shown();
		// A tap after the time is out scores nothing.
		TapTheOddPicture();
		Wait(0.5f);
		Assert.Equal(score, Shown());
		// Pressing OK on the result closes it and sends the score.
		Press(game.wynik.transform.Find("OK"));
		return score;
	}

	[Fact]
	public void TwoMembersPlayTheMiniGameAndTheLeaderBuysAnUpgradeWithTheCompanyPoints()
	{
		using RunningServer server = TestServer.Start();
		// Noon on the server's clock; the game's clock follows it from the start.
		Routes.clock = new DateTime(2021, 3, 5, 12, 0, 0) - DateTime.UtcNow;
		TournamentsTests.StartAs("Carl");
		// Carl's save folder is kept so his game can be started again from it after Olga has
		// played in a fresh engine.
		string carl = Application.persistentDataPath;
		Establish("Garage");
		int carlScore = PlayTheMiniGame(6);
		Assert.True(carlScore > 0);
		// The first finished task counts once toward the company-task achievement.
		Assert.Equal(1, Singleton<Achievements>.Instance.GetAchievement(AchievementType.CompanyTask).amount);
		// After the hour's wait he plays again the same day.
		Player.serverTimeOffsetInSeconds += 61 * 60;
		int carlSecondScore = PlayTheMiniGame(2);
		// Quitting stops only the client; the server and its state keep running for the next
		// player.
		Host.Program.Quit();

		// A fresh engine with another player shows that the scores live on the server, not in
		// Carl's client.
		Engine.Fresh();
		TournamentsTests.StartAs("Olga");
		Join("Garage");
		int olgaScore = PlayTheMiniGame(10);
		string screen = Host.Program.Command("show");
		Assert.Contains("Carl " + carlScore, screen);
		Assert.Contains("Carl " + carlSecondScore, screen);
		Assert.Contains("Olga " + olgaScore, screen);
		// Three finished games make three points, although each game had a different score.
		lock (server.State.gate) Assert.Equal(3, server.State.companies["Garage"].points);
		Host.Program.Quit();

		// The president, back in his game, buys an upgrade with them.
		Engine.Fresh();
		// Restoring the folder before Start makes the game load Carl's save, so the game is his
		// again.
		Application.persistentDataPath = carl;
		Host.Program.Start();
		Wait(2);
		Call("Company.ShowPanel");
		Call("CompanyUpgradesTab.ShowTab");
		Assert.Contains("Dostępne punkty: 3", Host.Program.Command("show"));
		Press(Panel.CompanyUpgrades, "Mask/Content/" + PanelObject(Panel.CompanyUpgrades).transform.Find("Mask/Content").GetChild(0).name + "/Buy");
		// One point is spent, so 3 becomes 2.
		lock (server.State.gate) Assert.Equal(2, server.State.companies["Garage"].points);

		// A day later on both clocks the tab has no results yet, and yesterday's are those, a member's scores added up.
		Routes.clock += TimeSpan.FromDays(1);
		// Both clocks move by a day so that the server's day and the client's day agree.
		Player.serverTimeOffsetInSeconds += TimeSpan.FromDays(1).TotalSeconds;
		ShowTheTasksTab();
		Assert.DoesNotContain("Carl " + carlScore, Host.Program.Command("show"));
		Press(Panel.CompanyTasks, "Yesterday");
		// Yesterday's panel has one row per member, with child 1 the name and child 2 the total,
		// so Carl's two games appear as a single sum; sorting makes the check independent of the
		// panel's row order.
		Assert.Equal(new[] { "Carl " + (carlScore + carlSecondScore), "Olga " + olgaScore }, PanelObject(Panel.YesterdaysTasks).transform.Find("AAB").Cast<Transform>()
			.Select(row => row.GetChild(1).GetComponent<Text>().text + " " + row.GetChild(2).GetComponent<Text>().text).OrderBy(row => row));
	}

	[Fact]
	public void ASecondTryBeforeTheHourIsOutIsRefused()
	{
		using RunningServer server = TestServer.Start();
		TournamentsTests.StartAs("Carl");
		Establish("Garage");
		PlayTheMiniGame(3);
		// After a game the Play button is disabled and a countdown to the next task is shown.
		Assert.False(PanelObject(Panel.CompanyTasks).transform.Find("Play").GetComponent<Button>().interactable);
		Assert.Contains("Kolejne zadanie spółki za", Host.Program.Command("show"));
		// Calling ShowMinigame directly shows that the refusal is in the method itself, not only
		// in the disabled button.
		Call("CompanyTasks.ShowMinigame");
		Assert.False(Visible(Panel.Minigame));

		// The wait is in the save: the game started again refuses too, until the hour is out.
		Host.Program.Quit();
		Host.Program.Start();
		Wait(2);
		ShowTheTasksTab();
		Call("CompanyTasks.ShowMinigame");
		Assert.False(Visible(Panel.Minigame));
		// Sixty-one minutes on the server offset takes the wait past the hour.
		Player.serverTimeOffsetInSeconds += 61 * 60;
		Call("CompanyTasks.ShowMinigame");
		Assert.True(Visible(Panel.Minigame));
		lock (server.State.gate)
		{
			// Only the one finished game reached the server: the refused attempts sent nothing,
			// and the game opened last has not ended.
			Assert.Single(server.State.companies["Garage"].miniGameScores);
			Assert.Equal(1, server.State.companies["Garage"].points);
		}
	}

	[Fact]
	public void LeavingBlocksJoiningForAnHour()
	{
		using RunningServer server = TestServer.Start();
		AddCompany(server, "Garage", "Olga");
		TournamentsTests.StartAs("Carl");
		Join("Garage");
		Call("LeaveCompany.ShowPanel");
		Press(Panel.LeaveCompany, "Leave");
		Assert.True(string.IsNullOrEmpty(Singleton<Player>.Instance.company));
		Assert.Equal("", OnServer(server, "Carl").company_name);
		// Right after leaving, joining is refused, the menu's company button is disabled, and a
		// 60-minute countdown is shown.
		Assert.False(Singleton<LeaveCompany>.Instance.CanJoinCompany());
		Assert.False(Singleton<Menu>.Instance.leftMenuButtons.First(b => b.name == "Company button").GetComponent<Button>().interactable);
		Assert.Contains("60m", Host.Program.Command("show"));
	}

	[Fact]
	public void ThePresidentKicksAMemberOutAndDissolvesTheCompany()
	{
		using RunningServer server = TestServer.Start();
		TournamentsTests.StartAs("Carl");
		Establish("Garage");
		AddPlayer(server, "Olga", "Garage", "Zwykla");
		AddPlayer(server, "Piotr", "Garage", "Zwykla");
		Call("Company.ShowPanel");
		Call("KickPlayerOutOfCompany.ShowPanel");
		// Index 1 picks the second player in the list, Piotr here, as the asserts that follow
		// show.
		PanelObject(Panel.KickPlayerOutOfCompany).transform.Find("Player").GetComponent<Dropdown>().value = 1;
		Press(Panel.KickPlayerOutOfCompany, "Kick");
		Assert.Equal("", OnServer(server, "Piotr").company_name);
		Assert.Equal("Garage", OnServer(server, "Olga").company_name);
		// The one member left is the first choice: kicked without touching the list.
		Call("KickPlayerOutOfCompany.ShowPanel");
		Press(Panel.KickPlayerOutOfCompany, "Kick");
		Assert.Equal("", OnServer(server, "Olga").company_name);

		Call("DissolveCompany.ShowPanel");
		// Dissolving takes two presses: the question, then the signed confirmation.
		Press(Panel.DissolveCompanyQuestion, "Dissolve");
		Press(Panel.DissolveCompanyConfirmation, "Sign");
		lock (server.State.gate) Assert.False(server.State.companies.ContainsKey("Garage"));
		Assert.True(string.IsNullOrEmpty(Singleton<Player>.Instance.company));
	}

	[Fact]
	public void AKickedOrDissolvedMemberIsTold()
	{
		using RunningServer server = TestServer.Start();
		AddCompany(server, "Garage", "Olga");
		TournamentsTests.StartAs("Carl");
		Join("Garage");
		// Clearing the company on the server alone is what a kick leaves behind; the client finds
		// out the next time it opens the company panel.
		OnServer(server, "Carl").company_name = "";
		Call("Company.ShowPanel");
		Assert.True(string.IsNullOrEmpty(Singleton<Player>.Instance.company));
		Assert.Equal("Zostałeś wyrzucony ze spółki.", Singleton<Mailbox>.Instance.messages[0].text);
		Assert.Contains("Zostałeś wyrzucony ze spółki.", Host.Program.Command("show"));

		AddCompany(server, "Depot", "Piotr");
		Join("Depot");
		// The company is removed on the server while the player is in it, with no step by the
		// client.
		lock (server.State.gate) server.State.RemoveCompany(server.State.companies["Depot"]);
		// The returning player's game finds the company gone.
		Host.Program.Quit();
		Host.Program.Start();
		Wait(2);
		// Start still reaches the Game scene although the company in the save no longer exists.
		Assert.Equal("Game", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.True(string.IsNullOrEmpty(Singleton<Player>.Instance.company));
		Assert.Equal("Spółka Depot została rozwiązana.", Singleton<Mailbox>.Instance.messages[0].text);
		Assert.Contains("Spółka Depot została rozwiązana.", Host.Program.Command("show"));
	}

	[Fact]
	public void MembersWriteInTheCompanyChat()
	{
		using RunningServer server = TestServer.Start();
		TournamentsTests.StartAs("Carl");
		Establish("Garage");
		Call("Company.ShowPanel");
		Press(Singleton<PanelManager>.Instance.GetCompanyPanelBackground().transform.Find("Tabs/Chat"));
		Assert.True(Visible(Panel.CompanyChat));
		Type(Panel.CompanyChat, "InputField", "Hello team");
		Press(Panel.CompanyChat, "Send");
		lock (server.State.gate) Assert.Single(server.State.companies["Garage"].messages);
		string screen = Host.Program.Command("show");
		Assert.Contains("Hello team", screen);
		// The player's own sent message is counted as seen.
		Assert.Equal(1, Singleton<CompanyChat>.Instance.data.numberOfSeenMessages);
	}

	[Fact]
	public void TheFansBattleRanksTheCountries()
	{
		using RunningServer server = TestServer.Start();
		AddPlayer(server, "Olga", fans: 500, country: "PL");
		AddPlayer(server, "Hans", fans: 900, country: "DE");
		TournamentsTests.StartAs("Carl");
		Call("FansBattle.ShowPanel");
		string screen = Host.Program.Command("show");
		Assert.True(Visible(Panel.FansBattle));
		// Both countries must appear, with Germany before Poland: 900 fans against 500, so
		// countries are ranked by their players' fans, most first.
		Assert.True(screen.IndexOf("Germany") >= 0 && screen.IndexOf("Germany") < screen.IndexOf("Poland"));
	}
}
