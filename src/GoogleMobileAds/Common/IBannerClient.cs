namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Defines the banner client interface.
    public interface IBannerClient
    {
        /// <summary>
        /// Raised by the platform client over the ad's lifecycle. Only the load failure carries
        /// data beyond plain EventArgs.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a banner view at the specified x, y position.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the ad.
        void ShowBannerView();

        // Hides the ad.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
