/*
 * These tests check tournaments by driving the game through Host.Program text commands and
 * Singleton instances. They cover points from taps, earnings and sold cars, the tournament panel
 * with its rivals, the results panel with its crystal reward and league change, promotion and fall
 * by place, the nick prompt, and the ranking panel fed by the test server. Each test starts a
 * TestServer, registers a nick with StartAs, then moves the tournament start with
 * TournamentStartedAt before acting. The "engine" collection keeps xUnit from running these tests
 * in parallel with the others that share the engine.
 */
using System;
using System.Globalization;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The tournament opened from the cup, its points from play, the results and their reward; the rankings.</summary>
[Collection("engine")]
public class TournamentsTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so Engine.Fresh runs before each one.
	/// </summary>
	public TournamentsTests() { Engine.Fresh(); }

	/// <summary>The start up to the Game scene, registered as the nick.</summary>
	internal static void StartAs(string nick)
	{
		TestServer.Register(nick);
		// The wait gives the engine time to handle the registration before a test reads any
		// singleton.
		Wait(1);
	}

	/// <summary>
	/// Invariant culture keeps '.' as the decimal separator whatever the host locale, so 1.5 gives
	/// "wait 1.5" and never "wait 1,5".
	/// </summary>
	internal static void Wait(float seconds) { Host.Program.Command("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

	internal static GameObject PanelObject(Panel panel)
	{
		// First throws if no container is registered for that panel type.
		return Singleton<PanelManager>.Instance.panelContainers.First(x => x.type == panel).panelGameObjectsContainer.panel;
	}

	/// <summary>
	/// The property is read fresh on every use, so after Engine.Fresh it points at the current
	/// Player's data.
	/// </summary>
	static TournamentsData Data { get { return Singleton<Player>.Instance.tournamentsData; } }

	/// <summary>The current tournament began at the given time (the save's first start moved there).</summary>
	static void TournamentStartedAt(DateTime start)
	{
		Data.firstStart = start;
		// This is called after firstStart moves so that the rivals' point dates follow the new
		// start. The 1.5 s wait then lets the engine run with them.
		Singleton<Tournaments>.Instance.SetDatesOfEarningsPointsByOtherPlayers();
		Wait(1.5f);
	}

	[Fact]
	public void TheCupOpensTheTournamentWithPointsFromTapsAndEarnings()
	{
		using RunningServer server = TestServer.Start();
		StartAs("Tina");
		// A start one hour back leaves the tournament running, and the tests below expect the
		// Tournament panel and not the results.
		TournamentStartedAt(DateTime.UtcNow.AddHours(-1));

		// OnMouseDown is sent as a message to simulate a tap on the parking progress bar, which
		// gives the 1 tap point checked below.
		Singleton<Parking>.Instance.appearance.progressbar.gameObject.SendMessage("OnMouseDown");
		Player.AddMoney(250000L);
		Assert.Equal(1L, Singleton<Tournaments>.Instance.GetTapPoints());
		// Earning 250000 is expected to give 2 money points. The cast to int lets the value be
		// compared with an int.
		Assert.Equal(2, (int)Singleton<Tournaments>.Instance.GetMoneyPoints());

		Assert.Equal("ok", Host.Program.Command("call Tournaments.TryToShowPanel"));
		Assert.True(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Tournament));
		string screen = Host.Program.Command("show");
		Assert.Contains("Tina", screen);
		// This counts the rivals whose nick appears in the screen text, and all 29 must be listed
		// next to the player.
		Assert.Equal(29, Singleton<Player>.Instance.tournamentsOtherPlayersData.otherPlayers.Count(p => screen.Contains(p.nick)));
	}

	[Fact]
	public void ARivalWithThePlayersNickLeavesThePanelWhole()
	{
		using RunningServer server = TestServer.Start();
		StartAs("Tina");
		TournamentStartedAt(DateTime.UtcNow.AddHours(-1));
		// The first rival is given the player's own nick, and the panel must still open and still
		// show it.
		Singleton<Player>.Instance.tournamentsOtherPlayersData.otherPlayers[0].nick = "Tina";

		Assert.Equal("ok", Host.Program.Command("call Tournaments.TryToShowPanel"));
		Assert.True(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Tournament));
		Assert.Contains("Tina", Host.Program.Command("show"));
	}

	[Fact]
	public void ThePanelsTitleNamesThePlayersLeague()
	{
		using RunningServer server = TestServer.Start();
		StartAs("Tina");
		TournamentStartedAt(DateTime.UtcNow.AddHours(-1));
		Data.league = 3;

		Host.Program.Command("call Tournaments.TryToShowPanel");
		Assert.Contains("Turnieje - liga 3", Host.Program.Command("show"));
	}

	[Fact]
	public void AfterTheEndCollectPaysTheRewardAndPromotesToTheNextLeague()
	{
		using RunningServer server = TestServer.Start();
		StartAs("Tina");
		TournamentStartedAt(DateTime.UtcNow.AddHours(-1));
		// The huge earning during the running tournament puts the player in first place, which is
		// why the reward for place 1 and the "1 miejsce" text are expected below.
		Player.AddMoney(1000000000000L);
		// Moving the start 25 hours back ends the tournament, so showing the panel opens
		// TournamentResults instead.
		TournamentStartedAt(DateTime.UtcNow.AddHours(-25));
		long crystals = Singleton<Player>.Instance.crystals;
		int reward = Singleton<Tournaments>.Instance.GetRewardInCrystals(1);
		// In the first league, 10, the reward grows with the place.
		Assert.Equal(125, reward);
		Assert.Equal(2, Singleton<Tournaments>.Instance.GetRewardInCrystals(30));

		Host.Program.Command("call Tournaments.TryToShowPanel");
		Wait(1);
		Assert.True(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.TournamentResults));
		Assert.Contains("Zająłeś 1 miejsce w turnieju.", Host.Program.Command("show"));
		// The collect button's pointer handler is invoked directly with null event data.
		PanelObject(Panel.TournamentResults).GetComponent<TournamentResultsUI>().collect.OnPointerClick(null);
		Wait(1);

		Assert.Equal(crystals + reward, Singleton<Player>.Instance.crystals);
		// Collecting in league 10 promotes to 9, because lower numbers are higher leagues. It also
		// sets the collected flag, counts one tournament played and resets the tap and money
		// points to zero.
		Assert.Equal(9, Singleton<Tournaments>.Instance.GetLeague());
		Assert.True(Data.rewardWasCollected);
		Assert.Equal(1, Data.tournamentsPlayed);
		Assert.Equal(0L, Singleton<Tournaments>.Instance.GetTapPoints() + (long)Singleton<Tournaments>.Instance.GetMoneyPoints());
		Assert.False(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.TournamentResults));

		// The reward grows with the league too (league 1 is the highest).
		Data.league = 1;
		// The same place 1 pays 2220 in league 1 against 125 in league 10.
		Assert.Equal(2220, Singleton<Tournaments>.Instance.GetRewardInCrystals(1));
	}

	[Fact]
	public void ASoldCarAddsItsTournamentPoints()
	{
		using RunningServer server = TestServer.Start();
		StartAs("Tina");
		TournamentStartedAt(DateTime.UtcNow.AddHours(-1));
		// This makes a parking car from the car currently in production, so a sale must follow.
		Singleton<Parking>.Instance.CreateParkingCar(new SubassemblyData { carInformation = Singleton<Production>.Instance.currentlyManufacturedCar });
		ParkingCar car = Singleton<Parking>.Instance.parkingCars.Last();
		// The loop polls for up to 600 half-second waits (300 s) until the car moves away, which
		// ends its sale. If the car never leaves, the loop stops and the assertion fails.
		for (int i = 0; i < 600 && !car.isMovingAway; i++) Wait(0.5f);
		Assert.Equal(75L, Data.carPoints);
	}

	[Fact]
	public void WithoutANickTheCupAsksForIt()
	{
		using RunningServer server = TestServer.Start();
		StartAs("Tina");
		TournamentStartedAt(DateTime.UtcNow.AddHours(-1));
		// With an empty nick, showing the tournament opens EnterNick instead.
		Singleton<Player>.Instance.nick = string.Empty;
		Host.Program.Command("call Tournaments.TryToShowPanel");
		Assert.True(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.EnterNick));
		Assert.False(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Tournament));
	}

	[Fact]
	public void TheTopTenArePromotedTheLastTenFallWithinLeaguesOneToTen()
	{
		using RunningServer server = TestServer.Start();
		StartAs("Tina");
		Tournaments tournaments = Singleton<Tournaments>.Instance;
		// In the starting league 10, places 1 to 10 are promoted, while places 11 to 30 get no
		// effect at all, including the last places.
		Assert.Equal(TournamentEffect.Promotion, tournaments.GetTournamentEffect(10));
		Assert.Equal(TournamentEffect.None, tournaments.GetTournamentEffect(11));
		Assert.Equal(TournamentEffect.None, tournaments.GetTournamentEffect(30));
		Data.league = 1;
		// In league 1, first place has no promotion left, while place 21 falls. In league 5, both
		// effects apply.
		Assert.Equal(TournamentEffect.None, tournaments.GetTournamentEffect(1));
		Assert.Equal(TournamentEffect.Fall, tournaments.GetTournamentEffect(21));
		Data.league = 5;
		Assert.Equal(TournamentEffect.Promotion, tournaments.GetTournamentEffect(1));
		Assert.Equal(TournamentEffect.Fall, tournaments.GetTournamentEffect(30));
	}

	[Fact]
	public void TheRankingShowsTheRegisteredPlayersInOrder()
	{
		using RunningServer server = TestServer.Start();
		StartAs("Tina");
		// The records are added while holding server.State.gate, so the writes don't interleave
		// with other code that takes that lock.
		lock (server.State.gate)
		{
			server.State.players["Ann"] = new PlayerRecord { nick = "Ann", money_earned = 900000000000UL, fans = 5 };
			server.State.players["Bob"] = new PlayerRecord { nick = "Bob", money_earned = 1UL, fans = 7000 };
		}

		Player.AddMoney(5000L);
		Host.Program.Command("call Ranking.ShowPanel Money");
		string screen = Host.Program.Command("show");
		Assert.True(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Ranking));
		// For money, the order is checked by position in the screen text: Ann's 900000000000 comes
		// first, then Tina's 5000, then Bob's 1.
		Assert.True(screen.IndexOf("Ann") < screen.IndexOf("Tina") && screen.IndexOf("Tina") < screen.IndexOf("Bob"));

		Host.Program.Command("call Ranking.ShowPanel Fans");
		screen = Host.Program.Command("show");
		// For fans, Bob's 7000 must come above Ann's 5.
		Assert.True(screen.IndexOf("Bob") < screen.IndexOf("Ann"));
	}
}
