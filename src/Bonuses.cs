/*
 * Keeps the game's purchasable bonuses and turns their levels and end dates into multipliers and
 * flat amounts for other systems. Start builds the bonus list once, and all getters depend on that
 * order. The "- do prestiżu" entry of each pair must sit directly before its "- permanentnie"
 * entry, so lookups can read both by adjacent index. Buy-button actions change a bonus, write it
 * into the shared bonusesData owned by Player, and save it. The global earnings-bonus deadline
 * also lives in bonusesData, and earnings and price calculations compare it against UTC now.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class Bonuses : Singleton<Bonuses>
{
	[HideInInspector]
	public List<Bonus> bonuses;

	/// <summary>
	/// GetBonusToEarningsPrice multiplies prices by this while the earnings bonus is active.
	/// </summary>
	[HideInInspector]
	public int bonusToEarningsMultiplier = 2;

	/// <summary>
	/// Reference taken from Player in Start and mutated in place, so every change here is already
	/// in Player's copy before SaveBonuses is called.
	/// </summary>
	private BonusesData bonusesData;

	private double secInHour = 1000.0;

	private const string BonusToEarningsTitle = "Bonus do zarobków";
	private const string BonusToEarningsOneHourTitle = "Bonus do zarobków na 1h";
	private const string BonusToEarningsFourHoursTitle = "Bonus do zarobków na 4h";
	private const string BonusToEarningsEightHoursTitle = "Bonus do zarobków na 8h";
	private const string EarningsOneHourTitle = "Zarobek za 1h";
	private const string EarningsThreeHoursTitle = "Zarobek za 3h";
	private const string EarningsSixHoursTitle = "Zarobek za 6h";
	private const string StorehouseUpgradeTitle = "Ulepszenie magazynu";

	/// <summary>
	/// Reads the shared deadline from bonusesData. Writes go through bonusesData directly, as in
	/// AddBonusToEarningsTime.
	/// </summary>
	[HideInInspector]
	public DateTime timeWhenBonusToEarningsWillFinish => bonusesData.timeWhenBonusToEarningsWillFinish;

	public int GetPlayersTapingPower()
	{
		return GetBonusesImprovement(GetBonusIndex("Siła kliknięć gracza"));
	}

	public float GetReduceTimeOfProductPreparationInStorehouse()
	{
		// Turns the summed improvement of both entries into a factor around 1: if the two
		// improvements sum to -9, this returns (100 - 9) / 100 = 0.91.
		return (float)(100 + GetBonusesImprovement(GetBonusIndex("Czas przygotowania magazynu"))) / 100f;
	}

	public int GetAddedStorehouseUpgrade()
	{
		return GetBonusesImprovement(GetBonusIndex(StorehouseUpgradeTitle));
	}

	public int GetAddedWorkStationQuality()
	{
		return GetBonusesImprovement(GetBonusIndex("Zwiększenie jakości stanowisk"));
	}

	public float GetReducingPriceOfRawMaterials()
	{
		return (float)(100 + GetBonusesImprovement(GetBonusIndex("Zmniejszenie ceny surowców"))) / 100f;
	}

	public float GetReduceConstrucionTime()
	{
		return (float)(100 + GetBonusesImprovement(GetBonusIndex("Zmniejsz czas budowy"))) / 100f;
	}

	public float GetReduceQualityControlTime()
	{
		return (float)(100 + GetBonusesImprovement(GetBonusIndex("Czas oceny auta"))) / 100f;
	}

	public float GetMoreFansForTasks()
	{
		return (float)(100 + GetBonusesImprovement(GetBonusIndex("Więcej fanów z zadań"))) / 100f;
	}

	public float GetSpeedingUpCarSales()
	{
		// Subtracts instead of adding: if the improvements sum to 20, the factor is (100 - 20) /
		// 100 = 0.8.
		return (float)(100 - GetBonusesImprovement(GetBonusIndex("Szybsza sprzedaż samochodów"))) / 100f;
	}

	public void ResetNonPermanentBonuses()
	{
		foreach (Bonus bonus in bonuses)
		{
			if (bonus.level != 0 && !bonus.isPermanent)
			{
				bonus.level = 0;
				SaveBonus(bonus);
			}
			else if (bonus.endDate > DateTime.UtcNow)
			{
				bonus.endDate = default(DateTime);
				SaveBonus(bonus);
			}
		}
		bonusesData.timeWhenBonusToEarningsWillFinish = default(DateTime);
		Singleton<Player>.Instance.SaveBonuses(bonusesData);
	}

	/// <summary>
	/// Stores the bonus under its title. Integer and Percent types store their level, and
	/// BonusToEarnings stores its end date. Any other type, such as Money, changes neither map but
	/// still triggers a save.
	/// </summary>
	private void SaveBonus(Bonus bonus)
	{
		if (bonus.type == BonusType.Integer || bonus.type == BonusType.Percent)
		{
			if (!bonusesData.bonusesWithLevels.ContainsKey(bonus.title))
			{
				bonusesData.bonusesWithLevels.Add(bonus.title, bonus.level);
			}
			else
			{
				bonusesData.bonusesWithLevels[bonus.title] = bonus.level;
			}
		}
		else if (bonus.type == BonusType.BonusToEarnings)
		{
			if (!bonusesData.bonusesWithEndDate.ContainsKey(bonus.title))
			{
				bonusesData.bonusesWithEndDate.Add(bonus.title, bonus.endDate);
			}
			else
			{
				bonusesData.bonusesWithEndDate[bonus.title] = bonus.endDate;
			}
		}
		Singleton<Player>.Instance.SaveBonuses(bonusesData);
	}

	private void Start()
	{
		// bonuses is null until this runs, so calling any getter earlier fails.
		bonusesData = Singleton<Player>.Instance.bonusesData;

		bonuses = new List<Bonus>();
		// Entries are added in pairs, "- do prestiżu" then "- permanentnie". GetBonusesImprovement
		// reads index and index + 1, so reordering or inserting between a pair makes a getter sum
		// the wrong entries.
		bonuses.Add(new Bonus(BonusToEarningsTitle, "Zwiększ zarobki o 100% przez 4 godziny (maks. 8h)", BonusType.BonusToEarnings, BonusPriceType.Advertisement, 0, 1, 100));

		bonuses.Add(new Bonus("Siła kliknięć gracza - do prestiżu", "Kupno zwiększa bonus o: +1 kliknięcie", BonusType.Integer, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByOneAndAHalf, 15, 10, 1));
		bonuses.Add(new Bonus("Siła kliknięć gracza - permanentnie", "Kupno zwiększa bonus o: +1 kliknięcie", BonusType.Integer, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByOneAndAHalf, 60, 10, 1));

		bonuses.Add(new Bonus("Zwiększenie jakości stanowisk - do prestiżu", "Kupno zwiększa bonus o: +5%", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo, 10, 2, 5));
		bonuses.Add(new Bonus("Zwiększenie jakości stanowisk - permanentnie", "Kupno zwiększa bonus o: +5%", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo, 40, 2, 5));

		bonuses.Add(new Bonus("Ulepszenie magazynu - do prestiżu", "Kupno zwiększa bonus o: +10 pojemności", BonusType.Integer, BonusPriceType.EachSubsequentAmountOfCrystalsAddedTwo, 4, 20, 10));
		bonuses.Add(new Bonus("Ulepszenie magazynu - permanentnie", "Kupno zwiększa bonus o: +10 pojemności", BonusType.Integer, BonusPriceType.EachSubsequentAmountOfCrystalsAddedFour, 16, 20, 10));

		bonuses.Add(new Bonus("Szybsza sprzedaż samochodów - do prestiżu", "Kupno zwiększa bonus o: +10% szybkości", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo, 25, 2, 10));
		bonuses.Add(new Bonus("Szybsza sprzedaż samochodów - permanentnie", "Kupno zwiększa bonus o: +10% szybkości", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo, 100, 2, 10));

		bonuses.Add(new Bonus("Czas przygotowania magazynu - do prestiżu", "Kupno zmniejsza czas przygotowania produktu z magazynu o: -3%", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByOneAndAHalf, 5, 10, -3));
		bonuses.Add(new Bonus("Czas przygotowania magazynu - permanentnie", "Kupno zmniejsza czas przygotowania produktu z magazynu o: -3%", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByOneAndAHalf, 15, 10, -3));

		bonuses.Add(new Bonus("Czas oceny auta - do prestiżu", "Kupno zmniejsza czas potrzebny do oceny auta o: -3%", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByOneAndAHalf, 5, 10, -3));
		bonuses.Add(new Bonus("Czas oceny auta - permanentnie", "Kupno zmniejsza czas potrzebny do oceny auta o: -3%", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByOneAndAHalf, 15, 10, -3));

		bonuses.Add(new Bonus("Zmniejszenie ceny surowców - do prestiżu", "Kupno zwiększa bonus o: -5% ceny surowców", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo, 15, 3, -5));
		bonuses.Add(new Bonus("Zmniejszenie ceny surowców - permanentnie", "Kupno zwiększa bonus o: -5% ceny surowców", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo, 60, 3, -5));

		bonuses.Add(new Bonus("Więcej fanów z zadań - do prestiżu", "Kupno zwiększa bonus o: +10% fanów z zadań", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo, 5, 5, 10));
		bonuses.Add(new Bonus("Więcej fanów z zadań - permanentnie", "Kupno zwiększa bonus o: +10% fanów z zadań", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo, 12, 5, 10));

		bonuses.Add(new Bonus(BonusToEarningsOneHourTitle, "Zwiększ zarobki o 100% przez 1 godzinę", BonusType.BonusToEarnings, BonusPriceType.FixedNumberOfCrystals, 10, 1, 1));
		bonuses.Add(new Bonus(BonusToEarningsFourHoursTitle, "Zwiększ zarobki o 100% przez 4 godziny", BonusType.BonusToEarnings, BonusPriceType.FixedNumberOfCrystals, 50, 1, 4));
		bonuses.Add(new Bonus(BonusToEarningsEightHoursTitle, "Zwiększ zarobki o 100% przez 8 godzin", BonusType.BonusToEarnings, BonusPriceType.FixedNumberOfCrystals, 110, 1, 8));

		bonuses.Add(new Bonus(EarningsOneHourTitle, "Natychmiastowe otrzymanie /1/", BonusType.Money, BonusPriceType.FixedNumberOfCrystals, 30, 1, 1));
		bonuses.Add(new Bonus(EarningsThreeHoursTitle, "Natychmiastowe otrzymanie /1/", BonusType.Money, BonusPriceType.FixedNumberOfCrystals, 80, 1, 3));
		bonuses.Add(new Bonus(EarningsSixHoursTitle, "Natychmiastowe otrzymanie /1/", BonusType.Money, BonusPriceType.FixedNumberOfCrystals, 150, 1, 6));

		bonuses.Add(new Bonus("Zmniejsz czas budowy - do prestiżu", "Kupno zwiększa bonus o: -10% czasu budowy", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo, 30, 2, -10));
		bonuses.Add(new Bonus("Zmniejsz czas budowy - permanentnie", "Kupno zwiększa bonus o: -10% czasu budowy", BonusType.Percent, BonusPriceType.EachSubsequentAmountOfCrystalsMultipliedByTwo, 120, 2, -10));
	}

	/// <summary>
	/// Returns a closure over the given bonus, chosen by its exact title. Titles not named in the
	/// cases fall to the level-upgrade action.
	/// </summary>
	public UnityAction GetUnityActionForBuyButton(Bonus bonus)
	{
		switch (bonus.title)
		{
		case BonusToEarningsTitle:
			return delegate
			{
				// With the testing flag, hours are divided by secInHour: 4 becomes 0.004 hours,
				// about 14.4 seconds.
				double hours = 4.0;
				if (Singleton<Testing>.Instance != null && Singleton<Testing>.Instance.shorterTime)
				{
					hours /= secInHour;
				}
				AddBonusToEarningsTime(hours);
				// Extends from the later of now and the current end date, so repeat purchases
				// stack on this bonus's own end date.
				if (bonus.endDate < DateTime.UtcNow)
				{
					bonus.endDate = DateTime.UtcNow;
				}
				bonus.endDate = bonus.endDate.AddHours(hours);
				SaveBonus(bonus);
			};
		case BonusToEarningsOneHourTitle:
		case BonusToEarningsFourHoursTitle:
		case BonusToEarningsEightHoursTitle:
			return delegate
			{
				double hours = Convert.ToDouble(bonus.feature);
				if (Singleton<Testing>.Instance != null && Singleton<Testing>.Instance.shorterTime)
				{
					hours /= secInHour;
				}
				AddBonusToEarningsTime(hours);
				// Unlike the case above, the end date is reset to now plus the hours. The global
				// deadline is still extended by AddBonusToEarningsTime.
				bonus.endDate = DateTime.UtcNow.AddHours(hours);
				SaveBonus(bonus);
			};
		case EarningsOneHourTitle:
		case EarningsThreeHoursTitle:
		case EarningsSixHoursTitle:
			return delegate
			{
				StartCoroutine(Player.AddMoney(Convert.ToSingle(bonus.feature), bonus.moneyPrice));
			};
		default:
			return delegate
			{
				// The storehouse and faster-sales checks use Contains, so they match both entries
				// of their pair. The preparation-time check names only the permanent entry.
				if (bonus.title.Contains(StorehouseUpgradeTitle))
				{
					Singleton<ProductionController>.Instance.UpdateQuickButtonsForAllStands();
				}
				else if (bonus.title.Contains("Czas przygotowania magazynu - permanentnie"))
				{
					Singleton<ProductionController>.Instance.UpdateRemnantTimeAndProgresBarForAllStands();
				}
				else if (bonus.title.Contains("Szybsza sprzedaż samochodów"))
				{
					Singleton<ProductionController>.Instance.PremiumCarBarRefresh();
				}
				bonus.level++;
				SaveBonus(bonus);
				// The panel receives the bonus's position in the list, found by reference.
				Singleton<BonusesPanel>.Instance.AddBonusToAnimate(bonuses.IndexOf(bonus));
				AnalyticsEvents.EventsManagerMethods.OnBonusWasBought(bonus.title, bonus.level);
			};
		}
	}

	public bool CanBuy(Bonus bonus)
	{
		// Timed bonuses can be bought only after their own end date has passed, and the
		// instant-money bonuses always. Everything else can be bought while its level is below
		// maxLevel.
		switch (bonus.title)
		{
		case BonusToEarningsTitle:
		case BonusToEarningsOneHourTitle:
		case BonusToEarningsFourHoursTitle:
		case BonusToEarningsEightHoursTitle:
			return bonus.endDate < DateTime.UtcNow;
		case EarningsOneHourTitle:
		case EarningsThreeHoursTitle:
		case EarningsSixHoursTitle:
			return true;
		}
		if (bonus.level < bonus.maxLevel)
		{
			return true;
		}
		return false;
	}

	public bool BonusToEarningsIsOn()
	{
		// Inclusive, so the bonus still counts as on at the exact deadline.
		return timeWhenBonusToEarningsWillFinish >= DateTime.UtcNow;
	}

	public long GetBonusToEarningsPrice(long basePrice)
	{
		if (BonusToEarningsIsOn())
		{
			return basePrice * bonusToEarningsMultiplier;
		}
		return basePrice;
	}

	private int GetBonusesImprovement(int bonusIndex)
	{
		// bonusIndex points at the "- do prestiżu" entry, and the next index is assumed to be its
		// permanent pair.
		return bonuses[bonusIndex].GetImprovement() + bonuses[bonusIndex + 1].GetImprovement();
	}

	private int GetBonusIndex(string title)
	{
		// First throws if no entry has the title plus " - do prestiżu", and the getters pass only
		// the base name. A title that matches nothing therefore fails here rather than returning
		// -1.
		return bonuses.IndexOf(bonuses.First((Bonus bonus) => bonus.title == title + " - do prestiżu"));
	}

	public long GetIncome(int timeInHours)
	{
		// Requires at least one car from GetMostExpensiveCars, because index 0 is read directly.
		CarInformation carInformation = Singleton<Production>.Instance.GetMostExpensiveCars(1)[0];
		float num = 3600f;
		// Counts how many of that car fit in the time: 3 hours with a construction time of 600
		// gives 3 × 3600 / 600 = 18. Convert.ToInt64 rounds to the nearest whole number instead of
		// truncating.
		long num2 = Convert.ToInt64((float)timeInHours * num / carInformation.GetCarConstructionTime());
		// The result is that count times the car's MinPrice, doubled while the earnings bonus is
		// on.
		return carInformation.MinPrice() * num2 * ((!BonusToEarningsIsOn()) ? 1 : 2);
	}

	public void AddBonusToEarningsTime(double hours)
	{
		// An expired deadline restarts from now before the hours are added, so old time is not
		// counted. With 2 hours left, adding 4 leaves 6 hours.
		if (timeWhenBonusToEarningsWillFinish < DateTime.UtcNow)
		{
			bonusesData.timeWhenBonusToEarningsWillFinish = DateTime.UtcNow;
		}
		bonusesData.timeWhenBonusToEarningsWillFinish = timeWhenBonusToEarningsWillFinish.AddHours(hours);
		// The countdown coroutine is started only when the panel reports it should show the
		// remaining time. The data is saved either way.
		if (Singleton<BonusesPanel>.Instance.ShouldShowBonusToEarningsTimeLeft())
		{
			StartCoroutine(Singleton<BonusesPanel>.Instance.UpdateBonusToEarningsTimeLeft());
		}
		Singleton<Player>.Instance.SaveBonuses(bonusesData);
	}
}
