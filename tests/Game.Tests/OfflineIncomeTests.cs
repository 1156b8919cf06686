using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using Assets.Scripts.Production_line.OfflineIncome;
using Newtonsoft.Json;
using Production_line.OfflineIncome;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;
using OfflineParking = Production_line.OfflineIncome.Parking;

[Collection("engine")]
public class OfflineIncomeTests : IDisposable
{
	readonly string folder;
	GameServer.RunningServer server;
	static readonly DateTime morning = new DateTime(2020, 1, 6, 8, 0, 0);

	public OfflineIncomeTests() { folder = Engine.Fresh(); }

	public void Dispose() { server?.Dispose(); }

	/// <summary>The Game scene alone: the model's rules need only the player's clock.</summary>
	static void StartGame()
	{
		SceneManager.sceneBuilder = Host.Scenes.Build;
		SceneManager.Load("Game");
	}

	static void WaitForTheGameScene()
	{
		for (int i = 0; i < 100 && SceneManager.GetActiveScene().name != "Game"; i++) Host.Program.Wait(0.1f);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Host.Program.Wait(1);
	}

	/// <summary>A new player parks three cars (2000 each, sold in 60 s), plays on, and quits; the save's time is set back.</summary>
	void PlayThenComeBackAfter(double seconds, Action play = null)
	{
		server = TestServer.Start();
		Host.Program.Start();
		Host.Program.Wait(1);
		Host.Program.Command("call LoginManager.Register Traveller");
		WaitForTheGameScene();
		for (int i = 0; i < 3; i++)
			Singleton<global::Parking>.Instance.CreateParkingCar(new SubassemblyData { carInformation = Singleton<Production>.Instance.currentlyManufacturedCar });
		play?.Invoke();
		ComeBackAfter(seconds);
	}

	/// <summary>The game quits; the save's time is set back; the game starts again.</summary>
	void ComeBackAfter(double seconds)
	{
		Host.Program.Quit();

		string path = Path.Combine(folder, "savegame.dat");
		SaveGameData save = Singleton<SaveGame>.Instance.GetSaveGameData(Convert.ToBase64String(File.ReadAllBytes(path)));
		save.dictionary[SaveKeyName.SAVED_AT] = JsonConvert.SerializeObject(DateTime.UtcNow.AddSeconds(-seconds));
		byte[] bytes = SaveGame.PrepareEncryptedData(save);
		Scheduler.Reset();
		File.WriteAllBytes(path, bytes);

		Host.Program.Start();
		WaitForTheGameScene();
	}

	[Fact]
	public void AReturningPlayerGetsTheIncomeOfTheTimeAwayAndTakesIt()
	{
		PlayThenComeBackAfter(3600);
		Assert.True(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.OfflineIncome));
		Assert.Empty(Singleton<global::Parking>.Instance.parkingCars);
		ulong money = Singleton<Player>.Instance.money;

		// The hour's 6000, taken twice over after the ad, once the digits have run.
		Host.Program.Command("wait 5");
		Assert.StartsWith("ok", Host.Program.Command("click Take x2"));

		Assert.Equal(money + 12000, Singleton<Player>.Instance.money);
		Assert.False(Singleton<OfflineIncomeManager>.Instance.isSpeedUpOn());
	}

	[Fact]
	public void AShortAbsenceGivesNoPanel()
	{
		PlayThenComeBackAfter(5);
		Assert.False(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.OfflineIncome));
		Assert.Equal(3, Singleton<global::Parking>.Instance.parkingCars.Count);
	}

	static int ActiveBoxes(List<BoxUI> boxes) { return boxes.Count(b => b.gameObject.activeSelf); }

	[Fact]
	public void AnIncomeLeftOnTheScreenIsShownAgainWithItsOwnTime()
	{
		PlayThenComeBackAfter(3600);
		// Closed with the panel open and started again at once.
		ComeBackAfter(0);
		// The digits roll for a few seconds before the buttons take a tap.
		Host.Program.Wait(8);
		Transform time = TournamentsTests.PanelObject(Panel.OfflineIncome).transform.Find("Container/Offline time container/Time container");
		Assert.Equal("0100", string.Concat(new[] { "Hour 1", "Hour 2", "Minute 1", "Minute 2" }.Select(n => time.Find(n + "/Text").GetComponent<TextMeshProUGUI>().text)));
		ulong money = Singleton<Player>.Instance.money;

		Assert.Equal("ok", Host.Program.Command("click Buttons container/Take"));

		Assert.Equal(money + 6000, Singleton<Player>.Instance.money);
	}

	[Fact]
	public void AStorehouseUpgradeRunningWhenTheGameClosedGoesOnWithTheTimeAway()
	{
		PlayThenComeBackAfter(2 * 3600, () =>
		{
			Host.Program.Command("call UpgradeParkingOrStorehouse.ShowUpgradeStorehousePanel");
			Assert.Equal("ok", Host.Program.Command("click Upgrade button"));
			Assert.True(Singleton<Storehouse>.Instance.upgradingInProgress);
		});
		Host.Program.Wait(2);

		Assert.False(Singleton<Storehouse>.Instance.upgradingInProgress);
		Assert.Equal(1, Singleton<Storehouse>.Instance.level);
	}

	/// <summary>
	/// Materials for 20 cars of about five minutes each (an hour's work is 14) on a line with morning workers, left
	/// at the start of the morning shift: with the second box bought on the raw materials screen the line uses
	/// them all in three hours away.
	/// </summary>
	[Fact]
	public void TheSecondBoxKeepsTheLineWorkingTwoHoursAway()
	{
		PlayThenComeBackAfter(3 * 3600, () =>
		{
			BuildTheLineForTheMorning(20);
			Host.Program.Command("call RawMaterials.ShowPanel True");
			RawMaterialsPanelUI screen = TournamentsTests.PanelObject(Panel.RawMaterials).GetComponent<RawMaterialsPanelUI>();
			Assert.Equal(1, ActiveBoxes(screen.boxes));
			ulong money = Singleton<Player>.Instance.money;
			Assert.Equal("ok", Host.Program.Command("click buySecondBoxButton"));
			// The materials of one compact at the screen's prices.
			Assert.Equal(money - 1000, Singleton<Player>.Instance.money);
			Assert.Equal(2, ActiveBoxes(screen.boxes));
			Assert.Contains("Maksymalny czas offline 2h", Host.Program.Show());
			Assert.False(screen.buySecondBoxButton.gameObject.activeSelf);
		});

		Assert.Equal(2, ActiveBoxes(TournamentsTests.PanelObject(Panel.OfflineIncome).GetComponent<OfflineIncomePanelUI>().boxes));
		// The storehouse ran out: the line worked past its first hour.
		Assert.Equal(0, Enumerable.Range(1, 5).Min(n => Singleton<Storehouse>.Instance.GetRawMaterial(n).quantity));
	}

	/// <summary>All five stands built with materials for that many cars, a worker at each, at the start of the morning shift.</summary>
	static void BuildTheLineForTheMorning(int cars)
	{
		Player.SetMoney(1000000L);
		foreach (Stand stand in Singleton<ProductionController>.Instance.stands) stand.StartBuilding();
		Host.Program.Wait(Singleton<ProductionController>.Instance.stands.Max(x => x.finalBuildingTimeInSeconds) + 3f);
		for (int n = 1; n <= 5; n++) Singleton<Storehouse>.Instance.AddRawMaterialsToStand(n, cars, 0);
		Singleton<Player>.Instance.dateTime = new DateTime(2021, 3, 5, 5, 59, 0);
		Host.Program.Wait(16);
		foreach (Stand stand in Singleton<ProductionController>.Instance.stands) ProductionLineTests.EmployWorkerAt(stand);
	}

	/// <summary>The stands wear with the cars the line built away: one that reached its breaking point is broken until it is repaired.</summary>
	[Fact]
	public void TheStandsWearWithTheCarsBuiltAway()
	{
		int[] units = null;
		PlayThenComeBackAfter(3600, () =>
		{
			BuildTheLineForTheMorning(10);
			Stand first = Singleton<ProductionController>.Instance.GetStand(1);
			first.data.unitsProduced = first.GetDurabilityMax() - 1;
			Singleton<Player>.Instance.SaveStand(1, first.data);
			units = Singleton<ProductionController>.Instance.stands.Select(x => x.unitsProduced).ToArray();
		});
		int built = Singleton<OfflineIncome>.Instance.ProducedCars;
		Assert.True(built > 1, "cars built away: " + built);
		Stand[] stands = Singleton<ProductionController>.Instance.stands.ToArray();
		Assert.Equal(units.Select(x => x + built), stands.Select(x => x.unitsProduced));
		Assert.Equal(StandState.Broken, stands[0].state);
		Assert.NotEqual(StandState.Broken, stands[1].state);

		// Repaired by taps, the stand's worker goes on with the part it came back holding.
		Assert.True(stands[0].subassembly != null && stands[0].productionTaps < stands[0].productionTapsNeeded);
		BuildingTests.TapRepairButton(stands[0]);
		Host.Program.Wait(60);
		Assert.True(stands[0].unitsProduced > 0);
	}

	[Fact]
	public void TheRawMaterialsScreenSellsAllBoxesOnlyWhenTheStorePays()
	{
		server = TestServer.Start();
		TestServer.Register("Shopper");
		Host.Program.Command("call RawMaterials.ShowPanel True");
		RawMaterialsPanelUI screen = TournamentsTests.PanelObject(Panel.RawMaterials).GetComponent<RawMaterialsPanelUI>();

		Assert.Equal("ok", Host.Program.Command("click buyAllBoxesButton"));
		Assert.Equal(1, Singleton<RawMaterials>.Instance.GetMaxOfflineTimeInHours());

		UnityPurchasing.paid = true;
		try { Host.Program.Command("click buyAllBoxesButton"); } finally { UnityPurchasing.paid = false; }
		Assert.Equal(10, ActiveBoxes(screen.boxes));
		Assert.Equal(10, Singleton<RawMaterials>.Instance.GetMaxOfflineTimeInHours());
		Assert.False(screen.buyAllBoxesButton.gameObject.activeSelf);
	}

	static ProductionConfiguration Line(int carsOfMaterials, int parkingSize)
	{
		var storehouse = new OfflineStorehouse();
		for (int i = 0; i < carsOfMaterials; i++) storehouse.AddResourcesForCar(CarType.Compact);
		var stands = Enumerable.Range(1, 5).Select(i => new OfflineStand(i, true, TimeSpan.Zero, 0m, 0, 1000)).ToList();
		return new ProductionConfiguration(ProductionConfiguration.GenerateCheapestWorkersForAllShifts(), parking: new OfflineParking(parkingSize),
			storehouse: storehouse, stands: stands, shouldSellCars: false);
	}

	static ProductionConfiguration ParkedCars(int cars, params IPowerUp[] powerUps)
	{
		ProductionConfiguration configuration = ProductionConfiguration.GetEmptyConfiguration();
		var parking = new OfflineParking();
		for (int i = 0; i < cars; i++) parking.ParkCar(new Car(CarType.Compact));
		configuration.SetParking(parking);
		configuration.SetPowerUpManager(new PowerUpManager(powerUps.ToList()));
		return configuration;
	}

	[Fact]
	public void TheLineStopsWhenTheStorehouseRunsOutOfMaterials()
	{
		StartGame();
		OfflineIncome model = Singleton<OfflineIncome>.Instance;
		ProductionConfiguration line = Line(2, 10);

		model.Calculate(line, 3 * 3600, morning);

		Assert.Equal(2, model.ProducedCars);
		Assert.Equal(0, line.Storehouse.GetResourceCount(0));
	}

	[Fact]
	public void TheWorkersOfAShiftSpeedItUpByTheirOwnAverageSpeed()
	{
		StartGame();
		// Five morning workers of speed 1: a tenth of a tap each car part.
		Assert.Equal(0.1m, Line(0, 10).GetWorkersPerTapSecondsImprovement(WorkerShift.Morning));
	}

	[Fact]
	public void TheLineStopsWhenTheParkingIsFull()
	{
		StartGame();
		OfflineIncome model = Singleton<OfflineIncome>.Instance;
		ProductionConfiguration line = Line(10, 3);

		model.Calculate(line, 3 * 3600, morning);

		Assert.Equal(3, model.ProducedCars);
		Assert.True(line.Parking.IsFull());
	}

	[Fact]
	public void PowerUpsRaiseTheEarningsAndSpeedUpTheSelling()
	{
		StartGame();
		OfflineIncome model = Singleton<OfflineIncome>.Instance;

		Assert.Equal(2000, model.Calculate(ParkedCars(3), 90, morning));
		Assert.Equal(1, model.SoldCars);

		Assert.Equal(12000, model.Calculate(ParkedCars(3, new EarningPowerUp(1m), new FasterCarSellingPowerUp(1m)), 90, morning));
		Assert.Equal(3, model.SoldCars);
	}

	[Fact]
	public void WagesArePaidForEveryWholeWeekAway()
	{
		StartGame();
		OfflineIncome model = Singleton<OfflineIncome>.Instance;
		// Two weeks of game time: the game clock runs four times as fast.
		int twoWeeks = 2 * 7 * 24 * 3600 / 4;

		model.Calculate(Line(0, 10), twoWeeks - 1, morning);
		Assert.Equal(15 * 106, model.WorkerExpenses);

		model.Calculate(Line(0, 10), twoWeeks, morning);
		Assert.Equal(2 * 15 * 106, model.WorkerExpenses);
	}
}
