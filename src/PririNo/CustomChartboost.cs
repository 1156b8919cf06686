/*
 * Implements ICustomAds as a MonoBehaviour in which every availability or usage query returns
 * false and every other method has an empty body, so no ad is loaded, shown or hidden. A caller
 * that checks availability first will always skip this provider, while a caller that shows an ad
 * directly never gets the callback it passed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace PririNo
{
    /// <summary>
    /// not supported anymore
    /// </summary>
    public class CustomChartboost : MonoBehaviour, ICustomAds
    {
        public bool IsInterstitialAvailable()
        {
            return false;
        }

        public bool IsRewardVideoAvailable()
        {
            return false;
        }

        public bool BannerAlreadyUsed()
        {
            return false;
        }

        /// <summary>
        /// Ignores the consent value and the settings list entirely, so a null or empty list has no
        /// effect.
        /// </summary>
        public void InitializeAds(GDPRConsent consent, List<PlatformSettings> platformSettings)
        {
        }

        public void HideBanner()
        {
        }

        /// <summary>
        /// The completion delegate is never called, so any step that runs only inside it, such as
        /// granting a reward, does not run.
        /// </summary>
        public void ShowRewardVideo(UnityAction<bool, string> CompleteMethod)
        {
        }

        public void UpdateConsent(GDPRConsent consent)
        {
        }

        public bool IsBannerAvailable()
        {
            return false;
        }

        public void ShowInterstitial(UnityAction<string> InterstitialClosed)
        {
        }

        public void ShowRewardVideo(UnityAction<bool> CompleteMethod)
        {
        }

        public void ResetBannerUsage()
        {
        }

        /// <summary>
        /// DisplayResult is never invoked, not even with false.
        /// </summary>
        public void ShowBanner(BannerPosition position, BannerType bannerType, UnityAction<bool, BannerPosition, BannerType> DisplayResult)
        {
        }

        /// <summary>
        /// The default null is never dereferenced, and a non-null delegate is never called.
        /// </summary>
        public void ShowInterstitial(UnityAction InterstitialClosed = null)
        {
        }
    }
}
