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
		Host.Program.Start();
		Wait(1);
		Host.Program.Command("call LoginManager.Register Worker");
		Wait(1);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
	}

	public void Dispose() { server.Dispose(); }

	static void Wait(float seconds) { Host.Program.Command("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

	static Stand Stand(int number) { return Singleton<ProductionController>.Instance.GetStandByNumber(number); }

	static ulong Money { get { return Singleton<Player>.Instance.money; } }

	static Parking Parking { get { return Singleton<Parking>.Instance; } }

	/// <summary>All five stands built, materials for many cars on them, and a worker on each.</summary>
	static void BuildTheLine()
	{
		Player.SetMoney(1000000L);
		foreach (Stand stand in Singleton<ProductionController>.Instance.stands) stand.StartBuilding();
		Wait(Singleton<ProductionController>.Instance.stands.Max(x => x.finalBuildingTimeInSeconds) + 3f);
		for (int n = 1; n <= 5; n++) Singleton<Storehouse>.Instance.AddRawMaterialsToStand(n, 100, 0);
		HumanResources hr = Singleton<HumanResources>.Instance;
		hr.SelectShift((int)Singleton<ProductionController>.Instance.shift);
		foreach (Stand stand in Singleton<ProductionController>.Instance.stands)
		{
			hr.RecruitmentDepartment(stand.standName);
			hr.EmployWorker(hr.GetWorkersForStandAndShift()[0]);
		}
		Wait(1);
	}

	/// <summary>A finished car driven into the car park, as the end of the line hands it on.</summary>
	static ParkingCar ParkACar()
	{
		SubassemblyData car = new SubassemblyData { carInformation = Singleton<Production>.Instance.currentlyManufacturedCar };
		Parking.CreateParkingCar(car, true);
		return Parking.parkingCars.Last();
	}

	static void WaitUntilParked(ParkingCar car)
	{
		for (int i = 0; i < 300 && car.state != ParkingCarState.Parked; i++) Wait(0.1f);
		Assert.Equal(ParkingCarState.Parked, car.state);
	}

	[Fact]
	public void TheLineBuildsCarsThatAreParkedSoldAndPaid()
	{
		BuildTheLine();
		ulong before = Money;
		Wait(20 * 60);
		Assert.True(Parking.data.numberOfCreatedCars >= 2, "cars built: " + Parking.data.numberOfCreatedCars);
		Assert.True(Parking.data.numberOfCreatedCars > Parking.parkingCars.Count, "no car was sold");
		Assert.True(Money > before);
		Assert.Contains(Host.Program.Show().Split('\n'), line => line.Trim().EndsWith("/" + Parking.NumberOfParkingSpots()));
	}

	[Fact]
	public void StandsAreSavedAndResumed()
	{
		string folder = Application.persistentDataPath;
		Player.SetMoney(1000000L);
		Stand(1).StartBuilding();
		Wait(Stand(1).finalBuildingTimeInSeconds / 2);
		float passed = Stand(1).buildingTimePassed;
		Host.Program.Quit();
		Engine.Fresh();
		Application.persistentDataPath = folder;
		Host.Program.Start();
		Wait(2);
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Equal(StandState.Building, Stand(1).state);
		Assert.True(Stand(1).buildingTimePassed >= passed);
		Wait(Stand(1).finalBuildingTimeInSeconds);
		Assert.True(Stand(1).WasBuilt());
		Assert.Equal(StandState.Available, Stand(2).state);
	}

	[Fact]
	public void ATapOnTheSaleBarSpeedsTheSale()
	{
		ParkingCar car = ParkACar();
		WaitUntilParked(car);
		GameObject bar = Parking.appearance.progressbar.gameObject;
		for (int i = 0; i < 40; i++) bar.SendMessage("OnMouseDown");
		ulong before = Money;
		Wait(1);
		Assert.True(car == null || car.isMovingAway);
		Assert.True(Money >= before + (ulong)car.price);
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
		Stand(1).gameObject.SendMessage("OnMouseDown");
		Assert.Equal(taps + 1, Stand(1).productionTaps);
		Wait(80);
		Assert.True(Money > before);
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
		for (int i = 0; i < 200 && Stand(1).subassembly != null; i++) Stand(1).gameObject.SendMessage("OnMouseDown");
		Wait(30);
		Assert.True(Money > before);
		Assert.Empty(Parking.parkingCars);
	}

	[Fact]
	public void ACarIsPricedBetweenItsMinimumAndMaximumByItsPerfectParts()
	{
		CarInformation info = Singleton<Production>.Instance.currentlyManufacturedCar;
		Parking.CreateParkingCar(new SubassemblyData { carInformation = info, idealPoints = 0 }, true);
		Parking.CreateParkingCar(new SubassemblyData { carInformation = info, idealPoints = 5 }, true);
		Assert.Equal(info.MinPrice(), Parking.parkingCars[0].price);
		Assert.Equal(info.MaxPrice(), Parking.parkingCars[1].price);
		Assert.Equal(2 * info.MinPrice(), info.MaxPrice());
		Assert.Equal(1000L, Singleton<CarSeller>.Instance.GetCarOrSubassemblyPrice(1000L));
	}

	[Fact]
	public void EachSpeedUpTakesThreePercentOfTheSellingTimeOnce()
	{
		ParkingCar car = ParkACar();
		WaitUntilParked(car);
		Wait(0.2f);
		float sellingTime = car.sellingTime;
		Singleton<CarSeller>.Instance.SpeedUp();
		Singleton<CarSeller>.Instance.SpeedUp();
		Wait(sellingTime * (1f - 0.06f) - 1f);
		Assert.Equal(ParkingCarState.Parked, car.state);
		Wait(1.5f);
		Assert.True(car == null || car.isMovingAway);
	}

	[Fact]
	public void RandomCarsForTheMerchantAreNoMoreThanThereAreToSell()
	{
		WaitUntilParked(ParkACar());
		Assert.Empty(Parking.GetRandomParkingCars(1f));
		WaitUntilParked(ParkACar());
		Assert.Single(Parking.GetRandomParkingCars(1f));
	}
}
