using System.Collections.Generic;
using UnityEngine.Events;

namespace PririNo
{
    /// <summary>
    /// Contract each ad network adapter implements, so callers can treat every network the same
    /// way. Show methods report through their callbacks, not return values. The paired overloads of
    /// ShowRewardVideo and ShowInterstitial differ only in whether the callback also receives the
    /// network name. Per the member comments, a banner counts as used until ResetBannerUsage is
    /// called.
    /// </summary>
    public interface ICustomAds
    {
        /// <summary>
        /// Initialize ads.
        /// </summary>
        /// <param name="consent">GDPR cosnent</param>
        /// <param name="platformSettings">Platform settings, list of active platforms</param>
        void InitializeAds(GDPRConsent consent, List<PlatformSettings> platformSettings);
        /// <summary>
        /// Checks if rewarded video is available
        /// </summary>
        /// <returns>true if is available, false otherwise</returns>
        bool IsRewardVideoAvailable();
        /// <summary>
        /// Show a rewarded video ad. Returns reward status
        /// </summary>
        /// <param name="callback">Called when the ad finishes</param>
        void ShowRewardVideo(UnityAction<bool> callback);
        /// <summary>
        /// Show a rewarded video ad. Returns reward status and used network. The order of the networks is established in the platform settings.
        /// </summary>
        /// <param name="callback">Called when the ad finishes</param>
        void ShowRewardVideo(UnityAction<bool, string> callback);
        /// <summary>
        /// Checks if interstitial ad is available
        /// </summary>
        /// <returns>true if available, false otherwise</returns>
        bool IsInterstitialAvailable();
        /// <summary>
        /// Show an interstitial ad
        /// </summary>
        /// <param name="callback">Called when the ad finishes</param>
        void ShowInterstitial(UnityAction callback);
        /// <summary>
        /// Show an interstitial ad. Parameter is the network name.
        /// </summary>
        /// <param name="callback">Called when the ad finishes. Returns the used network name.</param>
        void ShowInterstitial(UnityAction<string> callback);
        /// <summary>
        /// Checks if banner is available
        /// </summary>
        /// <returns>true if available, false otherwise</returns>
        bool IsBannerAvailable();
        /// <summary>
        /// Show a banner
        /// </summary>
        /// <param name="bannerPosition">Banner position</param>
        /// <param name="bannerType">Banner type</param>
        /// <param name="bannerCallback">Callback with the banner position and type</param>
        void ShowBanner(BannerPosition bannerPosition, BannerType bannerType, UnityAction<bool, BannerPosition, BannerType> bannerCallback);
        /// <summary>
        /// Hide the banner
        /// </summary>
        void HideBanner();
        /// <summary>
        /// Checks if the banner was already used
        /// </summary>
        /// <returns>true if already used, false otherwise</returns>
        bool BannerAlreadyUsed();
        /// <summary>
        /// Reset the banner so it can be used after it was hidden
        /// </summary>
        void ResetBannerUsage();
        /// <summary>
        /// Update the consent
        /// </summary>
        /// <param name="consent">GDPR consent</param>
        void UpdateConsent(GDPRConsent consent);
    }
}
