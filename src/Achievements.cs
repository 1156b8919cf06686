/*
 * Holds the player's list of achievements, one per AchievementType, and is the only place in the
 * shown code where counters change. Callers add to a counter or set it by type. The private
 * SetAmount clamps the value through Achievement.SetAmount, saves the list through Player and
 * tells AchievementsPanel about the change.
 */
using System;
using System.Linq;

public class Achievements : Singleton<Achievements>
{
	private AchievementsData _data;

	public AchievementsData data
	{
		get
		{
			// Counters may rise before Start, while the other managers load.
			if (_data == null)
			{
				Load();
			}
			return _data;
		}
	}

	private void Load()
	{
		// Starts from the saved data, or from an empty list for a new player.
		_data = Singleton<Player>.Instance.achievementsData ?? new AchievementsData();
		foreach (AchievementType type in Enum.GetValues(typeof(AchievementType)))
		{
			if (!_data.achievements.Any(x => x.type == type))
			{
				// A missing type goes in at its enum value's index, capped at the end of the list;
				// with three saved entries, a missing type of value 10 is appended at index 3.
				_data.achievements.Insert(Math.Min((int) type, _data.achievements.Count), new Achievement(type));
			}
		}
	}

	public void AddAmountToAchievement(long amount, AchievementType type)
	{
		Achievement achievement = GetAchievement(type);
		// Adds to the current counter, e.g. one for each chat message sent.
		SetAmount(achievement, achievement.amount + amount);
	}

	public void SetAmountForAchievement(long amount, AchievementType type)
	{
		Achievement achievement = GetAchievement(type);
		// Sets an absolute value, such as a building level reached; an equal value does nothing.
		if (achievement.amount != amount)
		{
			SetAmount(achievement, amount);
		}
	}

	public Achievement GetAchievement(AchievementType type)
	{
		// Load adds every enum value to the list, so First finds a match.
		return data.achievements.First(x => x.type == type);
	}

	private void SetAmount(Achievement achievement, long amount)
	{
		// A fully collected achievement keeps its counter as it is.
		if (achievement.NoMoreLevels())
		{
			return;
		}

		long previousAmount = achievement.amount;
		long previousLevel = achievement.level;
		bool couldBeCollected = achievement.rewardCanBeCollected;
		achievement.SetAmount(amount);
		// A counter already at its target is left the same by the clamp, so nothing is saved or
		// shown.
		if (previousAmount == achievement.amount)
		{
			return;
		}

		Save();
		// Only the moment the reward can first be collected is announced.
		Singleton<AchievementsPanel>.Instance.OnAddOrSetAmountForAchievement(previousAmount, previousLevel, achievement, couldBeCollected);
	}

	public void Save()
	{
		Singleton<Player>.Instance.SaveAchievements(data);
	}
}
