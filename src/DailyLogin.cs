/*
 * Keeps a six-entry daily reward schedule and stores it through Player.SaveDailyLogin. Start loads
 * the saved schedule, or builds a new one, and rebuilds it when the last reward's time is a day or
 * more past. Each reward unlocks one interval after the previous one, starting from PeriodOfTime's
 * evening time. CollectReward claims one reward and then calls UpdateDataInRewardsTable, which
 * marks unlocked rewards and restarts the table when more than one is waiting.
 * UpdateNearestTimeAfterPlayerCanAcceptReward works out the next unlock time and passes the
 * seconds left to the panel's Refresh coroutine.
 */
using System;
using System.Linq;
using UnityEngine;


public class DailyLogin : Singleton<DailyLogin>
{
	[HideInInspector]
	public DateTime nearestTimeWhenPlayerCanCollectReward;
    [HideInInspector]
    public DailyLoginReward[] rewards => _dailyLoginData.rewards;

    DailyLoginData _dailyLoginData;
	int _numberOfRewards = 6;
	double _timeInterval;
	public void UpdateDataInRewardsTable()
	{
		// Every reward whose CanCollect check passes is marked collectable; other states are left
		// as they are.
		for (int i = 0; i < _numberOfRewards; i++)
		{
			if (rewards[i].CanCollect())
			{
				rewards[i].SetState(RewardState.CanCollect);
			}
		}
        // More than one collectable reward means the table is rebuilt backdated, and only its
        // first entry is opened.
        if (RewardWasNotCollectedInTime())
        {
            AddNewDataToRewardsTable(true);
			rewards[0].SetState(RewardState.CanCollect);
        }
		Player.Instance.SaveDailyLogin(_dailyLoginData);
	}

    private bool IfMoreThanOneRewardCanCollect()
    {
        return rewards.Count(x => x.state == RewardState.CanCollect) > 1;
    }
    
    bool RewardWasNotCollectedInTime()
	{
        return rewards.Count(x => x.state == RewardState.CanCollect) > 1;
	}

    public bool CanRewardBeCollected()
    {
        return rewards.Any(x => x.state == RewardState.CanCollect);
    }

    public void CollectReward()
    {
        foreach (var reward in rewards)
        {
            if (reward.state==RewardState.CanCollect)
            {
                reward.Collect();
                Singleton<Achievements>.Instance.AddAmountToAchievement(1, AchievementType.DailyLogin);
                // Only the first collectable reward is claimed per call.
                break;
            }
        }

        if (FinalRewardWasCollected())
        {
	        // The new table's timeWhenToShowAllTicks falls one day after the old last reward, so
	        // AllRewardsWereCollected returns true until then.
	        AddNewDataToRewardsTable(false, rewards.Last().nearestTimeWhenPlayerCanCollectReward.AddDays(1));
        }
        UpdateDataInRewardsTable();
        PanelManager.Instance.TryToRefreshPanel(Panel.DailyLogin);
    }

    public bool FinalRewardWasCollected()
    {
        return rewards[rewards.Length-1].state == RewardState.Collected;
    }

	public bool AllRewardsWereCollected()
	{
		return _dailyLoginData.timeWhenToShowAllTicks > DateTime.UtcNow;
	}

    public static void SetPrices(DailyLoginReward[] rewards)
    {
        rewards[0].moneyPrizeMultiplier = 1;
        rewards[1].crystalsPrize = 25;
        rewards[2].fansPrize = 250;
        rewards[3].moneyPrizeMultiplier = 2;
        rewards[4].moneyPrizeMultiplier = 4;
        rewards[5].crystalsPrize = 100;
    }

    /// <summary>
    /// With the default DateTime, timeWhenToShowAllTicks is DateTime.MinValue, so
    /// AllRewardsWereCollected returns false.
    /// </summary>
    public void AddNewDataToRewardsTable(bool dataWasNotCollectedInTime, DateTime timeWhenToShowAllTicks = new DateTime())
    {
	    _timeInterval = 1;
	    if (Testing.Instance != null && Testing.Instance.dailyLoginShorterTime)
		{
			// 0.00025 days is about 21.6 seconds between rewards.
			_timeInterval = 0.00025;
		}
		
        _dailyLoginData = new DailyLoginData
        {
            rewards = new DailyLoginReward[_numberOfRewards],
            timeWhenToShowAllTicks = timeWhenToShowAllTicks
        };

        for (int i = 0; i < _numberOfRewards; i++)
        {
            rewards[i] = new DailyLoginReward();

            if (i == 0)
            {
	            rewards[i].nearestTimeWhenPlayerCanCollectReward = PeriodOfTime.GetEveningDateTime();
                // Backdating by one interval makes the first reward already due, so it can be
                // claimed at once.
                if (dataWasNotCollectedInTime)
                {
	                rewards[i].nearestTimeWhenPlayerCanCollectReward =
		                rewards[i].nearestTimeWhenPlayerCanCollectReward.AddDays(-_timeInterval);
                }
            }
            else
            {
                // With evening E and an interval of 1, the rewards fall at E, E+1, up to E+5 days.
                rewards[i].nearestTimeWhenPlayerCanCollectReward =
	                rewards[i-1].nearestTimeWhenPlayerCanCollectReward.AddDays(_timeInterval);
            }
        }

        SetPrices(rewards);
        Player.Instance.SaveDailyLogin(_dailyLoginData);
    }
    
    void Start()
    {
	    if (Player.Instance.dailyLoginData == null)
	    {
		    AddNewDataToRewardsTable(false);
	    }
	    else
	    {
		    _dailyLoginData = Player.Instance.dailyLoginData;
		    TimeSpan span = Player.DateTimeUtcNow() - _dailyLoginData.rewards.Last().nearestTimeWhenPlayerCanCollectReward;
		    // A last reward that unlocked at least a whole day ago means the cycle has lapsed, so
		    // the table is rebuilt backdated.
		    if (span.TotalDays>=1)
		    {
			    AddNewDataToRewardsTable(true);
		    }
	    }
	    UpdateNearestTimeAfterPlayerCanAcceptReward();
    }
    
    public void UpdateNearestTimeAfterPlayerCanAcceptReward()
	{
		// If no reward is pending or collectable, the first reward's time is used.
		DailyLoginReward rewardWhichPlayerCanCollect = rewards[0];
		if (rewards.Any(x => x.WillCanCollect()) == false)
		{
			if (rewards.Any(x => x.state == RewardState.CanCollect))
			{
				rewardWhichPlayerCanCollect = rewards.First(x => x.state == RewardState.CanCollect);
			}
		}
		else
		{
			rewardWhichPlayerCanCollect = rewards.First(x => x.WillCanCollect());
		}
		nearestTimeWhenPlayerCanCollectReward = rewardWhichPlayerCanCollect.nearestTimeWhenPlayerCanCollectReward;

		// A time already in the past moves forward one day, so the countdown never goes negative
		// for a single missed day.
		if (nearestTimeWhenPlayerCanCollectReward < Player.DateTimeUtcNow())
		{
			nearestTimeWhenPlayerCanCollectReward = nearestTimeWhenPlayerCanCollectReward.AddDays(1);
		}

		// The panel receives the seconds remaining until the next unlock.
		StartCoroutine(DailyLoginPanel.Instance.Refresh((float)(nearestTimeWhenPlayerCanCollectReward - Player.DateTimeUtcNow()).TotalSeconds));
	}
}
