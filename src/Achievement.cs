/*
 * Tracks one achievement's progress for the player: a counter climbs toward the target of the
 * current level, and collecting the reward pays crystals, raises the level and zeroes the counter.
 * The per-type targets, the shared crystal table and the text keys are static, so an instance
 * holds only its type, counter and level, which Json.NET writes to the save. Achievements changes
 * counters through SetAmount and saves them. CollectReward saves too and then feeds the
 * Achievement-type counter, so every collected level counts toward that achievement.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using I2.Loc;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// One achievement: its counter (amount) rises toward the target of its level; collecting the
/// reward moves it to the next level and starts the counter again, as the old Osiagniecie did.
/// </summary>
public class Achievement
{
	/// <summary>
	/// Keys every static table; a type missing from targets or descriptions makes the dictionary
	/// lookups throw KeyNotFoundException.
	/// </summary>
	public AchievementType type;
	/// <summary>
	/// Progress within the current level, kept between 0 and the level's target by SetAmount and
	/// set back to 0 by CollectReward.
	/// </summary>
	public long amount;
	/// <summary>
	/// Index into the type's targets; it equals the table's length once every level has been
	/// collected, e.g. 1 for JoinCompany after its single reward.
	/// </summary>
	public int level;

	/// <summary>
	/// The UI object of this achievement stays out of the save.
	/// </summary>
	[JsonIgnore]
	public GameObject container;

	// Targets and rewards in crystals for each level, and the text with x for the target.
	private static readonly Dictionary<AchievementType, long[]> targets = new Dictionary<AchievementType, long[]>
	{
		{ AchievementType.Tap, new long[] { 100, 1000, 10000, 100000 } },
		{ AchievementType.Money, new long[] { 100000, 10000000, 1000000000, 100000000000 } },
		{ AchievementType.Crystals, new long[] { 50, 250, 1000, 5000 } },
		{ AchievementType.Achievement, new long[] { 5, 15, 30, 60 } },
		{ AchievementType.Fans, new long[] { 100, 1000, 10000, 100000 } },
		{ AchievementType.Prestige, new long[] { 1, 3, 5, 10 } },
		{ AchievementType.DailyLogin, new long[] { 7, 30, 100, 365 } },
		{ AchievementType.Task, new long[] { 1, 10, 50, 100 } },
		{ AchievementType.SellCar, new long[] { 10, 100, 1000, 10000 } },
		{ AchievementType.PowerUp, new long[] { 5, 25, 100, 500 } },
		{ AchievementType.JoinCompany, new long[] { 1 } },
		{ AchievementType.Chat, new long[] { 10, 100, 1000 } },
		{ AchievementType.IdealWorker, new long[] { 1, 5, 15 } },
		{ AchievementType.IdealCar, new long[] { 10, 100, 1000 } },
		{ AchievementType.DismissWorker, new long[] { 1 } },
		{ AchievementType.EmployWorker, new long[] { 5, 15, 30 } },
		{ AchievementType.ProductionLine, new long[] { 1 } },
		{ AchievementType.BuildCar, new long[] { 10, 100, 1000, 10000 } },
		{ AchievementType.Storehouse, new long[] { 5, 10, 25, 49 } },
		{ AchievementType.Stand, new long[] { 5, 10, 20 } },
		{ AchievementType.Parking, new long[] { 5, 10, 25, 49 } },
		{ AchievementType.CompanyTask, new long[] { 1, 10, 50 } },
		{ AchievementType.TrainingOfWorker, new long[] { 1, 10, 50 } },
		{ AchievementType.Days, new long[] { 7, 30, 100, 365 } },
		{ AchievementType.Salary, new long[] { 10000, 1000000, 100000000 } }
	};

	/// <summary>
	/// Crystals per level, shared by all types: level 0 pays 5 and level 3 pays 40, and GetReward
	/// reuses 40 for any higher level.
	/// </summary>
	private static readonly int[] rewards = { 5, 10, 20, 40 };

	/// <summary>
	/// Polish texts used as translation keys; a lone x marks where GetTarget puts the target, and
	/// texts without one, such as JoinCompany or DismissWorker, are shown as they are.
	/// </summary>
	private static readonly Dictionary<AchievementType, string> descriptions = new Dictionary<AchievementType, string>
	{
		{ AchievementType.Tap, "Tapnij x razy" },
		{ AchievementType.Money, "Zbierz x pieniędzy" },
		{ AchievementType.Crystals, "Zbierz x kryształów" },
		{ AchievementType.Achievement, "Zdobądź x osiągnięć" },
		{ AchievementType.Fans, "Zbierz x fanów" },
		{ AchievementType.Prestige, "Zrób prestiż x razy" },
		{ AchievementType.DailyLogin, "Odbierz codzienną nagrodę x razy" },
		{ AchievementType.Task, "Wykonaj x zadań" },
		{ AchievementType.SellCar, "Sprzedaj x samochodów" },
		{ AchievementType.PowerUp, "Złap x bonusów" },
		{ AchievementType.JoinCompany, "Dołącz do spółki" },
		{ AchievementType.Chat, "Napisz x wiadomości na czacie" },
		{ AchievementType.IdealWorker, "Wymaksuj pracownika wybitnego" },
		{ AchievementType.IdealCar, "Wyprodukuj x idealnych samochodów" },
		{ AchievementType.DismissWorker, "Zwolnij pracownika" },
		{ AchievementType.EmployWorker, "Zatrudnij x pracowników" },
		{ AchievementType.ProductionLine, "Wybuduj całą linię produkcyjną" },
		{ AchievementType.BuildCar, "Wyprodukuj x samochodów" },
		{ AchievementType.Storehouse, "Rozbuduj magazyn do poziomu x" },
		{ AchievementType.Stand, "Rozbuduj stanowisko do poziomu x" },
		{ AchievementType.Parking, "Rozbuduj parking do poziomu x" },
		{ AchievementType.CompanyTask, "Weź udział w x zadaniach spółki" },
		{ AchievementType.TrainingOfWorker, "Przeszkól pracowników x razy" },
		{ AchievementType.Days, "Graj x dni (czasu w grze)" },
		{ AchievementType.Salary, "Wydaj na pensję x pieniędzy" }
	};

	/// <summary>
	/// Only the type is set, so a new achievement starts at level 0 with a counter of 0.
	/// </summary>
	public Achievement(AchievementType type)
	{
		this.type = type;
	}

	/// <summary>
	/// True only while a level remains and the counter has reached its target; it is left out of
	/// the save because it is worked out from amount and level.
	/// </summary>
	[JsonIgnore]
	public bool rewardCanBeCollected => !NoMoreLevels() && amount >= GetTargetAmount();

	/// <summary>
	/// Done once level reaches the table's length: Tap, with four targets, has no more levels at
	/// level 4.
	/// </summary>
	public bool NoMoreLevels()
	{
		return level >= targets[type].Length;
	}

	/// <summary>
	/// The index is clamped to the last target so calls after the final level still get a number:
	/// Tap at level 4 reports 100000 instead of an index error.
	/// </summary>
	public long GetTargetAmount()
	{
		return targets[type][Math.Min(level, targets[type].Length - 1)];
	}

	/// <summary>
	/// Gives the reward of the current level, so it must be read before CollectReward raises the
	/// level.
	/// </summary>
	public int GetReward()
	{
		return rewards[Math.Min(level, rewards.Length - 1)];
	}

	/// <summary>
	/// Translates the type's text and replaces each whole-word x with the formatted target; the \b
	/// boundaries leave an x inside a longer word untouched.
	/// </summary>
	public string GetTarget()
	{
		// The x stands alone, mid-text or at the end ("do poziomu x").
		return Regex.Replace(LocalizationManager.GetTextTranslation(descriptions[type]), @"\bx\b", DisplayedAmount.GetDisplayedAmount(GetTargetAmount()));
	}

	/// <summary>
	/// Counter over target, clamped to 0..1: 250 of a 1000 target gives 0.25.
	/// </summary>
	public float GetProgress()
	{
		return Mathf.Clamp01((float) amount / GetTargetAmount());
	}

	/// <summary>
	/// Both numbers are formatted by DisplayedAmount and joined with a slash.
	/// </summary>
	public string GetDescriptionOfProgress()
	{
		return DisplayedAmount.GetDisplayedAmount(amount) + "/" + DisplayedAmount.GetDisplayedAmount(GetTargetAmount());
	}

	/// <summary>
	/// The counter stops at the target until the reward is collected, and never goes below zero.
	/// </summary>
	public void SetAmount(long newAmount)
	{
		// Tap at level 1 has a target of 1000, so 1500 is stored as 1000 and -3 as 0.
		amount = Math.Max(0, Math.Min(newAmount, GetTargetAmount()));
	}

	public void CollectReward()
	{
		// Nothing happens when no level is left or the target is not reached, so a second call
		// pays nothing.
		if (!rewardCanBeCollected)
		{
			return;
		}

		// Read before the level rises, so collecting level 0 pays 5 crystals, not 10.
		int reward = GetReward();
		level++;
		// The next level counts from 0; there is no surplus to carry over because SetAmount held
		// the counter at the old target.
		amount = 0;
		// For Days, the player's current game date is stored and saved as the point the next count
		// starts from.
		if (type == AchievementType.Days)
		{
			Singleton<Player>.Instance.startOrCollectedOfDaysAchievementDateTime = Singleton<Player>.Instance.dateTime;
			Singleton<Player>.Instance.SaveStartOrCollectedOfDaysAchievementDateTime();
		}
		// The new level and the zeroed counter are saved before the crystals are added.
		Singleton<Achievements>.Instance.Save();
		Player.AddCrystals(reward, AnalyticsEvents.SourceOfCrystalEarnings.Achievements);
		// Counts this collection toward the Achievement type; if this achievement is of that type,
		// its own counter goes from 0 to 1 straight after collecting.
		Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.Achievement);
	}
}
