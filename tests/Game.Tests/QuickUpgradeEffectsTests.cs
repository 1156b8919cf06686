/*
 * Buys quick upgrade levels and bonuses valid until the next prestige, then measures each effect
 * where the game applies it: tap power, worker and quality-control timing, accuracy, capacity,
 * upgrade times, multiple sales, the plane and the gnome, the combo, and car development. Each
 * test gets a fresh engine, a test server, a registered player and a million in money for
 * purchases. Timing effects are measured by moving game time in 0.1 s steps until a value changes.
 * The wait between flights is read through small subclasses that pin its range to one value.
 */
using System;
using System.Globalization;
using System.Linq;
using GameServer;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

/// <summary>Quick upgrades and bonuses, each seen where its card says it works, grouped by the part they change.</summary>
[Collection("engine")]
public class QuickUpgradeEffectsTests : IDisposable
{
	readonly RunningServer server;

	public QuickUpgradeEffectsTests()
	{
		Engine.Fresh();
		server = TestServer.Start();
		TestServer.Register("Upgrader");
		// Money for every purchase the tests make.
		Player.SetMoney(1000000L);
	}

	public void Dispose() { server.Dispose(); }

	static void Wait(float seconds) { Host.Program.Command("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

	static Stand Stand(int number) { return Singleton<ProductionController>.Instance.GetStand(number); }

	static ulong Money { get { return Singleton<Player>.Instance.money; } }

	/// <summary>Levels of the first card of that type, bought with the upgrades panel open.</summary>
	static void Buy(QuickUpgradeType type, int levels)
	{
		// Purchases are made with the upgrades panel open, and the command's reply starts with
		// "ok" when the call succeeded.
		Assert.StartsWith("ok", Host.Program.Command("call QuickUpgradesPanel.ShowPanel true"));
		QuickUpgrades upgrades = Singleton<QuickUpgrades>.Instance;
		// Takes the first card of the given type among indices 0 to 55; First throws if none
		// matches.
		QuickUpgradeData card = Enumerable.Range(0, 56).Select(upgrades.GetUpgradeData).First(x => x.type == type);
		for (int i = 0; i < levels; i++) upgrades.BuyLevel(card);
	}

	/// <summary>Levels of the bonus until the next prestige.</summary>
	static void BuyBonus(string title, int levels)
	{
		Bonus bonus = Singleton<Bonuses>.Instance.bonuses.First(x => x.title == title + " - do prestiżu");
		// Invokes the buy button's action once per level, as a press would.
		for (int i = 0; i < levels; i++) Singleton<Bonuses>.Instance.GetUnityActionForBuyButton(bonus).Invoke();
	}

	/// <summary>Seconds from one change of the value to the next.</summary>
	static float TimeBetweenChanges(Func<float> value)
	{
		float last = value();
		// The first loop waits for a change so the timing starts on a change and not between two;
		// the second runs to the next change. Each loop gives up after 300 steps, so a value that
		// never changes gives about 30 s.
		for (int i = 0; i < 300 && value() == last; i++) Wait(0.1f);
		float start = Time.time;
		last = value();
		for (int i = 0; i < 300 && value() == last; i++) Wait(0.1f);
		return Time.time - start;
	}

	/// <summary>Stand 1 built and at work on a part of many taps, with a worker if asked.</summary>
	static Stand WorkingStand(bool withWorker)
	{
		Stand stand = Stand(1);
		stand.StartBuilding();
		Wait(stand.finalBuildingTimeInSeconds + 2f);
		// Needing 1000 taps keeps the part on the stand for the whole test.
		stand.SetProductionTapsNeeded(1000);
		Singleton<Storehouse>.Instance.AddRawMaterialsToStand(1, 100, 0);
		if (withWorker) ProductionLineTests.EmployWorkerAt(stand);
		Wait(10);
		Assert.Equal(StandState.Production, stand.state);
		return stand;
	}

	static ParkingCar ParkACar()
	{
		Singleton<Parking>.Instance.CreateParkingCar(new SubassemblyData { carInformation = Singleton<Production>.Instance.currentlyManufacturedCar }, true);
		return Singleton<Parking>.Instance.parkingCars.Last();
	}

	/// <summary>The gnome and the plane with a wait between their flights fixed for the test.</summary>
	class Gnome : GnomePowerup
	{
		/// <summary>
		/// With the minimum and maximum equal, the random wait is fixed, e.g. 100 s before any
		/// upgrade.
		/// </summary>
		public float Timeout(int seconds) { frequencyMin = frequencyMax = seconds; return RandomizeTimeout(); }
	}

	class Plane : PlanePowerup
	{
		public float Timeout(int seconds) { frequencyMin = frequencyMax = seconds; return RandomizeTimeout(); }
	}

	[Fact]
	public void ATapOnAStandCountsWithTheBoughtTapPower()
	{
		Stand stand = WorkingStand(false);
		int taps = stand.productionTaps;
		Buy(QuickUpgradeType.PlayersTapingPower, 10);
		stand.gameObject.SendMessage("OnMouseDown");
		// Ten levels of tap power make a tap count 2; with the bonus level added, the next tap
		// counts 3, giving taps + 5 in all.
		Assert.Equal(taps + 2, stand.productionTaps);
		BuyBonus("Siła kliknięć gracza", 1);
		stand.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(taps + 5, stand.productionTaps);
	}

	[Fact]
	public void TheWorkerOnAStandTapsFasterWithTheStorehousesPreparationCut()
	{
		Stand stand = WorkingStand(true);
		float tapTime = TimeBetweenChanges(() => stand.productionTaps);
		// -20%, then -30% more.
		Buy(QuickUpgradeType.StorehouseWorkTime, 20);
		Assert.True(TimeBetweenChanges(() => stand.productionTaps) < tapTime * 0.9f);
		BuyBonus("Czas przygotowania magazynu", 10);
		Assert.True(TimeBetweenChanges(() => stand.productionTaps) < tapTime * 0.7f);
	}

	[Fact]
	public void AStandIsMoreAccurateAndUpgradedFasterAndQualityControlChecksFaster()
	{
		Stand stand = Stand(1);
		int accuracy = stand.GetAccuracy();
		BuyBonus("Zwiększenie jakości stanowisk", 1);
		// One bonus level adds 5 accuracy.
		Assert.Equal(accuracy + 5, stand.GetAccuracy());

		stand.StartBuilding();
		Wait(stand.finalBuildingTimeInSeconds + 2f);
		Buy(QuickUpgradeType.StandUpgradeTime, 1);
		stand.StartUpgrading();
		// One level makes the stand's upgrade take 98% of the base time.
		Assert.Equal(Singleton<UpgradeTimeAndPrice>.Instance.GetStandUpgradeTime(1) * 0.98f, stand.upgradingTimeInSeconds, 3);

		// -20% of the quality control's time.
		Buy(QuickUpgradeType.FinalStandControlTime, 10);
		QualityControlStand control = Singleton<QualityControlStand>.Instance;
		// A subassembly at waypoint 8 is made by hand and handed straight to quality control's
		// work coroutine.
		Subassembly car = Object.Instantiate(Singleton<Subassemblies>.Instance.subassemblyPrefab, Singleton<Subassemblies>.Instance.subassembliesContainer.transform);
		car.data = new SubassemblyData { carInformation = Singleton<Production>.Instance.currentlyManufacturedCar, targetWaypoint = 8 };
		car.StartCoroutine(control.StartWork(car));
		// After 80% of the work time plus half a second, the control stand must be empty again.
		Wait(control.workTimeInSeconds * 0.8f + 0.5f);
		Assert.True(control.IsEmpty());
	}

	[Fact]
	public void TheStorehouseHoldsMoreAndIsUpgradedFaster()
	{
		Storehouse storehouse = Singleton<Storehouse>.Instance;
		int capacity = storehouse.GetCapacity();
		Buy(QuickUpgradeType.StorehouseCapacity, 1);
		// One level adds 20 capacity.
		Assert.Equal(capacity + 20, storehouse.GetCapacity());

		Buy(QuickUpgradeType.StorehouseUpgradeTime, 1);
		storehouse.StartUpgrading();
		// One level makes the storehouse's upgrade take 99% of the base time.
		Assert.Equal(Singleton<UpgradeTimeAndPrice>.Instance.GetParkingAndStorehouseUpgradeTime(1) * 0.99f, storehouse.upgradingTimeInSeconds, 3);
	}

	[Fact]
	public void ASaleBarTapCountsWithTheBoughtTapPowerAndTheCarParkSellsTwoCarsAtOnceAndIsUpgradedFaster()
	{
		Parking parking = Singleton<Parking>.Instance;
		// A tap on the sale bar with a bought tap takes 6% of the selling time, not 3%.
		BuyBonus("Siła kliknięć gracza", 1);
		ParkingCar tapped = ParkACar();
		ProductionLineTests.WaitUntilParked(tapped);
		Wait(0.2f);
		parking.appearance.progressbar.gameObject.SendMessage("OnMouseDown");
		// With 6% taken by the tap, the car must be leaving within 95% of its selling time.
		Wait(tapped.sellingTime * 0.95f);
		Assert.True(tapped.isMovingAway);

		// Waits up to 60 s for the car park to empty, so only the next three cars count.
		for (int i = 0; i < 600 && parking.parkingCars.Any(); i++) Wait(0.1f);
		Buy(QuickUpgradeType.SellMultipleCarsAtOnce, 1);
		foreach (ParkingCar car in Enumerable.Range(0, 3).Select(i => ParkACar()).ToList()) ProductionLineTests.WaitUntilParked(car);
		for (int i = 0; i < 1200 && !parking.parkingCars.Any(x => x.isMovingAway); i++) Wait(0.1f);
		// With one level, two of the three parked cars leave together.
		Assert.Equal(2, parking.parkingCars.Count(x => x.isMovingAway));

		Buy(QuickUpgradeType.ParkingUpgradeTime, 1);
		parking.StartUpgrading();
		// One level makes the car park's upgrade take 98% of the base time.
		Assert.Equal(Singleton<UpgradeTimeAndPrice>.Instance.GetParkingAndStorehouseUpgradeTime(1) * 0.98f, parking.upgradingTimeInSeconds, 3);
	}

	[Fact]
	public void ThePlanePaysMoreAndThePlaneAndTheGnomeComeMoreOften()
	{
		Buy(QuickUpgradeType.SuperPlaneMoney, 1);
		PlanePowerup plane = Object.FindObjectsOfType<PlanePowerup>().First();
		// Waits up to 150 s for the plane to leave its starting position.
		for (int i = 0; i < 1500 && plane.transform.position == PowerupsController.initialPosition; i++) Wait(0.1f);
		ulong before = Money;
		GameObject clickable = new GameObject("Clickable");
		clickable.transform.SetParent(plane.transform);
		// A clickable object under the plane is clicked, as a tap on the plane would be.
		clickable.AddComponent<PowerupClickable>().Click();
		// One level makes the plane pay the car's maximum price plus 2%, rounded to a whole
		// amount.
		Assert.Equal(before + (ulong)Convert.ToInt64(Singleton<Production>.Instance.currentlyManufacturedCar.MaxPrice() * 1.02f), Money);

		// +10% chance of each.
		Buy(QuickUpgradeType.SuperPlaneChances, 10);
		// Ten percent more chance divides the 100 s wait by 1.1, about 90.9 s.
		Assert.Equal(100f / 1.1f, new GameObject("Plane").AddComponent<Plane>().Timeout(100), 3);
		Buy(QuickUpgradeType.Gnome, 10);
		Assert.Equal(100f / 1.1f, new GameObject("Gnome").AddComponent<Gnome>().Timeout(100), 3);
	}

	[Fact]
	public void TheComboRisesHigherAndHoldsLonger()
	{
		Combo combo = Singleton<Combo>.Instance;
		Buy(QuickUpgradeType.ComboMultiplier, 1);
		// After 101 combo steps with one level bought, the multiplier is 6.05.
		for (int i = 0; i < 101; i++) combo.AddPercent();
		Assert.Equal(6.05f, combo.GetMultiplier(), 3);

		Buy(QuickUpgradeType.ComboTime, 1);
		// Sixty and a half seconds on the server clock later, the bought combo time still holds
		// the multiplier at 6.05.
		global::Player.serverTimeOffsetInSeconds += 60.5;
		Wait(0.5f);
		Assert.Equal(6.05f, combo.GetMultiplier(), 3);
	}

	[Fact]
	public void ACarIsDevelopedInShorterCyclesAndForFewerPoints()
	{
		Scientists scientists = Singleton<Scientists>.Instance;
		// -20% of the 7 s cycle.
		Buy(QuickUpgradeType.CarDevelopmentTime, 10);
		// The 7 s cycle becomes 5.6 s; measured between two changes of points, it falls between
		// 5.5 and 6 s.
		Assert.InRange(TimeBetweenChanges(() => scientists.data.points), 5.5f, 6f);

		// -22.5%: the second car needs 598 points, not 771; away, a point comes every 5.6 s as well.
		Buy(QuickUpgradeType.CarDevelopmentPrice, 15);
		// 180 × 28 / 5 = 1008 s away, at one point every 5.6 s, gives 180 points; the 3360 s that
		// follow give 600 more, 780 in all, past the 598 needed.
		scientists.GetAndAddPointsInOfflineTime(180 * 28 / 5);
		Wait(8);
		scientists.GetAndAddPointsInOfflineTime(600 * 28 / 5);
		Wait(8);
		// Car 2 is developed once its lowered price in points is reached.
		Assert.Equal(CarStatus.Developed, Singleton<Production>.Instance.cars.First(x => x.id == 2).carStatus);
	}
}
