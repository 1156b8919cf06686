using System;

/// <summary>
/// The time check of the offline income, kept in GameDataStore's data.dat: a launch earlier than
/// the one before means the device clock was turned back, and the player is marked a cheater.
/// </summary>
[Serializable]
public class CheatingController
{
    public bool isCheater;

    DateTime lastLaunchTime;

    DateTime launchTime;

    public void Initialize()
    {
        launchTime = DateTime.UtcNow;
        if (launchTime < lastLaunchTime)
            isCheater = true;
        lastLaunchTime = launchTime;
        GameDataStore.instance.Store(this);
    }

    public DateTime GetLaunchTime()
    {
        return launchTime;
    }
}
