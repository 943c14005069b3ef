namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Interstital client interface.
    public interface IInterstitialClient
    {
        /// <summary>
        /// Same five events as the banner client. Only the failure event carries data beyond plain
        /// EventArgs.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates an interstitial view.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Determines whether the interstitial has loaded.
        bool IsLoaded();

        // Shows the interstital on screen.
        void ShowInterstitial();

        // Destoroys the interstitial.
        void DestroyInterstitial();
    }
}
