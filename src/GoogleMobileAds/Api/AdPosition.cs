namespace GoogleMobileAds.Api {
    using GoogleMobileAds.Common;

    /// <summary>
    /// The ad position specifying where a view should be placed.
    /// </summary>
    public enum AdPosition {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    };
}
