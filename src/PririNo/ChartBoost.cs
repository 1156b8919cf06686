/// <summary>
/// Declares shared enums for ad kind, banner type and position, GDPR consent state, and, inside
/// PririNo, the advertisers, platforms and mediation modes; only GDPRConsent pins its numbers (0
/// unset, 1 accept, 2 deny).
/// </summary>
public enum SupportedAdTypes
{
    None, Banner, Interstitial, Rewarded
}
public enum BannerType
{
    Banner, SmartBanner
}

public enum BannerPosition
{
    TOP, BOTTOM
}
public enum GDPRConsent
{
    Unset = 0,
    Accept = 1,
    Deny = 2
}

namespace PririNo
{
    [System.Serializable]
    public enum SupportedAdvertisers
    {
        Admob, Vungle, AdColony, Chartboost, Unity, Heyzap, AppLovin
    }
    public enum SupportedPlatforms
    {
        Android, iOS, Windows
    }
    public enum SupportedMediation
    {
        OrderMediation, PercentMediation
    }
    public enum MediationTypes
    {
        Order, Weight
    }
}
