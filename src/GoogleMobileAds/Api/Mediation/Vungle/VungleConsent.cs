/*
 * Three consent values for the Vungle mediation network: unknown, accepted or denied.
 */
namespace GoogleMobileAds.Api.Mediation.Vungle
{
    public enum VungleConsent
    {
        UNKNOWN,
        ACCEPTED,
        DENIED
    }
}
