/*
 * Holds the player's currencies, prestige, in-game clock and the saved state of each game system,
 * and copies every change to local save storage and, for the main currencies, to the server. Load
 * runs when the save-game loading event fires and fills all fields from JSON strings kept under
 * fixed keys; the matching Save methods write the same keys back. Money is kept as an unsigned
 * magnitude plus a separate negative flag, and the static Set, Add and Subtract helpers keep the
 * two in step while refreshing the top bar, animations, achievements and analytics. A coroutine
 * advances the game clock while the Game scene is active, and prestige or bankruptcy wipe the
 * saved keys of the factory systems.
 */
using System;
using System.Linq;

using UnityEngine;

using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

using UnityEngine.Purchasing;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Fabric.Crashlytics;

using I2.Loc;
using UnityEngine.UI;

using AnalyticsEvents;

using System.Security.Cryptography;

/// <summary>
/// Reached through Singleton&lt;Player&gt;.Instance or Player.Instance; the static helpers below
/// all work on that one instance, so it must exist before any of them is called.
/// </summary>
public class Player : Singleton<Player> {
	[HideInInspector]
	public string nick;
	[HideInInspector]
	public string countryCode;
	[HideInInspector]
	public string company;

	/// <summary>
	/// Each of these data objects is rebuilt in Load from the JSON saved under its own key; other
	/// systems read and change them in place and then pass them to the matching Save method.
	/// </summary>
	[HideInInspector]
	public BonusesData bonusesData;
	[HideInInspector]
	public MailboxData mailboxData;
	[HideInInspector]
	public DailyLoginData dailyLoginData;
	[HideInInspector]
	public TasksData tasksData;
	[HideInInspector]
	public ProductionControllerData productionControllerData;
	[HideInInspector]
	public StorehouseData storehouseData;
	[HideInInspector]
	public EraData eraData;
	[HideInInspector]
	public HumanResourcesData humanResourcesData;
	[HideInInspector]
	public ProductionData productionData;
	[HideInInspector]
	public ParkingData parkingData;
	[HideInInspector]
	public CarSellerData carSellerData;
	[HideInInspector]
	public SubassembliesData subassembliesData;
	[HideInInspector]
	public MerchantData merchantData;
	[HideInInspector]
	public QuickUpgradesData quickUpgradesData;
	[HideInInspector]
	public GreatOfferData greatOfferData;
	[HideInInspector]
	public ScientistsData scientistsData;
	[HideInInspector]
	public RawMaterialsData rawMaterialsData;

	/// <summary>
	/// In-game clock; it runs faster than real time and is saved as JSON under "dateTime".
	/// </summary>
	[HideInInspector]
	public DateTime dateTime;
	/// <summary>
	/// Start point for the Days achievement, whose amount is the whole number of in-game days
	/// between this and dateTime.
	/// </summary>
	[HideInInspector]
	public DateTime startOrCollectedOfDaysAchievementDateTime;

	/// <summary>
	/// Game seconds per real second; with 4, one real hour of offline time becomes four in-game
	/// hours.
	/// </summary>
	[HideInInspector]
	public float acceleration = 4;

	[HideInInspector]
	public TutorialData tutorialData;

	[HideInInspector]
	public BankruptcyData bankruptcyData;
	[HideInInspector]
	public AchievementsData achievementsData;

	[HideInInspector]
	public CompanyMembersData companyMembersData;
	[HideInInspector]
	public CompanyChatData companyChatData;

	[HideInInspector]
	public CompanyTasksData companyTasksData;

	[HideInInspector]
	public LeaveCompanyData leaveCompanyData;

	[HideInInspector]
	public TakingOverCompanyData takingOverCompanyData;

	[HideInInspector]
	public SettingsData settingsData;

	[HideInInspector]
	public CountriesNamesData countriesNamesData;

	[HideInInspector]
	public DetectionOfCheatingData detectionOfCheatingData;

	[HideInInspector]
	public ReportProblemData reportProblemData;
	[HideInInspector]
	public RedeemCodeData redeemCodeData;

	[HideInInspector]
	public EventsManagerData eventsManagerData;
	[HideInInspector]
	public OfflineIncomeManagerData offlineIncomeManagerData;
	[HideInInspector]
	public TournamentsData tournamentsData;
	[HideInInspector]
	public TournamentsOtherPlayersData tournamentsOtherPlayersData;

	/// <summary>
	/// While _hasNegativeAmountOfMoney is set, this holds the size of the debt rather than a
	/// balance, since a ulong cannot hold a negative value.
	/// </summary>
	[SerializeField]
	private ulong _money;
	
	[SerializeField]
	private ulong _earnedMoney;
	/// <summary>
	/// Earned since the last prestige; prestige and bankruptcy reset it to zero, while _earnedMoney
	/// keeps the lifetime total.
	/// </summary>
	[SerializeField]
	private ulong _earnedMoneyCurrentPrestige;

	[SerializeField]
	private long _crystals;

	[SerializeField]
	private long _fans;
	
	[SerializeField]
	private int _prestige;

	/// <summary>
	/// Grows by the amount granted at each prestige and is never reduced here.
	/// </summary>
	[SerializeField]
	private float _percentOfIncreasePriceOfCars;

	/// <summary>
	/// True while the player is in debt; Load restores it and every SetMoney call saves it.
	/// </summary>
	[SerializeField]
	private bool _hasNegativeAmountOfMoney;

	/// <summary>
	/// Used both as the starting money at registration and as the money left after bankruptcy:
	/// 10000.
	/// </summary>
	ulong changePerSecond = 10000;

	/// <summary>
	/// Set by the first UpdateDateTime run to get past its delay, so later starts of that coroutine
	/// (registration and Load can both start it) end without opening a second clock loop.
	/// </summary>
	bool hourChanged;
	/// <summary>
	/// Real seconds between clock ticks, set in Start to 60 / acceleration.
	/// </summary>
	float changedEconomicsCoef;

	/// <summary>
	/// Added to the device UTC time by DateTimeUtcNow to give the server's idea of now.
	/// </summary>
	public static double serverTimeOffsetInSeconds;

	/// <summary>
	/// Protected so that instances come only from the Singleton base.
	/// </summary>
	protected Player() {
	}

	/// <summary>
	/// Waits the given delay, then, as the only running loop, adds acceleration *
	/// changedEconomicsCoef game seconds per tick. With acceleration 4 the coefficient is 15, so
	/// every 15 real seconds the clock moves 60 game seconds, one game minute. Each tick saves the
	/// clock, updates the top bar and the production shift, and pushes the day count to the Days
	/// achievement. It relies on Start having set changedEconomicsCoef.
	/// </summary>
	IEnumerator UpdateDateTime(float seconds) {
		yield return new WaitForSeconds(seconds);
		if (!hourChanged) {
			hourChanged = true;
			while (true) {
				// Outside the Game scene the loop keeps waiting but the clock stands still.
				if (SceneManager.GetActiveScene().name == "Game") {
					dateTime = dateTime.AddSeconds(acceleration*changedEconomicsCoef);
					SaveDateTime();
					Singleton<TopBar>.Instance.UpdateDateTime(dateTime);
					Singleton<ProductionController>.Instance.UpdateShift(dateTime);
					// Floors the elapsed days, so 2.9 days since the start date gives 2.
					Singleton<Achievements>.Instance.SetAmountForAchievement(Convert.ToInt64(Mathf.FloorToInt((float)(dateTime - startOrCollectedOfDaysAchievementDateTime).TotalDays)), AchievementType.Days);
				}

				yield return new WaitForSeconds(changedEconomicsCoef);
			}
		}
	}

	/// <summary>
	/// 60 game seconds per tick divided by acceleration 4 gives a tick every 15 real seconds.
	/// </summary>
	void Start() {
		float time = 60;
		changedEconomicsCoef = time/acceleration;
	}

	/// <summary>
	/// Load runs when save loading completes and OnRegistered runs when registration finishes; both
	/// are unhooked again in OnDisable.
	/// </summary>
	void OnEnable() {
		EventManager.AddListener("saveGameLoadingCompleted", Load);
		EventManager.AddListener<string, string>("registered", OnRegistered);
	}

	void OnDisable() {
		EventManager.RemoveListener("saveGameLoadingCompleted", Load);
		EventManager.RemoveListener<string, string>("registered", OnRegistered);
	}

	/// <summary>
	/// Sets up a new player: ignores a null or empty nick, stores it, grants 10000 money and 25
	/// crystals without refreshing the top bar, and starts the clock from the local time. The
	/// second argument is not used.
	/// </summary>
	void OnRegistered(string nick, string t) {
		if (string.IsNullOrEmpty(nick)) {
			return;
		}

		this.nick = nick;
		SaveGame.SaveString("nick", nick);

		SetMoney(changePerSecond, false);
		SetCrystals(25, false);

		dateTime = DateTime.Now;
		// The Days achievement counts from the moment of registration.
		startOrCollectedOfDaysAchievementDateTime = dateTime;
		// The hourChanged guard keeps this from opening a second loop if Load has already started
		// one.
		StartCoroutine(UpdateDateTime(0.5f));

		SaveDateTime();
		SaveStartOrCollectedOfDaysAchievementDateTime();

		PlayerPrefs.SetString("Nick was saved", this.nick);

		Crashlytics.SetUserName(this.nick);
	}

	/// <summary>
	/// Device UTC corrected by the offset; an offset of -30 moves the result 30 seconds back.
	/// </summary>
	public static DateTime DateTimeUtcNow() {
		return DateTime.UtcNow.AddSeconds(serverTimeOffsetInSeconds);
	}

	/// <summary>
	/// After one second, asks the server for the company of the current nick and, in the callback,
	/// stores and saves its name; the name changes only when that callback runs.
	/// </summary>
	public IEnumerator TryToLoadCompanyNameFromServer() {
		yield return new WaitForSeconds(1f);

		Singleton<ApiManager>.Instance.GetPlayersCompany(nick, (JObject response) => {
			PlayerJSON playerJSON = JsonConvert.DeserializeObject<PlayerJSON>(response.ToString(Formatting.None));
			company = playerJSON.company_name;
			SaveGame.SaveString("company", company);
		});
	}
	
	public int prestige                          { get { return _prestige; } }
		
	public ulong money								{ get { return _money; } }
	public ulong earnedMoney						{ get { return _earnedMoney; } }
	public ulong earnedMoneyCurrentPrestige			{ get { return _earnedMoneyCurrentPrestige; } }
	public long crystals							{ get { return _crystals; } }
	public long fans								{ get { return _fans; } }
	public float percentOfIncreasePriceOfCars		{ get { return _percentOfIncreasePriceOfCars; } }
	public bool hasNegativeAmountOfMoney			{ get { return _hasNegativeAmountOfMoney; } }
	
	/// <summary>
	/// Writes the value, fires moneyAmountChanged, saves both the money and the current negative
	/// flag, and sends the money to the server. The save argument only decides whether the top bar
	/// is refreshed; storage is written either way. Callers that change the flag must do so before
	/// calling, because the flag is saved here.
	/// </summary>
	public static void SetMoney(ulong money, bool save = true) {
		Singleton<Player>.Instance._money = money;

		EventManager.TriggerEvent("moneyAmountChanged");

		SaveGame.SaveUlong("money", Singleton<Player>.Instance._money);

		SaveGame.SaveBool("hasNegativeAmountOfMoney", Singleton<Player>.Instance.hasNegativeAmountOfMoney);
		
		if (save) {
			Singleton<TopBar>.Instance.UpdateMoney();
		}

		Singleton<ApiManager>.Instance.SavePlayersMoney();
	}

	/// <summary>
	/// Takes the absolute value, so the sign is lost and the caller must set the negative flag: -50
	/// and 50 both store 50.
	/// </summary>
	public static void SetMoney(long money, bool save = true) {
		SetMoney(Convert.ToUInt64(Math.Abs(money)), save);
	}

	/// <summary>
	/// While in debt the answer is false for any amount.
	/// </summary>
	public static bool HasEnoughMoney(ulong money) {
		return !Singleton<Player>.Instance._hasNegativeAmountOfMoney && HasEnough(Player.Instance.money, money);
	}

	/// <summary>
	/// With enough money, subtracts plainly. Otherwise sets the negative flag first, so SetMoney
	/// saves it, and turns the balance into a debt. Example: 100 with no debt and a cost of 150
	/// gives 100 + 150 * -1 = -50, stored as 50 in debt; already 50 in debt with a cost of 30 gives
	/// 50 + 30 = 80 in debt. The spend animation shows in both cases.
	/// </summary>
	public static void SubtractMoney(ulong money) {
		bool hadNegativeAmountOfMoney = Singleton<Player>.Instance._hasNegativeAmountOfMoney;
		if (!HasEnoughMoney(money)) {
			Singleton<Player>.Instance._hasNegativeAmountOfMoney = true;
			SetMoney(Convert.ToInt64(Singleton<Player>.Instance._money) + Convert.ToInt64(money) * (!hadNegativeAmountOfMoney ? -1 : 1), true);
		} else {
			SetMoney(Singleton<Player>.Instance._money - money, true);
		}

		Singleton<PaymentAnimation>.Instance.Show(Convert.ToInt64(money), Sprites.moneySprite, true);
	}

	/// <summary>
	/// Convert.ToUInt64 throws OverflowException for a negative amount; the int overload below
	/// behaves the same.
	/// </summary>
	public static void SubtractMoney(long money) {
		SubtractMoney(Convert.ToUInt64(money));
	}

	public static void SubtractMoney(int money) {
		SubtractMoney(Convert.ToUInt64(money));
	}

	/// <summary>
	/// Raises the lifetime and current-prestige totals by the full amount in every case. Without
	/// debt it adds to the balance. In debt it pays the debt down: 50 in debt plus 80 gives 50 - 80
	/// = -30, so the flag is cleared and 30 stored; 50 in debt plus 20 gives 30, still in debt;
	/// exactly 50 leaves 0 and no debt. It then shows the gain animation and reports to
	/// achievements and tournaments.
	/// </summary>
	public static void AddMoney(ulong money) {
		SetEarnedMoney(Singleton<Player>.Instance._earnedMoney + money);

		SetEarnedMoneyCurrentPrestige(Singleton<Player>.Instance._earnedMoneyCurrentPrestige + money);
		
		if (!Singleton<Player>.Instance.hasNegativeAmountOfMoney) {
			Player.SetMoney(Singleton<Player>.Instance._money + money);
		} else {
			long amount = Convert.ToInt64(Singleton<Player>.Instance._money) - Convert.ToInt64(money);
			if (amount <= 0) {
				// Cleared before SetMoney so that the saved flag shows the debt as paid.
				Singleton<Player>.Instance._hasNegativeAmountOfMoney = false;
				SetMoney(amount, true);
			} else {
				SetMoney(Singleton<Player>.Instance._money - money, true);
			}
		}

		Singleton<PaymentAnimation>.Instance.Show(Convert.ToInt64(money), Sprites.moneySprite, false);

		Singleton<Achievements>.Instance.AddAmountToAchievement(Convert.ToInt64(money), AchievementType.Money);
		Singleton<Tournaments>.Instance.OnEarnedMoney(Convert.ToInt64(money));
	}
	
	// Money
	[HideInInspector]
	public bool moneyWillBeReset;
	
	/// <summary>
	/// A negative amount makes Convert.ToUInt64 throw OverflowException, as in the int overload.
	/// </summary>
	public static void AddMoney(long money) {
		AddMoney(Convert.ToUInt64(money));
	}

	public static void AddMoney(int money) {
		AddMoney(Convert.ToUInt64(money));
	}

	/// <summary>
	/// Coroutine that waits the delay and then adds the amount through AddMoney(long).
	/// </summary>
	public static IEnumerator AddMoney(float time, long playerChangePerSecond) {
		yield return new WaitForSeconds(time);

		AddMoney(playerChangePerSecond);
	}
	
	/// <summary>
	/// Order matters: money goes to 0, current-prestige earnings are cleared and factory state is
	/// wiped before the rewards are added. If the player was in debt, the reward's AddMoney finds 0
	/// - reward at or below 0 and clears the flag. Each DoNotShowNextAnimation call sits directly
	/// before one add, so keep them paired if the order changes; the price percentage has no
	/// animation.
	/// </summary>
	public void OnPrestigeAdded(ulong _money, long _crystals, long _fans, float _percentOfIncreasePriceOfCars) {
		// moneyWillBeReset is true only while this SetMoney(0) call runs, which lets code run by
		// that call tell a prestige reset from an ordinary change.
		moneyWillBeReset = true;
		SetMoney(0, false);
		moneyWillBeReset = false;
		SetEarnedMoneyCurrentPrestige(0);
		ResetFactory();
		
		Singleton<PaymentAnimation>.Instance.DoNotShowNextAnimation();
		AddMoney(_money);
		
		Singleton<PaymentAnimation>.Instance.DoNotShowNextAnimation();
		AddCrystals(_crystals, SourceOfCrystalEarnings.Prestige);
		
		Singleton<PaymentAnimation>.Instance.DoNotShowNextAnimation();
		AddFans(_fans);
		
		AddPercentOfIncreasePriceOfCars(_percentOfIncreasePriceOfCars);
	}
	
	/// <summary>
	/// Tells the server about the bankruptcy only when the player is in a company, then resets
	/// money to 10000 and current-prestige earnings and fans to 0. The saved prestige key is
	/// deleted, so the next Load reads 0, while _prestige in memory stays as it is. Factory state
	/// is wiped last.
	/// </summary>
	public void OnBankruptcy() {
		if (Company.Instance.PlayerIsInCompany()) {
			Singleton<ApiManager>.Instance.AddPlayerBankruptcy(null, null, null);
		}

		SetMoney(changePerSecond, false);
		SetEarnedMoneyCurrentPrestige(0);
		SetFans(0);
		Singleton<SaveGame>.Instance.Remove("prestige");
		
		ResetFactory();
	}
	
	/// <summary>
	/// Resets non-permanent bonuses and scientists, then deletes the saved keys of the factory
	/// systems so the next Load builds them fresh from defaults; the data objects in memory are not
	/// touched here. The saved negative-money flag is removed too, and the bankruptcy panel is
	/// marked as not shown so it can appear again.
	/// </summary>
	private void ResetFactory() {
		Singleton<Bonuses>.Instance.ResetNonPermanentBonuses();
		Singleton<Scientists>.Instance.OnResetFactory();
		
		Singleton<SaveGame>.Instance.Remove("tasks");
		Singleton<SaveGame>.Instance.Remove("productionController");
		Singleton<SaveGame>.Instance.Remove("storehouse");
		Singleton<SaveGame>.Instance.Remove("era");
		Singleton<SaveGame>.Instance.Remove("humanResources");
		Singleton<SaveGame>.Instance.Remove("production");
		Singleton<SaveGame>.Instance.Remove("parking");
		Singleton<SaveGame>.Instance.Remove("carSeller");
		Singleton<SaveGame>.Instance.Remove("subassemblies");
		Singleton<SaveGame>.Instance.Remove("humanResources");
		
		Singleton<SaveGame>.Instance.Remove("hasNegativeAmountOfMoney");
		
		bankruptcyData.panelWasShown = false;
		SaveBankruptcy(bankruptcyData);
	}
	
	// Prestige
	public static void AddPrestige() {
		// Adds one level, runs the shared save and update steps, and reports the new level to
		// analytics.
		Singleton<Player>.Instance._prestige += 1;

		OnPrestigeWasChanged();
		
		AnalyticsEvents.EventsManagerMethods.OnPrestigeWasAdded(Singleton<Player>.Instance._prestige);
	}
	
	public int GetPrestige() {
		return _prestige;
	}
	
	/// <summary>
	/// Replaces the level; like AddPrestige it still adds 1 to the Prestige achievement through
	/// OnPrestigeWasChanged, whatever the new value.
	/// </summary>
	public static void SetPrestige(int value) {
		Singleton<Player>.Instance._prestige = value;
		
		OnPrestigeWasChanged();
	}
	
	/// <summary>
	/// Saves the level, refreshes the top bar, counts one step for the Prestige achievement and
	/// sends the level to the server.
	/// </summary>
	private static void OnPrestigeWasChanged() {
		SaveGame.SaveInt("prestige", Singleton<Player>.Instance._prestige);

		Singleton<TopBar>.Instance.UpdatePrestige();
		
		Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.Prestige);
		
		Singleton<ApiManager>.Instance.SavePlayersPrestige();
	}
	
	// Earned money
	public static void SetEarnedMoney(ulong playerEarnedMoney) {
		// Lifetime total; saved locally and sent to the server.
		Singleton<Player>.Instance._earnedMoney = playerEarnedMoney;

		SaveGame.SaveUlong("earnedMoney", Singleton<Player>.Instance._earnedMoney);

		Singleton<ApiManager>.Instance.SavePlayersEarnedMoney();
	}
	
	/// <summary>
	/// Saved locally only, with no server call.
	/// </summary>
	public static void SetEarnedMoneyCurrentPrestige(ulong playerEarnedMoneyCurrentPrestige) {
		Singleton<Player>.Instance._earnedMoneyCurrentPrestige = playerEarnedMoneyCurrentPrestige;

		SaveGame.SaveUlong("earnedMoneyCurrentPrestige", Singleton<Player>.Instance._earnedMoneyCurrentPrestige);
	}
	
	// Crystals
	public static bool HasEnoughCrystals(long crystals) {
		// Equal counts as enough.
		return HasEnough(Singleton<Player>.Instance._crystals, crystals);
	}

	/// <summary>
	/// As with SetMoney, save only controls the top-bar refresh; storage and server are updated
	/// either way. Any value, negative included, is stored as given.
	/// </summary>
	public static void SetCrystals(long crystals, bool save = true) {
		Singleton<Player>.Instance._crystals = crystals;

		EventManager.TriggerEvent("crystalsAmountChanged");

		SaveGame.SaveLong("crystals", Singleton<Player>.Instance._crystals);

		if (save) {
			Singleton<TopBar>.Instance.UpdateCrystals();
		}

		Singleton<ApiManager>.Instance.SavePlayersCrystals();
	}

	/// <summary>
	/// Convert.ToInt64 throws OverflowException above long.MaxValue.
	/// </summary>
	public static bool SubtractCrystals(ulong crystals) {
		return SubtractCrystals(Convert.ToInt64(crystals));
	}

	/// <summary>
	/// Returns false and changes nothing when the balance is too small; otherwise subtracts, plays
	/// the spend animation and returns true.
	/// </summary>
	public static bool SubtractCrystals(long crystals) {
		if (!HasEnoughCrystals(crystals)) {
			return false;
		}
		
		SetCrystals(Singleton<Player>.Instance._crystals - crystals);
		
		Singleton<PaymentAnimation>.Instance.Show(crystals, Sprites.crystalsSprite, true);
		
		return true;
	}

	/// <summary>
	/// Waits one frame before subtracting; the success result is discarded.
	/// </summary>
	public static IEnumerator SubtractCrystalsInNextFrame(long playerCrystals) {
		yield return null;

		SubtractCrystals(playerCrystals);
	}

	/// <summary>
	/// Adds and animates for any amount; analytics hears only of positive amounts, though a
	/// negative value would still lower the balance and reach the achievement.
	/// </summary>
	public static void AddCrystals(long crystals, SourceOfCrystalEarnings source) {
		SetCrystals(Singleton<Player>.Instance._crystals + crystals);
		
		Singleton<PaymentAnimation>.Instance.Show(crystals, Sprites.crystalsSprite, false);
		
		Singleton<Achievements>.Instance.AddAmountToAchievement(crystals, AchievementType.Crystals);

		if (crystals > 0) {
			EventsManagerMethods.OnCrystalsWereAdded(source, crystals);
		}
	}
	
	// Fans
	public static void SetFans(long fans) {
		// Unlike money and crystals, the top bar is refreshed on every call, and the new amount
		// travels with the event.
		Singleton<Player>.Instance._fans = fans;

		EventManager.TriggerEvent("fansAmountChanged", Singleton<Player>.Instance._fans);

		SaveGame.SaveLong("fans", Singleton<Player>.Instance._fans);

		Singleton<TopBar>.Instance.UpdateFans();

		Singleton<ApiManager>.Instance.SavePlayersFans();
	}

	/// <summary>
	/// Records the event and returns false on the first call; later calls return true and leave the
	/// stored count at 1.
	/// </summary>
	public bool DidEventTookPlace(string eventName) {
		if (eventsManagerData.events.ContainsKey(eventName)) {
			return true;
		}

		eventsManagerData.events.Add(eventName, 1);
		SaveEventsManager();

		return false;
	}

	/// <summary>
	/// Counts occurrences and returns the new total: 1 the first time, then 2, 3 and so on. Saves
	/// after each call.
	/// </summary>
	public int OnEventTookPlace(string eventName) {
		int eventAmount = 1;

		if (eventsManagerData.events.ContainsKey(eventName)) {
			eventAmount = eventsManagerData.events[eventName]+1;
			eventsManagerData.events[eventName] = eventAmount;
		} else {
			eventsManagerData.events.Add(eventName, eventAmount);
		}

		SaveEventsManager();

		return eventAmount;
	}

	private void SaveEventsManager() {
		SaveGame.SaveString("eventsManager", JsonConvert.SerializeObject(eventsManagerData));
	}

	/// <summary>
	/// Adds to the fans and credits the Fans achievement; there is no bounds check, so a negative
	/// amount lowers the total.
	/// </summary>
	public static void AddFans(long fans) {
		SetFans(Singleton<Player>.Instance._fans + fans);
		
		Singleton<PaymentAnimation>.Instance.Show(Convert.ToInt64(fans), Sprites.fansSprite, false);
		
		Singleton<Achievements>.Instance.AddAmountToAchievement(fans, AchievementType.Fans);
	}

	/// <summary>
	/// Returns false without change when there are fewer fans than asked for; reaching exactly 0 is
	/// allowed.
	/// </summary>
	public static bool SubtractFans(long fans) {
		if (!HasEnoughFans(fans)) {
			return false;
		}
		
		SetFans(Singleton<Player>.Instance._fans - fans);
		
		return true;
	}

	public static bool HasEnoughFans(long fans) {
		return HasEnough(Singleton<Player>.Instance._fans, fans);
	}


	/// <summary>
	/// Accumulates and saves; OnPrestigeAdded is its only caller.
	/// </summary>
	private void AddPercentOfIncreasePriceOfCars(float percentOfIncreasePriceOfCars) {
		_percentOfIncreasePriceOfCars += percentOfIncreasePriceOfCars;
	
		SaveGame.SaveFloat("percentOfIncreasePriceOfCars", _percentOfIncreasePriceOfCars);
	}

	/// <summary>
	/// Equal counts as enough, so 100 against 100 is true.
	/// </summary>
	private static bool HasEnough(ulong info, ulong cost) {
		return info >= cost;
	}

	private static bool HasEnough(long info, long cost) {
		return info >= cost;
	}
	
	/// <summary>
	/// Levels are keyed by bonus title; a bonus with no entry is level 0.
	/// </summary>
	public int GetBonusLevel(Bonus bonus) {
		if (bonusesData.bonusesWithLevels.Keys.Contains(bonus.title)) {
			return bonusesData.bonusesWithLevels[bonus.title];
		}
		
		return 0;
	}
	
	/// <summary>
	/// Without an entry this returns default(DateTime), which is DateTime.MinValue.
	/// </summary>
	public DateTime GetBonusEndDate(Bonus bonus) {
		if (bonusesData.bonusesWithEndDate.Keys.Contains(bonus.title)) {
			return bonusesData.bonusesWithEndDate[bonus.title];
		}
		
		return new DateTime();
	}


	// Data
	public void Load() {
		// Restores all state from SaveGame. Scalars fall back to 0 or false, and most JSON
		// sections fall back to a fresh object when their key is missing, so keys wiped by
		// ResetFactory come back as defaults. The method also starts the clock coroutine, then
		// corrects lifetime earnings and tags crash reports with the nick.
		nick = SaveGame.GetString("nick");
		countryCode = SaveGame.GetString("countryCode");
		company = SaveGame.GetString("company");

		_money = SaveGame.GetUlong("money", 0);

		_hasNegativeAmountOfMoney = SaveGame.GetBool("hasNegativeAmountOfMoney", false);

		_earnedMoney = SaveGame.GetUlong("earnedMoney", 0);
		
		_earnedMoneyCurrentPrestige = SaveGame.GetUlong("earnedMoneyCurrentPrestige", 0);
		
		_crystals = SaveGame.GetLong("crystals", 0);
		
		_fans = SaveGame.GetLong("fans", 0);
		
		_prestige = SaveGame.GetInt("prestige", 0);

		_percentOfIncreasePriceOfCars = SaveGame.GetFloat("percentOfIncreasePriceOfCars", 0);
		
		string bonuses = SaveGame.GetString("bonuses");

		bonusesData = bonuses != null ? JsonConvert.DeserializeObject<BonusesData>(bonuses) : new BonusesData();
		
		string mailbox = SaveGame.GetString("mailbox");

		mailboxData = mailbox != null ? JsonConvert.DeserializeObject<MailboxData>(mailbox) : new MailboxData();
		
		string dailyLogin = SaveGame.GetString("dailyLogin");

		// When no daily-login data is saved, dailyLoginData keeps whatever value it already had.
		if (dailyLogin != null) {
			dailyLoginData = JsonConvert.DeserializeObject<DailyLoginData>(dailyLogin);
		}

		string tasks = SaveGame.GetString("tasks");

		// default(TasksData) is null if TasksData is a class, unlike most sections, which get a
		// new instance.
		tasksData = tasks != null ? JsonConvert.DeserializeObject<TasksData>(tasks) : default(TasksData);

		string productionController = SaveGame.GetString("productionController");

		productionControllerData = productionController != null ? JsonConvert.DeserializeObject<ProductionControllerData>(productionController) : new ProductionControllerData();

		string storehouse = SaveGame.GetString("storehouse");

		storehouseData = storehouse != null ? JsonConvert.DeserializeObject<StorehouseData>(storehouse) : new StorehouseData();

		string era = SaveGame.GetString("era");

		// Same default(...) fallback as tasks.
		eraData = era != null ? JsonConvert.DeserializeObject<EraData>(era) : default(EraData);
		
		string humanResources = SaveGame.GetString("humanResources");

		// The text "null" also counts as missing; JsonConvert.SerializeObject writes it for a null
		// object, which the static SaveHumanResources produces when HumanResources.data is null.
		humanResourcesData = humanResources != null && humanResources != "null" ? JsonConvert.DeserializeObject<HumanResourcesData>(humanResources) : new HumanResourcesData();
		
		string production = SaveGame.GetString("production");
		
		productionData = production != null ? JsonConvert.DeserializeObject<ProductionData>(production) : new ProductionData();

		string scientists = SaveGame.GetString("scientists");

		scientistsData = scientists != null ? JsonConvert.DeserializeObject<ScientistsData>(scientists) : new ScientistsData();

		string rawMaterials = SaveGame.GetString("rawMaterials");

		rawMaterialsData = rawMaterials != null ? JsonConvert.DeserializeObject<RawMaterialsData>(rawMaterials) : new RawMaterialsData();
		
		string parking = SaveGame.GetString("parking");
		
		parkingData = parking != null ? JsonConvert.DeserializeObject<ParkingData>(parking) : new ParkingData();
		
		string carSeller = SaveGame.GetString("carSeller");
		
		carSellerData = carSeller != null ? JsonConvert.DeserializeObject<CarSellerData>(carSeller) : new CarSellerData();
		
		string subassemblies = SaveGame.GetString("subassemblies");
		
		subassembliesData = subassemblies != null ? JsonConvert.DeserializeObject<SubassembliesData>(subassemblies) : new SubassembliesData();
		
		string merchant = SaveGame.GetString("merchant");
		
		merchantData = merchant != null ? JsonConvert.DeserializeObject<MerchantData>(merchant) : new MerchantData();

		string quickUpgrades = SaveGame.GetString("quickUpgrades");

		quickUpgradesData = quickUpgrades != null ? JsonConvert.DeserializeObject<QuickUpgradesData>(quickUpgrades) : new QuickUpgradesData();

		string greatOffer = SaveGame.GetString("greatOffer");

		greatOfferData = greatOffer != null ? JsonConvert.DeserializeObject<GreatOfferData>(greatOffer) : new GreatOfferData();
		
		string _dateTime = SaveGame.GetString("dateTime");
		
		// With no saved clock the game starts from the local time.
		dateTime = _dateTime != null ? JsonConvert.DeserializeObject<DateTime>(_dateTime) : DateTime.Now;

		// Started here and in OnRegistered; the hourChanged guard lets only one loop run.
		StartCoroutine(UpdateDateTime(0.5f));

		string achievementDateTime = SaveGame.GetString("startOrCollectedOfDaysAchievementDateTime");

		startOrCollectedOfDaysAchievementDateTime = achievementDateTime != null ? JsonConvert.DeserializeObject<DateTime>(achievementDateTime) : DateTime.Now;
		
		string _tutorial = SaveGame.GetString("tutorial");
		
		tutorialData = _tutorial != null ? JsonConvert.DeserializeObject<TutorialData>(_tutorial) : new TutorialData();
		
		string bankruptcy = SaveGame.GetString("bankruptcy");

		bankruptcyData = bankruptcy != null ? JsonConvert.DeserializeObject<BankruptcyData>(bankruptcy) : new BankruptcyData();

		string achievements = SaveGame.GetString("achievements");

		achievementsData = achievements != null ? JsonConvert.DeserializeObject<AchievementsData>(achievements) : new AchievementsData();

		string companyChat = SaveGame.GetString("companyChat");

		companyChatData = companyChat != null ? JsonConvert.DeserializeObject<CompanyChatData>(companyChat) : default(CompanyChatData);

		string settings = SaveGame.GetString("settings");

		settingsData = settings != null ? JsonConvert.DeserializeObject<SettingsData>(settings) : new SettingsData();

		string companyTasks = SaveGame.GetString("companyTasks");
		
		companyTasksData = companyTasks != null ? JsonConvert.DeserializeObject<CompanyTasksData>(companyTasks) : new CompanyTasksData();
		
		string leaveCompany = SaveGame.GetString("leaveCompany");
		
		leaveCompanyData = leaveCompany != null ? JsonConvert.DeserializeObject<LeaveCompanyData>(leaveCompany) : new LeaveCompanyData();

		string countries = SaveGame.GetString("countriesNames");

		countriesNamesData = countries != null ? JsonConvert.DeserializeObject<CountriesNamesData>(countries) : new CountriesNamesData();

		string companyMembers = SaveGame.GetString("companyMembers");

		companyMembersData = companyMembers != null ? JsonConvert.DeserializeObject<CompanyMembersData>(companyMembers) : new CompanyMembersData();

		string _takingOverCompany = SaveGame.GetString("takingOverCompany");

		takingOverCompanyData = _takingOverCompany != null ? JsonConvert.DeserializeObject<TakingOverCompanyData>(_takingOverCompany) : new TakingOverCompanyData();

		string _detectionOfCheating = SaveGame.GetString("detectionOfCheating");

		detectionOfCheatingData = _detectionOfCheating != null ? JsonConvert.DeserializeObject<DetectionOfCheatingData>(_detectionOfCheating) : new DetectionOfCheatingData();

		string _reportProblem = SaveGame.GetString("reportProblem");

		reportProblemData = _reportProblem != null ? JsonConvert.DeserializeObject<ReportProblemData>(_reportProblem) : new ReportProblemData();

		string _redeemCodeData = SaveGame.GetString("redeemCode");

		redeemCodeData = _redeemCodeData != null ? JsonConvert.DeserializeObject<RedeemCodeData>(_redeemCodeData) : new RedeemCodeData();

		string _eventsManager = SaveGame.GetString("eventsManager");

		eventsManagerData = _eventsManager != null ? JsonConvert.DeserializeObject<EventsManagerData>(_eventsManager) : new EventsManagerData();

		string _offlineIncomeManager = SaveGame.GetString("offlineIncomeManager");

		offlineIncomeManagerData = _offlineIncomeManager != null ? JsonConvert.DeserializeObject<OfflineIncomeManagerData>(_offlineIncomeManager) : new OfflineIncomeManagerData();

		string _tournaments = SaveGame.GetString("tournaments");

		tournamentsData = _tournaments != null ? JsonConvert.DeserializeObject<TournamentsData>(_tournaments) : new TournamentsData();

		string _tournamentsOtherPlayers = SaveGame.GetString("tournamentsOtherPlayers");

		tournamentsOtherPlayersData = _tournamentsOtherPlayers != null ? JsonConvert.DeserializeObject<TournamentsOtherPlayersData>(_tournamentsOtherPlayers) : new TournamentsOtherPlayersData();

		UpdateEarnedMoney();

		Crashlytics.SetUserName(nick);
	}

	/// <summary>
	/// Raises lifetime earnings to at least the current-prestige earnings and to at least the
	/// PlayerPrefs TotalCoins value. Example: 500 lifetime, 800 this prestige and TotalCoins "1000"
	/// give 1000. The result stays in memory only, until the next SetEarnedMoney saves it.
	/// </summary>
	private void UpdateEarnedMoney() {
		if (_earnedMoneyCurrentPrestige > _earnedMoney) {
			_earnedMoney = _earnedMoneyCurrentPrestige;
		}

		if (PlayerPrefs.HasKey("TotalCoins")) {
			// Convert.ToUInt64 throws on text that is not a non-negative whole number.
			ulong prefsMoney = Convert.ToUInt64(PlayerPrefs.GetString("TotalCoins", "0"));

			if (prefsMoney > _earnedMoney) {
				_earnedMoney = prefsMoney;
			}
		}
	}

	// Time
	public void AddOflineTime(long time) {
		// Offline seconds times acceleration: 3600 real seconds add 14400 game seconds, four
		// hours. Refreshes the top bar and saves.
		dateTime = dateTime.AddSeconds(time * acceleration);
		Singleton<TopBar>.Instance.UpdateDateTime(dateTime);
		SaveDateTime();
	}
	
	private void SaveDateTime() {
		SaveGame.SaveString("dateTime", JsonConvert.SerializeObject(dateTime));
	}

	/// <summary>
	/// Saves the given value without changing the dateTime field, so the next parameterless
	/// SaveDateTime writes the field's value over it.
	/// </summary>
	public void SaveDateTime(DateTime _dateTime) {
		SaveGame.SaveString("dateTime", JsonConvert.SerializeObject(_dateTime));
	}

	// Save data
	public void SaveStartOrCollectedOfDaysAchievementDateTime() {
		// Each Save method writes JSON under the same key that Load reads; renaming a key on one
		// side only would lose that data.
		SaveGame.SaveString("startOrCollectedOfDaysAchievementDateTime", JsonConvert.SerializeObject(startOrCollectedOfDaysAchievementDateTime));
	}

	public void SaveBonuses(BonusesData bonusesData) {
		SaveGame.SaveString("bonuses", JsonConvert.SerializeObject(bonusesData));
	}

	public void SaveMailbox(MailboxData mailboxData) {
		SaveGame.SaveString("mailbox", JsonConvert.SerializeObject(mailboxData));
	}

	public void SaveDailyLogin(DailyLoginData dailyLoginData) {
		SaveGame.SaveString("dailyLogin", JsonConvert.SerializeObject(dailyLoginData));
	}
	
	public void SaveTasks(TasksData tasksData) {
		SaveGame.SaveString("tasks", JsonConvert.SerializeObject(tasksData));
	}

	public void SaveProductionController(ProductionControllerData _productionControllerData) {
		SaveGame.SaveString("productionController", JsonConvert.SerializeObject(_productionControllerData));
	}
	
	/// <summary>
	/// Updates the stand in ProductionController's live data, adding it if it is new, and saves
	/// that whole object under "productionController"; the productionControllerData field here is
	/// not updated.
	/// </summary>
	public void SaveStand(int standId, StandData _standData) {
		if (Singleton<ProductionController>.Instance.data.stands.ContainsKey(standId)) {
			Singleton<ProductionController>.Instance.data.stands[standId] = _standData;
		} else {
			Singleton<ProductionController>.Instance.data.stands.Add(standId, _standData);
		}

		SaveGame.SaveString("productionController", JsonConvert.SerializeObject(Singleton<ProductionController>.Instance.data));
	}

	/// <summary>
	/// Reads productionControllerData as loaded; a stand with no entry gets a new StandData with
	/// the controller's default state.
	/// </summary>
	public StandData GetStandData(int standId) {
		if (productionControllerData.stands.ContainsKey(standId)) {
			return productionControllerData.stands[standId];
		}

		return new StandData() { state = Singleton<ProductionController>.Instance.GetDefaultStandState(standId) };
	}
	
	public void SaveStorehouse(StorehouseData storehouseData) {
		SaveGame.SaveString("storehouse", JsonConvert.SerializeObject(storehouseData));
	}

	/// <summary>
	/// A raw material with no storehouse entry counts as 0.
	/// </summary>
	public int GetRawMaterialQuantity(int id) {
		if (storehouseData.rawMaterials.ContainsKey(id)) {
			return storehouseData.rawMaterials[id];
		}
		
		return 0;
	}
	
	public void SaveEra(EraData _eraData) {
		SaveGame.SaveString("era", JsonConvert.SerializeObject(_eraData));
	}
	
	/// <summary>
	/// The static form serializes HumanResources.data directly; the instance form below saves the
	/// object passed in.
	/// </summary>
	public static void SaveHumanResources() {
		SaveGame.SaveString("humanResources", JsonConvert.SerializeObject(HumanResources.data));
	}

	public void SaveHumanResources(HumanResourcesData _humanResourcesData) {
		SaveGame.SaveString("humanResources", JsonConvert.SerializeObject(_humanResourcesData));
	}

	public void SaveProduction(ProductionData _productionData) {
		SaveGame.SaveString("production", JsonConvert.SerializeObject(_productionData));
	}

	public void SaveScientists(ScientistsData _scientistsData) {
		SaveGame.SaveString("scientists", JsonConvert.SerializeObject(_scientistsData));
	}

	public void SaveRawMaterials(RawMaterialsData _rawMaterialsData) {
		SaveGame.SaveString("rawMaterials", JsonConvert.SerializeObject(_rawMaterialsData));
	}

	public void SaveParking(ParkingData _parkingData) {
		SaveGame.SaveString("parking", JsonConvert.SerializeObject(_parkingData));
	}

	public void SaveCarSeller(CarSellerData _carSellerData) {
		SaveGame.SaveString("carSeller", JsonConvert.SerializeObject(_carSellerData));
	}

	public void SaveSubassemblies(SubassembliesData _subassembliesData) {
		SaveGame.SaveString("subassemblies", JsonConvert.SerializeObject(_subassembliesData));
	}

	public void SaveMerchant(MerchantData _merchantData) {
		SaveGame.SaveString("merchant", JsonConvert.SerializeObject(_merchantData));
	}

	public void SaveQuickUpgrades(QuickUpgradesData _quickUpgradesData) {
		SaveGame.SaveString("quickUpgrades", JsonConvert.SerializeObject(_quickUpgradesData));
	}

	public void SaveGreatOffer(GreatOfferData _greatOfferData) {
		SaveGame.SaveString("greatOffer", JsonConvert.SerializeObject(_greatOfferData));
	}

	public void SaveTutorial(TutorialData tutorialData) {
		SaveGame.SaveString("tutorial", JsonConvert.SerializeObject(tutorialData));
	}

	public void SaveBankruptcy(BankruptcyData bankruptcyData) {
		SaveGame.SaveString("bankruptcy", JsonConvert.SerializeObject(bankruptcyData));
	}

	public void SaveAchievements(AchievementsData _achievementsData) {
		SaveGame.SaveString("achievements", JsonConvert.SerializeObject(_achievementsData));
	}

	public void SaveCompanyMembers(CompanyMembersData _companyMembersData) {
		SaveGame.SaveString("companyMembers", JsonConvert.SerializeObject(_companyMembersData));
	}

	public void SaveCompanyChat(CompanyChatData _companyChatData) {
		SaveGame.SaveString("companyChat", JsonConvert.SerializeObject(_companyChatData));
	}

	public void SaveCompanyTasks(CompanyTasksData _companyTasksData) {
		SaveGame.SaveString("companyTasks", JsonConvert.SerializeObject(_companyTasksData));
	}

	public void SaveLeaveCompany(LeaveCompanyData _leaveCompanyData) {
		SaveGame.SaveString("leaveCompany", JsonConvert.SerializeObject(_leaveCompanyData));
	}

	public void SaveTakingOverCompany(TakingOverCompanyData _takingOverCompanyData) {
		SaveGame.SaveString("takingOverCompany", JsonConvert.SerializeObject(_takingOverCompanyData));
	}

	public void SaveSettings(SettingsData _settingsData) {
		SaveGame.SaveString("settings", JsonConvert.SerializeObject(_settingsData));
	}

	public void SaveCountry(CountriesNamesData _countriesNamesData) {
		SaveGame.SaveString("countriesNames", JsonConvert.SerializeObject(_countriesNamesData));
	}

	public void SaveDetectionOfCheating(DetectionOfCheatingData _detectionOfCheatingData) {
		SaveGame.SaveString("detectionOfCheating", JsonConvert.SerializeObject(_detectionOfCheatingData));
	}

	public void SaveReportProblem(ReportProblemData _reportProblemData) {
		SaveGame.SaveString("reportProblem", JsonConvert.SerializeObject(_reportProblemData));
	}

	public void SaveRedeemCode(RedeemCodeData _redeemCodeData) {
		SaveGame.SaveString("redeemCode", JsonConvert.SerializeObject(_redeemCodeData));
	}

	public void SaveTournaments(TournamentsData _tournamentsData) {
		SaveGame.SaveString("tournaments", JsonConvert.SerializeObject(_tournamentsData));
	}

	public void SaveOtherPlayersTournaments(TournamentsOtherPlayersData _tournamentsOtherPlayersData) {
		SaveGame.SaveString("tournamentsOtherPlayers", JsonConvert.SerializeObject(_tournamentsOtherPlayersData));
	}

	/// <summary>
	/// True once a nick that is not null or empty has been set.
	/// </summary>
	public bool WasNickEntered() {
		return !string.IsNullOrEmpty(nick);
	}

	public void SaveOfflineIncomeManager(OfflineIncomeManagerData _offlineIncomeManager) {
		SaveGame.SaveString("offlineIncomeManager", JsonConvert.SerializeObject(_offlineIncomeManager));
	}
}
