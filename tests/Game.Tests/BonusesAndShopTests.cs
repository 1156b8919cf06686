/*
 * These tests check the game's bonuses and shops by driving a freshly reset engine through a test
 * server and host commands. Each test starts the game, sets the player's crystals or the purchase
 * switch, opens a panel, then clicks its buttons or calls its methods. It then waits game time and
 * reads the singletons' state. The Collection attribute puts these tests with the other "engine"
 * classes, which xUnit never runs in parallel with each other, so they can share the one static
 * engine. UnityPurchasing.paid is shared static state: a test that sets it resets it in a finally
 * block, and every test starts with it false.
 */
using System.Globalization;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Bonuses, power-ups, the express line, daily and free rewards, the merchant, the crystal shop, codes and offers.</summary>
[Collection("engine")]
public class BonusesAndShopTests : System.IDisposable
{
	/// <summary>
	/// Set only by StartGame, so a test that never starts a game leaves it null; that is why
	/// Dispose uses the null-conditional call.
	/// </summary>
	RunningServer server;

	/// <summary>
	/// xUnit builds a new instance for every test, so the engine is reset and purchases are made to
	/// fail before each one.
	/// </summary>
	public BonusesAndShopTests()
	{
		Engine.Fresh();
		UnityPurchasing.paid = false;
	}

	public void Dispose() { server?.Dispose(); }

	/// <summary>
	/// The flag passed here turns on both the general and the daily-login shortened timers
	/// together.
	/// </summary>
	void StartGame(bool shorterTimes = false)
	{
		server = TestServer.Start();
		// The testers' switches, read by the scene's scripts when they start.
		TestServer.Register("Shopper", () =>
		{
			Singleton<Testing>.Instance.shorterTime = shorterTimes;
			Singleton<Testing>.Instance.dailyLoginShorterTime = shorterTimes;
		});
	}

	/// <summary>
	/// Invariant culture keeps the decimal point, so Wait(0.1f) sends "wait 0.1" and never "wait
	/// 0,1" under a comma locale.
	/// </summary>
	static void Wait(float seconds) { Host.Program.Command("wait " + seconds.ToString(CultureInfo.InvariantCulture)); }

	static Player Player { get { return Singleton<Player>.Instance; } }

	/// <summary>
	/// First throws if no container has this panel type, so a wrong panel fails the test at once.
	/// </summary>
	static Transform PanelObject(Panel panel)
	{
		return Singleton<PanelManager>.Instance.panelContainers.First(x => x.type == panel).panelGameObjectsContainer.panel.transform;
	}

	/// <summary>
	/// The Button's pointer handler is called directly with null event data; any path or component
	/// lookup that fails throws here.
	/// </summary>
	static void Click(Transform t, string path) { t.Find(path).GetComponent<Button>().OnPointerClick(null); }

	/// <summary>A tap on the live power-up's clickable part; the scene's power-ups lack that child of the prefab, so it is put under them.</summary>
	static void Tap(DefaultPowerup powerup)
	{
		GameObject clickable = new GameObject("Clickable");
		// The object is parented with worldPositionStays true, and the tap is the direct Click
		// call rather than an input event.
		clickable.transform.SetParent(powerup.transform);
		clickable.AddComponent<PowerupClickable>().Click();
	}

	[Fact]
	public void ABonusBoughtWithCrystalsDoublesTheEarningsWhileItLasts()
	{
		StartGame();
		global::Player.SetCrystals(100);
		// The price is read before the bonus, so the last assert can show an exact doubling.
		long price = Singleton<CarSeller>.Instance.GetCarOrSubassemblyPrice(1000);
		Assert.StartsWith("ok", Host.Program.Command("call BonusesPanel.ShowPanel"));

		Click(PanelObject(Panel.Bonuses), "Bonuses/17/Buy");

		// 100 crystals less the 10 that bonus row 17 costs leaves 90.
		Assert.Equal(90, Player.crystals);
		Assert.True(Singleton<Bonuses>.Instance.BonusToEarningsIsOn());
		Assert.Equal(price * 2, Singleton<CarSeller>.Instance.GetCarOrSubassemblyPrice(1000));
	}

	[Fact]
	public void ABonusIsRefusedWithoutEnoughCrystals()
	{
		StartGame();
		global::Player.SetCrystals(5);
		Host.Program.Command("call BonusesPanel.ShowPanel");

		Click(PanelObject(Panel.Bonuses), "Bonuses/17/Buy");

		// Five crystals are short of that price, so the balance and the bonus both stay as they
		// were.
		Assert.Equal(5, Player.crystals);
		Assert.False(Singleton<Bonuses>.Instance.BonusToEarningsIsOn());
	}

	[Fact]
	public void TheEarningsBonusForAnAdLastsTheFourHoursItPromises()
	{
		StartGame();
		Host.Program.Command("call BonusesPanel.ShowPanel");

		Click(PanelObject(Panel.Bonuses), "Bonuses/0/Buy");

		// The check passes from 3.9 to 4 hours: it leaves six minutes for the test's own running
		// time and fails anything over the promised four.
		Assert.InRange((Singleton<Bonuses>.Instance.timeWhenBonusToEarningsWillFinish - System.DateTime.UtcNow).TotalHours, 3.9, 4);
	}

	[Fact]
	public void ATappedKiteGivesFansAndATimedKiteDoubledByAnAdRunsTwiceAsLong()
	{
		StartGame(true);
		KitePowerup kite = Object.FindObjectsOfType<KitePowerup>().First(x => x.kitePowerupType == KitePowerupType.MoreFans);
		// Flying: it has left its place off the screen for one of the kites' places.
		for (int i = 0; i < 600 && kite.transform.position == PowerupsController.initialPosition; i++) Wait(0.1f);
		Assert.NotEqual(PowerupsController.initialPosition, kite.transform.position);
		long fans = Player.fans;

		Tap(kite);
		// A tap gives between 5 and 24 fans.
		Assert.InRange(Player.fans, fans + 5, fans + 24);

		KitePowerup timed = Object.FindObjectsOfType<KitePowerup>().First(x => x.kitePowerupType == KitePowerupType.CheaperBuildingsUpgrade);
		for (int i = 0; i < 600 && timed.transform.position == PowerupsController.initialPosition; i++) Wait(0.1f);
		Tap(timed);
		Click(PanelObject(Panel.DoublePowerup), "doubleButton");
		Wait(1);
		// The three checks fall at 1, duration+6 and 2·duration+6 seconds after the doubling. For
		// example, with a duration of 30 they fall at 1, 36 and 66 s: the doubled 60 s has ended
		// only at the last check. A bonus that was not doubled would already have ended at 36.
		Assert.Equal(timed.bonusFactor, Singleton<PowerupsController>.Instance.GetCheaperBuildingsUpgradeFactor());
		Wait(timed.duration + 5);
		Assert.Equal(timed.bonusFactor, Singleton<PowerupsController>.Instance.GetCheaperBuildingsUpgradeFactor());
		Wait(timed.duration);
		Assert.Equal(1f, Singleton<PowerupsController>.Instance.GetCheaperBuildingsUpgradeFactor());

		// A kite taken again while its bonus runs starts its time anew.
		Singleton<PowerupBonuses>.Instance.ActivateKiteBonus(timed);
		Wait(timed.duration / 2);
		Singleton<PowerupBonuses>.Instance.ActivateKiteBonus(timed);
		// The check falls at 5/4 of the duration after the first start, past its end, but only 3/4
		// into the restarted time.
		Wait(timed.duration * 3 / 4);
		Assert.Equal(timed.bonusFactor, Singleton<PowerupsController>.Instance.GetCheaperBuildingsUpgradeFactor());
	}

	[Fact]
	public void TheExpressLineDoublesTheSpeedForFiveMinutesAfterAnAd()
	{
		StartGame();
		Assert.StartsWith("ok", Host.Program.Command("call ExpressLinePanel.ShowPanel"));

		Click(PanelObject(Panel.ExpressLine), "watchAd");
		Wait(1);
		Assert.Equal(2f, OfflineIncomeManager.timeScale);
		// Together with the first second this is 341 s, just past the five minutes of doubled
		// speed.
		Wait(340);
		Assert.Equal(1f, OfflineIncomeManager.timeScale);
	}

	[Fact]
	public void TheDailyRewardIsCollectedOnceWhenItsTimeComes()
	{
		StartGame(true);
		// Recorded to show that the daily reward gives no crystals.
		long crystals = Player.crystals;
		ulong money = Player.money;
		Host.Program.Command("call DailyLoginPanel.ShowPanel");
		Host.Program.Command("call DailyLogin.CollectReward");
		// Before its time comes, the collect call changes nothing.
		Assert.Equal(money, Player.money);

		// This moves the player's clock 15 seconds ahead, enough under the shortened daily timer.
		Player.serverTimeOffsetInSeconds = 15;
		Host.Program.Command("call DailyLoginPanel.ShowPanel");
		Host.Program.Command("call DailyLogin.CollectReward");
		Assert.True(Player.money > money);
		money = Player.money;
		// A second collect on the same day gives nothing.
		Host.Program.Command("call DailyLogin.CollectReward");
		Assert.Equal(money, Player.money);
		Assert.Equal(crystals, Player.crystals);
	}

	[Fact]
	public void TheFreeCrystalsBoxGivesFiveCrystalsAndWaitsFiveMinutes()
	{
		StartGame();
		Button box = GameObject.Find("Free crystals box").transform.Find("button").GetComponent<Button>();
		Assert.False(box.interactable);
		// Its five minutes run on the clock, not on game time.
		Player.serverTimeOffsetInSeconds = 5 * 60 + 1;
		// Two seconds of game time let the box read the moved clock.
		Wait(2);
		Assert.True(box.interactable);
		long crystals = Player.crystals;

		Assert.StartsWith("ok", Host.Program.Command("call FreeCrystalsBox.Collect"));
		Wait(2);
		Assert.Equal(crystals + 5, Player.crystals);
		// A second collect is refused by the button, shut until the next five minutes have run.
		Assert.False(box.interactable);
	}

	[Fact]
	public void TheMerchantBuysCarsFromTheCarParkAtHisPrice()
	{
		StartGame();
		Parking parking = Singleton<Parking>.Instance;
		// Four cars of the model now in production are put in the car park.
		for (int i = 0; i < 4; i++) parking.CreateParkingCar(new SubassemblyData { carInformation = Singleton<Production>.Instance.currentlyManufacturedCar }, true);
		Wait(2);
		ulong money = Player.money;
		// This snapshot is taken before the sale, so the checks see the same cars whatever the
		// sale does to parkingCars.
		ParkingCar[] cars = parking.parkingCars.ToArray();
		Assert.StartsWith("ok", Host.Program.Command("call MerchantPanel.ShowPanel"));

		Click(PanelObject(Panel.Merchant), "Yes");

		var sold = cars.Where(x => x.soldToMerchant).ToList();
		Assert.NotEmpty(sold);
		// The money grows by exactly the merchant's price for the cars he took.
		Assert.Equal(money + (ulong)parking.GetPriceOfCars(sold), Player.money);
		Assert.All(sold, x => Assert.True(x.isMovingAway));
	}

	[Fact]
	public void ACrystalPurchaseIsRefusedUnpaidAndPaysCrystalsWhenPaid()
	{
		StartGame();
		long crystals = Player.crystals;
		Host.Program.Command("call BuyingCrystalsPanel.Show");

		// The host call itself succeeds while the purchase fails; the failure is seen only in the
		// unchanged balance and the text shown.
		Assert.StartsWith("ok", Host.Program.Command("call BuyingCrystals.Buy 125"));
		Assert.Equal(crystals, Player.crystals);
		Assert.Contains("Nie udało się zakupić kryształów", Host.Program.Command("show"));

		UnityPurchasing.paid = true;
		// The finally block resets the switch even if the call throws, so later tests start
		// unpaid.
		try { Host.Program.Command("call BuyingCrystals.Buy 125"); } finally { UnityPurchasing.paid = false; }
		Assert.Equal(crystals + 125, Player.crystals);
	}

	[Fact]
	public void TheGreatOfferIsRefusedUnpaidAndGivesItsCrystalsAndBoxesWhenPaid()
	{
		StartGame();
		long crystals = Player.crystals;
		// The store's price labels are empty here, as in the editor, where the panel reads its own price.
		Application.platform = RuntimePlatform.WindowsEditor;
		// The platform is restored after the panel is shown, whatever the call did.
		try { Assert.StartsWith("ok", Host.Program.Command("call GreatOfferPanel.ShowPanel")); } finally { Application.platform = RuntimePlatform.LinuxPlayer; }
		Button buy = PanelObject(Panel.GreatOffer).GetComponent<GreatOfferPanelUI>().buy.GetComponent<Button>();

		buy.OnPointerClick(null);
		Assert.Equal(crystals, Player.crystals);
		Assert.False(Singleton<RawMaterials>.Instance.AllBoxesWereBought());

		UnityPurchasing.paid = true;
		try { buy.OnPointerClick(null); } finally { UnityPurchasing.paid = false; }
		// The paid offer gives 12000 crystals, all the boxes and the earnings bonus together.
		Assert.Equal(crystals + 12000, Player.crystals);
		Assert.True(Singleton<RawMaterials>.Instance.AllBoxesWereBought());
		Assert.True(Singleton<Bonuses>.Instance.BonusToEarningsIsOn());
	}

	[Fact]
	public void AWrongRedeemCodeIsRefused()
	{
		StartGame();
		long crystals = Player.crystals;
		Assert.StartsWith("ok", Host.Program.Command("call RedeemCode.ShowPanel"));
		Transform panel = PanelObject(Panel.RedeemCode);
		// The text is set directly, without typing events.
		panel.Find("InputField").GetComponent<InputField>().text = "WRONG";

		Click(panel, "Confirm");
		// Like a button's onClick, the host's call reaches no private method: the reward stays behind the code check.
		Assert.StartsWith("error: no public method", Host.Program.Command("call RedeemCode.OnCodeIsCorrect"));

		Assert.Equal(crystals, Player.crystals);
		Assert.Contains("Kod jest nieprawidłowy.", Host.Program.Command("show"));
		// The wrong code did not use up the reward, so it can still be collected.
		Assert.True(Singleton<RedeemCode>.Instance.CanRewardBeCollected());
	}

	[Fact]
	public void OurNewGameOfferGivesFiftyCrystalsOnce()
	{
		StartGame();
		long crystals = Player.crystals;
		Assert.StartsWith("ok", Host.Program.Command("call NewGameOffer.ClickOnOffer"));
		// The second click must add nothing: the balance rises by 50 only once.
		Host.Program.Command("call NewGameOffer.ClickOnOffer");
		Assert.Equal(crystals + 50, Player.crystals);
	}
}
