namespace GoogleMobileAds.Common {
    /// <summary>
    /// The Google Mobile Ads Banner Client.
    /// </summary>
    /// <remarks>
    /// Interface for overriding native calls to the Google Mobile Ads iOS SDK.
    /// For developers looking to extend this plugin.
    /// </remarks>
    internal interface IGoogleMobileAdsBannerClient {

        /// <summary>
        /// Creates the banner view.
        /// </summary>
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
            GoogleMobileAds.Api.AdPosition position);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Shows the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
