/*
 * Contract for a Chartboost mediation client that switches data collection restriction on or off.
 */
namespace GoogleMobileAds.Common.Mediation.Chartboost
{
    public interface IChartboostClient
    {
        void RestrictDataCollection(bool restrict);
    }
}
