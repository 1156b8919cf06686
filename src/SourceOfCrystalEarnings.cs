namespace AnalyticsEvents
{
    /// <summary>
    /// Where crystals came from; analytics reports the member name.
    /// </summary>
    public enum SourceOfCrystalEarnings
    {
        Bought,
        Achievements,
        Tasks,
        Tournament,
        Prestige,
        DailyLogin,
        Box,
        GreatOffer,
        RedeemCode,
        DownloadOurGame
    }
}
