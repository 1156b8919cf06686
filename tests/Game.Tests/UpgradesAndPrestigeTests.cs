/*
 * These tests check quick upgrades, the piggy bank filled by them, selling the factory for
 * prestige, and bankruptcy. The constructor resets the engine, sets the purchase flag
 * UnityPurchasing.paid to false, starts a server and registers "Tycoon", so every test starts from
 * an unpaid store and a fresh server that Dispose stops. A test that sets paid to true resets it
 * in a finally block so that the tests after it still see unpaid purchases.
 */
using System.Globalization;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Quick upgrades and the piggy bank, prestige (selling the factory for the next city), bankruptcy.</summary>
[Collection("engine")]
public class UpgradesAndPrestigeTests : System.IDisposable
{
	readonly RunningServer server;

	public UpgradesAndPrestigeTests()
	{
		Engine.Fresh();
		UnityPurchasing.paid = false;
		server = TestServer.Start();
		TestServer.Register("Tycoon");
	}

	public void Dispose() { server.Dispose(); }

	static void Wait(float seconds) { Host.Program.Command("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

	static Player Player { get { return Singleton<Player>.Instance; } }

	static QuickUpgrades QuickUpgrades { get { return Singleton<QuickUpgrades>.Instance; } }

	static GameObject PanelObject(Panel panel)
	{
		return Singleton<PanelManager>.Instance.panelContainers.First(x => x.type == panel).panelGameObjectsContainer.panel;
	}

	[Fact]
	public void ABoughtQuickUpgradeRaisesItsLevelFillsThePiggyBankAndRaisesTheIncome()
	{
		// The "true" text is passed as the argument of ShowPanel.
		Assert.StartsWith("ok", Host.Program.Command("call QuickUpgradesPanel.ShowPanel true"));
		Assert.Contains("Era 1", Host.Program.Command("show"));
		// The era's first card: the income upgrade paid in money.
		QuickUpgradeData income = QuickUpgrades.GetUpgradeData(0);
		Assert.Equal(QuickUpgradeType.IncomeMultiplier, income.type);
		long before = Singleton<CarSeller>.Instance.GetCarOrSubassemblyPrice(1000);
		ulong money = Player.money;

		// On screen the cards are numbered from 1, so "Upgrade 1/buy" is the card at index 0.
		Assert.Equal("ok", Host.Program.Command("click Upgrade 1/buy"));

		Assert.Equal(1, income.level);
		// The first level costs 500 money and puts one crystal in the piggy bank.
		Assert.Equal(money - 500, Player.money);
		Assert.Equal(1, QuickUpgrades.GetCrystalsReward());
		// Level 1 raises prices by 1% with integer division, so a price of 2000 becomes 2020.
		Assert.Equal(before * 101 / 100, Singleton<CarSeller>.Instance.GetCarOrSubassemblyPrice(1000));
	}

	[Fact]
	public void ThePiggyBankIsRefusedUnpaidAndPaysItsCrystalsWhenPaid()
	{
		// Two levels of the upgrade at index 5 are bought directly, leaving 2 crystals in the
		// piggy bank, which the panel shows next to the crystal sprite.
		QuickUpgrades.BuyLevel(QuickUpgrades.GetUpgradeData(5));
		QuickUpgrades.BuyLevel(QuickUpgrades.GetUpgradeData(5));
		long crystals = Player.crystals;
		Assert.StartsWith("ok", Host.Program.Command("call PiggyBankPanel.ShowPanel"));
		Assert.Contains("2 " + Sprites.crystalsSprite, Host.Program.Command("show"));
		Button buy = PanelObject(Panel.PiggyBank).GetComponent<PiggyBankPanelUI>().buy.GetComponent<Button>();

		// While the purchase is unpaid, the click changes neither the crystals nor the piggy bank.
		buy.OnPointerClick(null);
		Assert.Equal(crystals, Player.crystals);
		Assert.Equal(2, QuickUpgrades.GetCrystalsReward());

		UnityPurchasing.paid = true;
		// The finally block restores the unpaid flag even if the click throws.
		try { buy.OnPointerClick(null); } finally { UnityPurchasing.paid = false; }
		Assert.Equal(crystals + 2, Player.crystals);
		Assert.Equal(0, QuickUpgrades.GetCrystalsReward());
	}

	[Fact]
	public void SellingTheFactoryMovesToTheNextCityWithPrestigeAndItsRewards()
	{
		Map map = Singleton<Map>.Instance;
		// The earnings are set exactly to the required amount to show that equal is enough. One
		// less is refused in the test that follows.
		Player.SetEarnedMoneyCurrentPrestige(map.GetMoneyRequired());
		ulong startMoney = map.GetStartMoney();
		// The expected values are taken before the sale, while the Map still refers to the current
		// city.
		long crystals = Player.crystals + map.GetCrystals();

		Assert.StartsWith("ok", Host.Program.Command("call Map.SellFactory"));
		// The wait lets the Game scene load again for the next city.
		Wait(1);

		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Player.prestige);
		Assert.Equal(startMoney, Player.money);
		Assert.Equal(crystals, Player.crystals);
		// The earnings of the new city start again; the start money counts among them.
		Assert.Equal(startMoney, Player.earnedMoneyCurrentPrestige);
		Assert.True(Player.percentOfIncreasePriceOfCars > 0f);
		Assert.Contains("Prestiż: 1", Host.Program.Command("show"));
	}

	[Fact]
	public void TheFactoryCannotBeSoldBeforeTheCitysEarningsAreReached()
	{
		Player.SetEarnedMoneyCurrentPrestige(Singleton<Map>.Instance.GetMoneyRequired() - 1);
		ulong money = Player.money;

		Host.Program.Command("call Map.SellFactory");

		Assert.Equal(0, Player.prestige);
		Assert.Equal(money, Player.money);
	}

	[Fact]
	public void MoneyBelowZeroWithNothingToSellOffersBankruptcyAndNewGameStartsAgain()
	{
		// Going from 1000 to 500 stays above zero, so no bankruptcy panel appears.
		Player.SetMoney(1000L);
		Player.SubtractMoney(500L);
		Wait(1);
		Assert.False(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Bankruptcy));

		// Going from 100 down by 500 drops below zero, which sets the negative flag and opens the
		// bankruptcy panel.
		Player.SetMoney(100L);
		Player.SubtractMoney(500L);
		Wait(1);
		Assert.True(Player.hasNegativeAmountOfMoney);
		Assert.True(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Bankruptcy));

		Assert.StartsWith("ok", Host.Program.Command("click New game"));
		Wait(1);

		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.False(Player.hasNegativeAmountOfMoney);
		// A new game starts again at 10000 money with the flag cleared.
		Assert.Equal(10000UL, Player.money);
		Assert.False(Singleton<PanelManager>.Instance.IsPanelVisible(Panel.Bankruptcy));
	}
}
