/*
 * Two-value readiness state for an adapter: not ready or ready.
 */
namespace GoogleMobileAds.Api
{
    public enum AdapterState
    {
        NotReady, Ready
    }
}
