/*
 * These tests check a car's upgrade rows and the scientists who develop the next car. Each test
 * resets the engine, starts a server, registers a "Designer" and gives 100,000,000 money, so
 * prices never run short unless a test sets the balance to zero. Rows are reached by path under
 * the panels that PanelManager holds, and clicks go through the Button or its onClick.
 */
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Car development: the upgrade rows of a car, and the scientists.</summary>
[Collection("engine")]
public class CarDevelopmentTests : System.IDisposable
{
	readonly RunningServer server;

	public CarDevelopmentTests()
	{
		Engine.Fresh();
		server = TestServer.Start();
		TestServer.Register("Designer");
		Player.SetMoney(100000000L);
	}

	public void Dispose() { server.Dispose(); }

	static Scientists Scientists { get { return Singleton<Scientists>.Instance; } }

	static GameObject PanelObject(Panel panel)
	{
		return Singleton<PanelManager>.Instance.panelContainers.First(x => x.type == panel).panelGameObjectsContainer.panel;
	}

	static Button PanelButton(Panel panel, string path) { return PanelObject(panel).transform.Find(path).GetComponent<Button>(); }

	// The rows of the upgrades panel, under the names the build keeps hidden.
	const string carValueRow = "mu must be 1 or -1/Upgrade";
	const string projectDevelopmentRow = "t/Upgrade";
	const string constructionTimeRow = "DSA/Upgrade";

	[Fact]
	public void EachRowRaisesItsLevelAndTheCarPriceForItsMoney()
	{
		CarInformation car = Singleton<Production>.Instance.currentlyManufacturedCar;
		Assert.StartsWith("ok", Host.Program.Command("call ProductionPanel.ShowAllCarsPanel true"));
		// The row of the car now in production is found by its id under the all-cars list.
		PanelButton(Panel.AllCars, "Mask/Content/" + car.id + "/Upgrades").OnPointerClick(null);
		Assert.True(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.UpgradesOfCar));

		long maxPrice = car.MaxPrice();
		ulong money = Singleton<Player>.Instance.money;
		// The price of upgrade 0 is read before the click, since the click raises the level it
		// depends on.
		long price = Singleton<Production>.Instance.GetPriceOfUpgrade(car, 0);
		PanelButton(Panel.UpgradesOfCar, carValueRow).OnPointerClick(null);
		Assert.Equal(1, car.carValueLevel);
		Assert.True(car.MaxPrice() > maxPrice);
		Assert.Equal(money - (ulong)price, Singleton<Player>.Instance.money);
		Assert.Contains(DisplayedAmount.GetDisplayedAmount(car.MaxPrice()), Host.Program.Command("show"));

		long minPrice = car.MinPrice();
		PanelButton(Panel.UpgradesOfCar, projectDevelopmentRow).OnPointerClick(null);
		PanelButton(Panel.UpgradesOfCar, constructionTimeRow).OnPointerClick(null);
		// The project-development and construction-time rows together raise the minimum price and
		// the construction-time level.
		Assert.True(car.MinPrice() > minPrice);
		Assert.Equal(1, car.carConstructionTimeLevel);
	}

	[Fact]
	public void TooLittleMoneyRefusesAnUpgrade()
	{
		CarInformation car = Singleton<Production>.Instance.currentlyManufacturedCar;
		Player.SetMoney(0L);
		Singleton<ProductionPanel>.Instance.ShowUpgradesOfCarPanel(car);
		Button upgrade = PanelButton(Panel.UpgradesOfCar, carValueRow);
		Assert.False(upgrade.interactable);
		// onClick.Invoke skips the interactable check, so the unchanged level and balance show the
		// game's own money check.
		upgrade.onClick.Invoke();
		Assert.Equal(0, car.carValueLevel);
		Assert.Equal(0UL, Singleton<Player>.Instance.money);
	}

	[Fact]
	public void AScientistIsHiredForMoneyAndTheTimeCutForCrystals()
	{
		Assert.StartsWith("ok", Host.Program.Command("call ScientistsPanel.ShowPanel"));
		ScientistsPanelUI ui = PanelObject(Panel.Scientists).GetComponent<ScientistsPanelUI>();
		ulong money = Singleton<Player>.Instance.money;
		ui.hireScientist.OnPointerClick(null);
		Assert.Equal(2, Scientists.data.numberOfScientists);
		// Hiring takes the scientists from 1 to 2 and costs 3000.
		Assert.Equal(money - 3000UL, Singleton<Player>.Instance.money);
		ui = PanelObject(Panel.Scientists).GetComponent<ScientistsPanelUI>();
		Assert.Equal("2", ui.numberOfScientists.text);

		Player.SetCrystals(20);
		ui.reduceTime.OnPointerClick(null);
		// Paying 7 of 20 crystals leaves 13 and cuts the time from 7 to 6.8, compared to three
		// decimals.
		Assert.Equal(6.8f, Scientists.data.time, 3);
		Assert.Equal(13L, Singleton<Player>.Instance.crystals);
	}

	[Fact]
	public void NeitherAScientistNorATimeCutIsGivenWithoutTheirPrice()
	{
		Player.SetMoney(0L);
		Player.SetCrystals(0);
		Host.Program.Command("call ScientistsPanel.ShowPanel");
		ScientistsPanelUI ui = PanelObject(Panel.Scientists).GetComponent<ScientistsPanelUI>();
		ui.hireScientist.OnPointerClick(null);
		Assert.Equal(1, Scientists.data.numberOfScientists);
		ui.reduceTime.OnPointerClick(null);
		// With nothing to pay, the time stays at 7.
		Assert.Equal(7f, Scientists.data.time);
	}

	[Fact]
	public void PointsEarnedWhileAwayDevelopTheNextCar()
	{
		Host.Program.Command("wait 1");
		Assert.True(Scientists.data.unlockingIsInProgress);
		// 180 points for 1260 seconds is one point per 7 seconds, the same 7 as the starting time
		// checked in the test above.
		Assert.Equal(180, Scientists.GetAndAddPointsInOfflineTime(1260));
		Host.Program.Command("wait 5");
		Assert.Equal(CarStatus.Developed, Singleton<Production>.Instance.cars.First(x => x.id == 1).carStatus);
		// Once the car is developed, the points go back to zero.
		Assert.Equal(0f, Scientists.data.points);
	}
}
