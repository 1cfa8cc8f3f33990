namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Type of native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The only member, and as value 0 also the default of this enum.
        /// </summary>
        CustomTemplate = 0
    }
}
