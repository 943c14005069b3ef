namespace GoogleMobileAds.Common
{
    // Mobile ads client interface.
    public interface IMobileAdsClient
    {
        // Initialize The Internal SDK.
        void Initialize(string appId);
    }
}
