namespace GoogleMobileAds.Common
{
    using System;
    
    using GoogleMobileAds.Api;

    /// <summary>
    /// The client interface used by <see cref="GoogleMobileAds.Api.BannerView"/> to make banner ad
    /// requests. Implementations of this interface are platform specific, but should behave
    /// consistently across platforms.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        /// Invoked when an ad request loaded an ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Invoked when an ad request failed to load an ad.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Invoked when the banner was clicked.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Invoked when the banner returned to the app after an ad action.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Invoked when the ad exited the application.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a banner ad.
        /// </summary>
        /// <param name="adUnitId">The ad unit id.</param>
        /// <param name="adSize">The ad size defined.</param>
        /// <param name="position">The ad position defined.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        
        /// <summary>
        /// Calls hte banner client's load ad method.
        /// </summary>
        /// <param name="request">The ad request.</param>
        void LoadAd(AdRequest request);       
		
		/// <summary>
        /// Shows the ad.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the ad.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the ad.
        /// </summary>
        void DestroyBannerView();
    }
}
