using System;

/// <summary>
/// Save data of the daily login ladder: its rewards, and until when every reward shows as ticked.
/// </summary>
public class DailyLoginData
{
    public DailyLoginReward[] rewards;
    public DateTime timeWhenToShowAllTicks;
}
