namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;
    using System;

    // Defines the native ad loader client interface.
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Results arrive only through the two events, not a return value.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
