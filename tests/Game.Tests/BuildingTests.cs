/*
 * These tests check stand building and upgrades, the storehouse and car park upgrades, skipping
 * and cutting timers, raw material trade and repair. Each test gets a fresh engine, a server, a
 * player registered as "Builder" and a million money, so money checks subtract prices from
 * 1000000. The game is driven through host commands, direct button handlers and waits of game
 * time. WaitForTimer adds a margin to timer lengths, and the helpers build a first stand or
 * produce a part so the later tests start from a known state.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;
using GameServer;
using Xunit;

/// <summary>Building and upgrading stands, the storehouse and the car park; skipping timers; repair; raw materials.</summary>
[Collection("engine")]
public class BuildingTests : IDisposable
{
	readonly RunningServer server;

	/// <summary>
	/// Money is set after registration, so every test starts from exactly 1,000,000.
	/// </summary>
	public BuildingTests()
	{
		Engine.Fresh();
		server = TestServer.Start();
		TestServer.Register("Builder");
		Player.SetMoney(1000000L);
	}

	public void Dispose() { server.Dispose(); }

	/// <summary>
	/// This fetches the stand object by its number from ProductionController.
	/// </summary>
	static Stand Stand(int number) { return Singleton<ProductionController>.Instance.GetStand(number); }

	static ulong Money { get { return Singleton<Player>.Instance.money; } }

	static Button PanelButton(Panel panel, string path)
	{
		// The lookup follows the same panel container chain as the other test classes; a missing
		// panel type throws in First.
		return Singleton<PanelManager>.Instance.panelContainers.First(x => x.type == panel).panelGameObjectsContainer.panel.transform.Find(path).GetComponent<Button>();
	}

	static Button TimerButton(GameObject timerContainer, string path)
	{
		return timerContainer.transform.Find(path).GetComponent<Button>();
	}

	static void Wait(float seconds) { Host.Program.Command("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

	/// <summary>A timer adds a second a tick, and a tick waits at least a second of frames: a tenth more is enough.</summary>
	static void WaitForTimer(float seconds) { Wait(seconds * 1.1f + 2f); }

	static Stand BuildFirstStand()
	{
		Stand stand = Stand(1);
		Object.FindObjectOfType<BuildOrUpgradeStandPanel>().ShowBuildPanel(stand);
		// onClick.Invoke runs the listeners without the Button's interactable check, so only the
		// game's own rules can refuse the payment.
		stand.payButton.GetComponent<Button>().onClick.Invoke();
		WaitForTimer(stand.finalBuildingTimeInSeconds);
		return stand;
	}

	static void BuyRawMaterial(int standNumber, int amount)
	{
		// The null first argument is passed as it stands, and the amount is units of that stand's
		// material.
		Singleton<Storehouse>.Instance.GetRawMaterial(standNumber).Buy(null, amount);
	}

	[Fact]
	public void BuildingAStandTakesItsPriceAndPutsItToWorkWhenTheTimerEnds()
	{
		Stand stand = Stand(1);
		bool built = false;
		// The listener only sets a flag, read after the timer.
		EventManager.AddListener("Stand:built", () => built = true);
		Assert.StartsWith("ok", Host.Program.Command("call BuildOrUpgradeStandPanel.ShowBuildPanel 0"));
		Assert.Contains(DisplayedAmount.GetDisplayedAmount(stand.buildingPrice), Host.Program.Command("show"));
		stand.payButton.GetComponent<Button>().onClick.Invoke();
		// Paying closes the build panel at once, while the stand only enters Building.
		Assert.False(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.BuildStand));
		Assert.Equal(StandState.Building, stand.state);
		WaitForTimer(stand.finalBuildingTimeInSeconds);
		Assert.True(stand.WasBuilt());
		Assert.True(built);
		// The building price leaves the account once, when the pay button is pressed.
		Assert.Equal(1000000UL - (ulong)stand.buildingPrice, Money);
	}

	[Fact]
	public void UpgradingAStandTakesThePriceOfTheNextLevelAndRaisesItsLevelAfterTheTimer()
	{
		Stand stand = BuildFirstStand();
		ulong before = Money;
		// This is the price of going to level 1, read before paying so the shown text and the
		// deduction can be checked.
		long price = Singleton<UpgradeTimeAndPrice>.Instance.GetStandUpgradePrice(1);
		Assert.StartsWith("ok", Host.Program.Command("call BuildOrUpgradeStandPanel.ShowUpgradePanel 0"));
		Assert.Contains(DisplayedAmount.GetDisplayedAmount(price), Host.Program.Command("show"));
		stand.payButton.GetComponent<Button>().onClick.Invoke();
		Assert.Equal(before - (ulong)price, Money);
		Assert.True(stand.upgradingInProgress);
		WaitForTimer(Singleton<UpgradeTimeAndPrice>.Instance.GetStandUpgradeTime(1));
		Assert.Equal(1, stand.level);
		Assert.False(stand.upgradingInProgress);
	}

	[Fact]
	public void TooLittleMoneyLeavesTheBuildAndUpgradeButtonsDisabled()
	{
		Player.SetMoney(0L);
		Stand stand = Stand(1);
		Object.FindObjectOfType<BuildOrUpgradeStandPanel>().ShowBuildPanel(stand);
		Button build = stand.payButton.GetComponent<Button>();
		Assert.False(build.interactable);
		// OnPointerClick goes through the Button itself, so a disabled button must leave the stand
		// and the money unchanged.
		build.OnPointerClick(null);
		Assert.Equal(StandState.Available, stand.state);
		Object.FindObjectOfType<UpgradeParkingOrStorehouse>().ShowUpgradeStorehousePanel();
		Button upgrade = PanelButton(Panel.UpgradeStorehouse, "Upgrade button");
		Assert.False(upgrade.interactable);
		upgrade.OnPointerClick(null);
		Assert.False(Singleton<Storehouse>.Instance.upgradingInProgress);
		Assert.Equal(0UL, Money);
	}

	[Fact]
	public void SkippingAStandsUpgradeTakesTheCrystalsAndFinishesIt()
	{
		Stand stand = BuildFirstStand();
		Player.SetCrystals(10L);
		Assert.StartsWith("ok", Host.Program.Command("call Stand.StartUpgrading"));
		// One second lets the upgrade timer start before its skip button is pressed.
		Wait(1f);
		TimerButton(stand.appearance.timerContainer, "Skip currency button").onClick.Invoke();
		Wait(2f);
		Assert.Equal(1, stand.level);
		// Ten crystals less the skip price for level 1 remain.
		Assert.Equal(10L - Singleton<UpgradeTimeAndPrice>.Instance.AmountOfCrystalsToSkipUpgradeOfStand(1), Singleton<Player>.Instance.crystals);
	}

	[Fact]
	public void TooFewCrystalsSkipNothing()
	{
		Player.SetCrystals(0L);
		Object.FindObjectOfType<UpgradeParkingOrStorehouse>().ShowUpgradeParkingPanel();
		PanelButton(Panel.UpgradeParking, "Upgrade button").onClick.Invoke();
		Wait(1f);
		// With no crystals the skip is refused: the upgrade runs on, with time still left, and the
		// balance stays at zero.
		TimerButton(Parking.Instance.appearance.timerContainer, "Skip currency button").onClick.Invoke();
		Assert.True(Parking.Instance.upgradingInProgress);
		Assert.True(Parking.Instance.upgradingTimePassed < Parking.Instance.upgradingTimeInSeconds);
		Assert.Equal(0L, Singleton<Player>.Instance.crystals);
	}

	[Fact]
	public void AnAdCutsTheStorehouseUpgradeBy45PercentAndTheUpgradeGivesTheNewCapacity()
	{
		Storehouse storehouse = Singleton<Storehouse>.Instance;
		int capacity = storehouse.GetCapacity();
		bool completed = false;
		EventManager.AddListener("Storehouse:upgradeCompleted", () => completed = true);
		Host.Program.Command("call UpgradeParkingOrStorehouse.ShowUpgradeStorehousePanel");
		PanelButton(Panel.UpgradeStorehouse, "Upgrade button").onClick.Invoke();
		Assert.Equal(1000000UL - (ulong)Singleton<UpgradeTimeAndPrice>.Instance.GetParkingAndStorehouseUpgradePrice(1), Money);
		float passed = storehouse.upgradingTimePassed;
		TimerButton(storehouse.appearance.timerContainer, "Reduce by 45% button").onClick.Invoke();
		// The time passed jumps by 45% of the whole upgrade, less 0.01 for float error. For
		// example, a 100 s upgrade must gain at least 44.99 s.
		Assert.True(storehouse.upgradingTimePassed >= passed + 0.45f * storehouse.upgradingTimeInSeconds - 0.01f);
		// Only the remaining 55% of the time is waited.
		WaitForTimer(storehouse.upgradingTimeInSeconds * 0.55f);
		Assert.True(completed);
		Assert.Equal(1, storehouse.level);
		// The new capacity is the old one plus the capacity added at level 0.
		Assert.Equal(capacity + storehouse.GetAddedCapacity(0), storehouse.GetCapacity());
	}

	[Fact]
	public void UpgradingTheCarParkAddsItsParkingSpots()
	{
		int spots = Parking.Instance.parkingSpotsNumber;
		Host.Program.Command("call UpgradeParkingOrStorehouse.ShowUpgradeParkingPanel");
		PanelButton(Panel.UpgradeParking, "Upgrade button").onClick.Invoke();
		WaitForTimer(Singleton<UpgradeTimeAndPrice>.Instance.GetParkingAndStorehouseUpgradeTime(1));
		Assert.Equal(1, Parking.Instance.level);
		Assert.Equal(spots + Parking.Instance.spotsAddedAfterEachUpgrade, Parking.Instance.parkingSpotsNumber);
	}

	[Fact]
	public void QuickButtonsBuyRawMaterialForTheStandAndAStandWithoutItStops()
	{
		Stand stand = BuildFirstStand();
		Wait(1f);
		// A new stand with no raw material is in NoMaterials after a second.
		Assert.Equal(StandState.NoMaterials, stand.state);
		RawMaterial rawMaterial = Singleton<Storehouse>.Instance.GetRawMaterial(1);
		ulong before = Money;
		Assert.StartsWith("ok", Host.Program.Command("call QuickButtons.OnClick 25"));
		Assert.Equal(25, rawMaterial.quantity);
		// 25 units cost 25 times the unit price.
		Assert.Equal(before - (ulong)(25 * rawMaterial.GetPrice()), Money);
		Wait(1f);
		Assert.NotEqual(StandState.NoMaterials, stand.state);
	}

	[Fact]
	public void TheRawMaterialsPanelBuysAndSellsTheMaterialOfABuiltStandAndShowsTheStock()
	{
		BuildFirstStand();
		RawMaterial rawMaterial = Singleton<Storehouse>.Instance.GetRawMaterial(1);
		Assert.StartsWith("ok", Host.Program.Command("call RawMaterials.ShowPanel True"));
		// The stock shows as count over 100, before and after one unit is bought.
		Assert.Contains("0/100", Host.Program.Command("show"));
		string row = "Scroll rect/Mask/Content/Raw material container 1/Can buy or sell raw material/Buttons/";
		ulong before = Money;
		PanelButton(Panel.RawMaterials, row + "Buy").onClick.Invoke();
		Assert.Equal(1, rawMaterial.quantity);
		Assert.Equal(before - (ulong)rawMaterial.GetPrice(), Money);
		Assert.Contains("1/100", Host.Program.Command("show"));
		PanelButton(Panel.RawMaterials, row + "Sell").onClick.Invoke();
		Assert.Equal(0, rawMaterial.quantity);
		// The buy and the sell net to the sell price less the buy price.
		Assert.Equal(before - (ulong)rawMaterial.GetPrice() + (ulong)rawMaterial.sellPrice, Money);
	}

	[Fact]
	public void AFullStorehouseRefusesMoreRawMaterial()
	{
		Storehouse storehouse = Singleton<Storehouse>.Instance;
		bool refused = false;
		EventManager.AddListener("Storehouse:notEnoughPlace", () => refused = true);
		// This fills the storehouse to capacity with material 1, so even one unit of material 2 is
		// refused, with the event raised, no stock and no charge.
		BuyRawMaterial(1, storehouse.GetCapacity());
		ulong before = Money;
		BuyRawMaterial(2, 1);
		Assert.True(refused);
		Assert.Equal(0, storehouse.GetRawMaterial(2).quantity);
		Assert.Equal(before, Money);
		Assert.False(storehouse.ThereIsEnoughCapacity(1));
	}

	[Fact]
	public void AStandMakesNoPartWhileItIsUpgradedAndWorksAgainAfter()
	{
		Stand stand = BuildFirstStand();
		BuyRawMaterial(1, 50);
		ProductionLineTests.EmployWorkerAt(stand);
		Wait(10f);
		Assert.Equal(StandState.Production, stand.state);
		stand.StartUpgrading();
		int units = stand.unitsProduced;
		// Five seconds before the upgrade ends the stand still makes nothing; the 60 s after that
		// carry it past the end and into production.
		Wait(stand.upgradingTimeInSeconds - 5f);
		Assert.Equal(StandState.Upgrading, stand.state);
		Assert.Equal(units, stand.unitsProduced);
		Wait(60f);
		Assert.Equal(1, stand.level);
		Assert.True(stand.unitsProduced > units);
	}

	/// <summary>The stand's part finished by taps, from a unit short of the given count.</summary>
	static void ProducePartAt(Stand stand, int unitsProduced)
	{
		// The count is set one short and taps are sent until enough have been made; each tap must
		// raise productionTaps, or the loop never ends.
		stand.data.unitsProduced = unitsProduced - 1;
		while (stand.productionTaps < stand.productionTapsNeeded) stand.gameObject.SendMessage("OnMouseDown");
		Wait(1f);
		Assert.Equal(unitsProduced, stand.unitsProduced);
	}

	[Fact]
	public void AStandAtLevelThreeWarnsIsRepairedAndBreaksWhereItsLevelsDurabilityRunsOut()
	{
		Stand stand = BuildFirstStand();
		Player.SetCrystals(1000L);
		// Three upgrades are skipped with crystals, so the stand reaches level three.
		for (int level = 1; level <= 3; level++)
		{
			stand.StartUpgrading();
			Wait(1f);
			TimerButton(stand.appearance.timerContainer, "Skip currency button").onClick.Invoke();
			Wait(2f);
		}
		Assert.Equal(3, stand.level);
		BuyRawMaterial(1, 50);
		Wait(10f);

		// At the minimum durability the stand only warns and is not broken, and it can be
		// repaired.
		ProducePartAt(stand, stand.GetDurabilityMin());
		Assert.NotEqual(StandState.Broken, stand.state);
		TapRepairButton(stand);

		Wait(10f);
		// At the maximum durability the stand breaks.
		ProducePartAt(stand, stand.GetDurabilityMax());
		Assert.Equal(StandState.Broken, stand.state);
		TapRepairButton(stand);
		Assert.NotEqual(StandState.Broken, stand.state);
	}

	/// <summary>The shown repair button tapped until the stand is repaired: a tap short of its count repairs nothing.</summary>
	internal static void TapRepairButton(Stand stand)
	{
		// For example, with 5 hits, 4 clicks leave the count unchanged and the fifth resets it to
		// zero and hides the button.
		int taps = stand.appearance.repairButton.GetComponent<RepairButton>().Hits;
		for (int i = 1; i < taps; i++) Assert.Equal("ok", Host.Program.Command("click Stand 1/repairButton"));
		Assert.NotEqual(0, stand.unitsProduced);
		Assert.Equal("ok", Host.Program.Command("click Stand 1/repairButton"));
		Assert.Equal(0, stand.unitsProduced);
		Assert.False(stand.appearance.repairButton.activeSelf);
	}
}
