namespace GoogleMobileAds.Common {

    /// <summary>
    /// The Google Mobile Ads iOS Interstitial Client.
    /// </summary>
    /// <remarks>
    /// Interface for overriding native calls to the Google Mobile Ads iOS SDK.
    /// For developers looking to extend this plugin.
    /// </remarks>
    internal interface IGoogleMobileAdsInterstitialClient {

        /// <summary>
        /// Creates the interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Determines whether ad is loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial.
        /// </summary>
        void DestroyInterstitial();
    }
}
