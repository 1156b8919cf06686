/*
 * Implements the ad interface as a Unity component that reports no interstitial, banner or reward
 * video as available and leaves every show, initialize, consent and hide method empty. Callers
 * that check availability first skip every ad, and callers waiting on a result callback get none.
 */
namespace PririNo
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;

    public class CustomAdmob : MonoBehaviour, ICustomAds
    {
        public bool IsInterstitialAvailable()
        {
            return false;
        }

        public void ShowBanner(BannerPosition position, BannerType bannerType, UnityEngine.Events.UnityAction<bool, BannerPosition, BannerType> DisplayResult)
        {
        }

        public bool BannerAlreadyUsed()
        {
            return false;
        }

        public void ResetBannerUsage()
        {
        }

        /// <summary>
        /// Neither reward overload calls CompleteMethod, so no reward is ever granted through this
        /// component.
        /// </summary>
        public void ShowRewardVideo(UnityEngine.Events.UnityAction<bool, string> CompleteMethod)
        {
        }

        public void ShowInterstitial(UnityEngine.Events.UnityAction<string> InterstitialClosed)
        {
        }

        public void ShowRewardVideo(UnityEngine.Events.UnityAction<bool> CompleteMethod)
        {
        }

        public void InitializeAds(GDPRConsent consent, System.Collections.Generic.List<PlatformSettings> platformSettings)
        {
        }

        public bool IsRewardVideoAvailable()
        {
            return false;
        }

        public bool IsBannerAvailable()
        {
            return false;
        }

        /// <summary>
        /// InterstitialClosed defaults to null and, like the string overload's callback, is never
        /// invoked.
        /// </summary>
        public void ShowInterstitial(UnityEngine.Events.UnityAction InterstitialClosed = null)
        {
        }

        public void UpdateConsent(GDPRConsent consent)
        {
        }

        public void HideBanner()
        {
        }
    }
}
