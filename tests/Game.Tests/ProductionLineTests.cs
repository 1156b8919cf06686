/*
 * Runs the production line and the car park through the game's console, with a test server started
 * and a player registered before each test and the server disposed after it. Game time moves with
 * the console's wait command, so minutes of production pass in one call. Helpers build and stock
 * all five stands and hire a worker on each, park a finished car, and wait until a car has parked;
 * the quick upgrade tests reuse the hiring and parking helpers. The tests check money, stand
 * states and the car park after production, taps, sales and a restart from the save.
 */
using System;
using System.Globalization;
using GameServer;
using System.Linq;
using Assets.Scripts.Production_line.OfflineIncome;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The production line and the car park: parts worked on the stands, cars parked, sold and paid.</summary>
[Collection("engine")]
public class ProductionLineTests : IDisposable
{
	readonly RunningServer server;

	public ProductionLineTests()
	{
		Engine.Fresh();
		server = TestServer.Start();
		TestServer.Register("Worker");
	}

	public void Dispose() { server.Dispose(); }

	/// <summary>
	/// The seconds are formatted with the invariant culture, so the command always gets a "."
	/// decimal point.
	/// </summary>
	static void Wait(float seconds) { Host.Program.Command("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

	static Stand Stand(int number) { return Singleton<ProductionController>.Instance.GetStand(number); }

	static ulong Money { get { return Singleton<Player>.Instance.money; } }

	static Parking Parking { get { return Singleton<Parking>.Instance; } }

	/// <summary>All five stands built, materials for many cars on them, and a worker on each.</summary>
	static void BuildTheLine()
	{
		// Plenty of money to start building every stand at once.
		Player.SetMoney(1000000L);
		foreach (Stand stand in Singleton<ProductionController>.Instance.stands) stand.StartBuilding();
		// Waiting for the slowest stand's build time plus three seconds leaves every stand built.
		Wait(Singleton<ProductionController>.Instance.stands.Max(x => x.finalBuildingTimeInSeconds) + 3f);
		// Stands 1 to 5 each get 100 raw materials.
		for (int n = 1; n <= 5; n++) Singleton<Storehouse>.Instance.AddRawMaterialsToStand(n, 100, 0);
		foreach (Stand stand in Singleton<ProductionController>.Instance.stands) EmployWorkerAt(stand);
		Wait(1);
	}

	/// <summary>The first worker offered for the stand on the current shift, hired.</summary>
	internal static void EmployWorkerAt(Stand stand)
	{
		HumanResources hr = Singleton<HumanResources>.Instance;
		// The shift is set to the line's current shift first, so the hired worker is at work while
		// the test runs.
		hr.SelectShift((int)Singleton<ProductionController>.Instance.shift);
		hr.RecruitmentDepartment(stand.standName);
		// Index 0 throws if no worker is offered for that stand and shift.
		hr.EmployWorker(hr.GetWorkersForStandAndShift()[0]);
	}

	/// <summary>A finished car driven into the car park, as the end of the line hands it on.</summary>
	static ParkingCar ParkACar()
	{
		// The car is the model the line is making now, with default part data.
		SubassemblyData car = new SubassemblyData { carInformation = Singleton<Production>.Instance.currentlyManufacturedCar };
		Parking.CreateParkingCar(car, true);
		return Parking.parkingCars.Last();
	}

	/// <summary>A car enters a waypoint only 0.1 s of the machine's clock after the last one left it, so each frame lets some of that time pass too.</summary>
	internal static void WaitUntilParked(ParkingCar car)
	{
		// Up to 300 steps of 0.1 s; the one-millisecond sleep also lets real time pass, and the
		// assert fails if the car never parked.
		for (int i = 0; i < 300 && car.state != ParkingCarState.Parked; i++) { Wait(0.1f); System.Threading.Thread.Sleep(1); }
		Assert.Equal(ParkingCarState.Parked, car.state);
	}

	[Fact]
	public void TheLineBuildsCarsThatAreParkedSoldAndPaid()
	{
		BuildTheLine();
		ulong before = Money;
		// Twenty minutes of game time.
		Wait(20 * 60);
		Assert.True(Parking.data.numberOfCreatedCars >= 2, "cars built: " + Parking.data.numberOfCreatedCars);
		// More cars made than are now parked means at least one was sold.
		Assert.True(Parking.data.numberOfCreatedCars > Parking.parkingCars.Count, "no car was sold");
		Assert.True(Money > before);
		// A line of the screen must end with "/" followed by the number of parking spots, the car
		// park's count shown against its total.
		Assert.Contains(Host.Program.Show().Split('\n'), line => line.Trim().EndsWith("/" + Parking.NumberOfParkingSpots()));
	}

	[Fact]
	public void TheTopBarShowsEachChangeAndTheGameClockRuns()
	{
		TopBar bar = Singleton<TopBar>.Instance;
		Player.SetMoney(123456L);
		Player.SetCrystals(42L);
		Player.AddFans(7L);
		Assert.Equal(Sprites.moneySprite + " " + DisplayedAmount.GetDisplayedAmount(123456L), bar.money.text);
		Assert.Equal(Sprites.crystalsSprite + " " + DisplayedAmount.GetDisplayedAmount(42L), bar.crystals.text);
		Assert.Equal(Sprites.fansSprite + " " + DisplayedAmount.GetDisplayedAmount(Singleton<Player>.Instance.fans), bar.fans.text);
		Assert.Contains("Prestiż: 0", Host.Program.Command("show"));

		// One tick of the clock (15 s) moves the game a minute on, into the night shift.
		Singleton<Player>.Instance.dateTime = new DateTime(2021, 3, 5, 21, 59, 0);
		Wait(16);
		Assert.Equal(new DateTime(2021, 3, 5, 22, 0, 0), Singleton<Player>.Instance.dateTime);
		// The top bar shows the time, then the short date in the current culture on a second line.
		Assert.Equal("22:00\n" + new DateTime(2021, 3, 5).ToShortDateString(), bar.date.text);
		Assert.Equal(Shift.Nightshift, Singleton<ProductionController>.Instance.shift);
	}

	[Fact]
	public void StandsAreSavedAndResumed()
	{
		string folder = Application.persistentDataPath;
		Player.SetMoney(1000000L);
		Stand(1).StartBuilding();
		// Quitting halfway through the build is what makes resuming worth checking.
		Wait(Stand(1).finalBuildingTimeInSeconds / 2);
		float passed = Stand(1).buildingTimePassed;
		Host.Program.Quit();
		Engine.Fresh();
		Application.persistentDataPath = folder;
		Host.Program.Start();
		Wait(2);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Equal(StandState.Building, Stand(1).state);
		// Build time already spent is kept across the restart and is not lost.
		Assert.True(Stand(1).buildingTimePassed >= passed);
		Wait(Stand(1).finalBuildingTimeInSeconds);
		Assert.True(Stand(1).WasBuilt());
		// Stand 2 was never started, so it is still Available.
		Assert.Equal(StandState.Available, Stand(2).state);
	}

	[Fact]
	public void EachTapOnTheSaleBarTakesThreePercentOfTheSellingTimeOnce()
	{
		ParkingCar car = ParkACar();
		WaitUntilParked(car);
		Wait(0.2f);
		float sellingTime = car.sellingTime;
		long price = car.price;
		ulong before = Money;
		Assert.Equal("ok", Host.Program.Command("click Sale progressbar"));
		Assert.Equal("ok", Host.Program.Command("click Sale progressbar"));
		// Two taps, 3% each, leave 94% of the selling time; one second short of that the car is
		// still parked, and 1.5 s later it has been sold.
		Wait(sellingTime * (1f - 0.06f) - 1f);
		Assert.Equal(ParkingCarState.Parked, car.state);
		Wait(1.5f);
		// The car may already be destroyed after leaving, and Unity's == then compares it as null.
		Assert.True(car == null || car.isMovingAway);
		// The price is paid exactly once.
		Assert.Equal(before + (ulong)price, Money);
	}

	[Fact]
	public void ATapOnAWorkingStandCountsAndPays()
	{
		Player.SetMoney(1000000L);
		Stand(1).StartBuilding();
		Wait(Stand(1).finalBuildingTimeInSeconds + 2f);
		Singleton<Storehouse>.Instance.AddRawMaterialsToStand(1, 10, 0);
		Wait(10);
		Assert.Equal(StandState.Production, Stand(1).state);
		int taps = Stand(1).productionTaps;
		ulong before = Money;
		// SendMessage calls the stand's OnMouseDown as a tap would.
		Stand(1).gameObject.SendMessage("OnMouseDown");
		Assert.Equal(taps + 1, Stand(1).productionTaps);
		Assert.Equal(1, Singleton<Achievements>.Instance.GetAchievement(AchievementType.Tap).amount);
		// The tap's bonus, a hundredth of the car's price, lands once its coins have flown.
		Wait(80);
		Assert.Equal(before + (ulong)Singleton<EarningsAnimatorManager>.Instance.GetDefaultIncome(), Money);
	}

	[Fact]
	public void ThePartOfAnUnfinishedLineIsSoldWhenItLeavesIt()
	{
		Player.SetMoney(1000000L);
		Stand(1).StartBuilding();
		Wait(Stand(1).finalBuildingTimeInSeconds + 2f);
		Singleton<Storehouse>.Instance.AddRawMaterialsToStand(1, 10, 0);
		Wait(5);
		ulong before = Money;
		// At most 200 taps, stopping once the stand no longer holds a part.
		for (int i = 0; i < 200 && Stand(1).subassembly != null; i++) Stand(1).gameObject.SendMessage("OnMouseDown");
		Wait(30);
		Assert.True(Money > before);
		// With only stand 1 built, the part never reaches the car park; the rise in money shows it
		// was sold instead.
		Assert.Empty(Parking.parkingCars);
	}

	[Fact]
	public void ACarIsPricedBetweenItsMinimumAndMaximumByItsPerfectParts()
	{
		CarInformation info = Singleton<Production>.Instance.currentlyManufacturedCar;
		// idealPoints 0 gives the minimum price and 5 the maximum, and the maximum is twice the
		// minimum.
		Parking.CreateParkingCar(new SubassemblyData { carInformation = info, idealPoints = 0 }, true);
		Parking.CreateParkingCar(new SubassemblyData { carInformation = info, idealPoints = 5 }, true);
		Assert.Equal(info.MinPrice(), Parking.parkingCars[0].price);
		Assert.Equal(info.MaxPrice(), Parking.parkingCars[1].price);
		Assert.Equal(2 * info.MinPrice(), info.MaxPrice());
	}

	[Fact]
	public void RandomCarsForTheMerchantAreNoMoreThanThereAreToSell()
	{
		WaitUntilParked(ParkACar());
		// With a single parked car none is offered to the merchant; with two parked, one is.
		Assert.Empty(Parking.GetRandomParkingCars(1f));
		WaitUntilParked(ParkACar());
		Assert.Single(Parking.GetRandomParkingCars(1f));
	}
}
