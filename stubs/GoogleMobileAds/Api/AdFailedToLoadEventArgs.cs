// Stand-in for the Google Mobile Ads SDK type of this name: no ad service runs here, and nothing calls a member.
namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : System.EventArgs
    {
    }
}
