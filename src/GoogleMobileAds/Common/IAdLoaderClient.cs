namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// The client interface used by <see cref="GoogleMobileAds.Api.AdLoader"/> to make requests to
    /// load client ads. Implementations of this interface are platform specific, but should behave
    /// consistently across platforms.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Invoked when an error occurs when loading an ad.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
        /// <summary>
        /// Invoked after a custom native template ad is loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
 
        /// <summary>
        /// Calls the ad loader client to load an ad.
        /// </summary>
        /// <param name="request">The ad request.</param>
		void LoadAd(AdRequest request);
    }
}
