using System;
using AnalyticsEvents;

/// <summary>
/// One step of the daily login ladder: the time it unlocks, its state and its prize (hours of
/// income, crystals or fans).
/// </summary>
public class DailyLoginReward
{
    public DateTime nearestTimeWhenPlayerCanCollectReward;
    public RewardState state = RewardState.CantCollectYet;
    public int moneyPrizeMultiplier;
    public long crystalsPrize;
    public long fansPrize;

    /// <summary>
    /// Not yet collectable, and its time has come.
    /// </summary>
    public bool CanCollect()
    {
        return state == RewardState.CantCollectYet && Player.DateTimeUtcNow() >= nearestTimeWhenPlayerCanCollectReward;
    }

    /// <summary>
    /// Not yet collectable, and its time is still ahead.
    /// </summary>
    public bool WillCanCollect()
    {
        return state == RewardState.CantCollectYet && Player.DateTimeUtcNow() < nearestTimeWhenPlayerCanCollectReward;
    }

    public void SetState(RewardState _state)
    {
        state = _state;
    }

    /// <summary>
    /// The money prize is that many hours of income.
    /// </summary>
    public void Collect()
    {
        if (moneyPrizeMultiplier > 0)
        {
            Player.AddMoney(Singleton<Bonuses>.Instance.GetIncome(moneyPrizeMultiplier));
        }
        if (crystalsPrize > 0)
        {
            Player.AddCrystals(crystalsPrize, SourceOfCrystalEarnings.DailyLogin);
        }
        if (fansPrize > 0)
        {
            Player.AddFans(fansPrize);
        }
        state = RewardState.Collected;
    }
}
