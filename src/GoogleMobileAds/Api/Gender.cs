namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Explicit values keep each member's integer fixed; Unknown is the zero default.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
