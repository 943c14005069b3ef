namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Defines the native express ad client interface.
    public interface INativeExpressAdClient
    {
        /// <summary>
        /// Mirrors the banner client: the same five events, and a view placed either at an
        /// AdPosition anchor or at x, y.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        
        // Creates a native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
        
        // Creates a native express ad view at the specift x, y position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the ad.
        void ShowNativeExpressAdView();

        // Hides the ad.
        void HideNativeExpressAdView();

        // Destroys the native express ad view.
        void DestroyNativeExpressAdView();
    }
}
