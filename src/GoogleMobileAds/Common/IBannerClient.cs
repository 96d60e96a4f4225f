namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    /// <summary>
    /// This interface represents a banner advertisement client.
    /// </summary>
    internal interface IBannerClient
    {
        #region Banner callback types

        // Occurs when the ad successfully loads.
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when the ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when the ad begins to animate in. In most cases this will be equivalent to
        // OnAdLoaded.
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when the ad closes and completes its close animation.
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when a click causes the user to leave the application. For example, the user might
        // be sent to the Google Play Store if the developer sends the user to a Google Play Store
        // URL.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        #endregion

        #region Banner view methods

        // Creates a banner ad view at the given position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Calls this method to initiate loading of a banner ad.
        void LoadAd(AdRequest request);

        // Calls this method to show the banner atop the application. If the banner is hidden, it
        // is shown. If HideBanner was never called, this does nothing. If this is called after
        // DestroyBannerView then the ad will not display.
        void ShowBannerView();

        // Calls this method to hide the banner from the application. If the banner is visible, it
        // is hidden. If this method is called before ShowBanner, ShowBanner will have no effect.
        // If this is called after DestroyBannerView then the ad will be in the background when
        // shown.
        void HideBannerView();

        // Calls this method to destroy the banner ad view and release its resources. This method
        // should be called as soon as the banner can be destroyed to conserve resources. There is
        // no way to revert this method's effect.
        void DestroyBannerView();

        #endregion
    }
}
