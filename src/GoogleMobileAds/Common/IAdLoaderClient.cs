namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Client interface for the ad loader.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Occurs when an ad has failed to be loaded.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when a custom native template ad has been loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads the ad with the current builder and request.
        /// </summary>
        /// <param name="request">The request.</param>
        void LoadAd(AdRequest request);
    }
}
