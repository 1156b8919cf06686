namespace AdColony
{
    /// <summary>
    /// This interface provides APIs that can be implemented by different Ad networks to enable AdColony Ad serving through the said network.
    /// </summary>
    public interface IAds
    {
        /// <summary>
        /// zoneIds is a params array, so zone ids may be passed one by one or as a single array.
        /// Passing none gives an empty array.
        /// </summary>
        void Configure(string appId, AppOptions appOptions, params string[] zoneIds);
        string GetSDKVersion();
        void RequestInterstitialAd(string zoneId, AdOptions adOptions);
        Zone GetZone(string zoneId);
        string GetUserID();
        void SetAppOptions(AppOptions appOptions);
        AppOptions GetAppOptions();
        void SendCustomMessage(string type, string body);
        void LogInAppPurchase(string productName, string productPrice, int productQuantity, string currencyCode);
        void ShowAd(InterstitialAd ad);
        void CancelAd(InterstitialAd ad);
        void DestroyAd(string type);
    }
}
