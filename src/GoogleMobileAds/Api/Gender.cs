namespace GoogleMobileAds.Api {
    /// <summary>
    /// Allows setting a user's gender on an ad request.
    /// </summary>
    public enum Gender {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
