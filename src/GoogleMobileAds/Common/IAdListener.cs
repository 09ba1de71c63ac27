namespace GoogleMobileAds.Common {
    /// <summary>
    /// The ad client listener.
    /// </summary>
    /// <remark>
    /// Used to listen to events triggered by ad clients.
    /// </remark>
    internal interface IAdListener {
        /// <summary>
        /// Fired when an ad is received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Fired when an ad request failed to load.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Fired when an ad is opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Fired when an ad is about to close.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Fired when the browser opened by an ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Fired when an ad is tap and left your application
        /// </summary>
        void FireAdLeftApplication();
    }
}
