/*
 * Implements ICustomAds as a MonoBehaviour that does nothing: each bool query returns false, and
 * each method returning void has an empty body. Consent, settings, positions and callbacks are all
 * accepted and ignored, and no delegate handed to a show method is ever invoked. Availability
 * checks therefore always steer callers away from this provider.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace PririNo
{
    /// <summary>
    /// not supported any more
    /// </summary>
    public class CustomHeyzap : MonoBehaviour, ICustomAds
    {
        /// <summary>
        /// InterstitialClosed is never called, so work that waits for the interstitial to close
        /// must not depend on it.
        /// </summary>
        public void ShowInterstitial(UnityAction<string> InterstitialClosed)
        {
        }

        public void UpdateConsent(GDPRConsent consent)
        {
        }

        public void InitializeAds(GDPRConsent consent, List<PlatformSettings> platformSettings)
        {
        }

        public bool IsInterstitialAvailable()
        {
            return false;
        }

        /// <summary>
        /// CompleteMethod is never invoked, with true or false.
        /// </summary>
        public void ShowRewardVideo(UnityAction<bool> CompleteMethod)
        {
        }

        public void ShowInterstitial(UnityAction InterstitialClosed = null)
        {
        }

        public void ShowRewardVideo(UnityAction<bool, string> CompleteMethod)
        {
        }

        public bool IsBannerAvailable()
        {
            return false;
        }

        public void HideBanner()
        {
        }

        public void ResetBannerUsage()
        {
        }

        public bool BannerAlreadyUsed()
        {
            return false;
        }

        /// <summary>
        /// Neither a success nor a failure is reported through DisplayResult.
        /// </summary>
        public void ShowBanner(BannerPosition position, BannerType bannerType, UnityAction<bool, BannerPosition, BannerType> DisplayResult)
        {
        }

        public bool IsRewardVideoAvailable()
        {
            return false;
        }
    }
}
