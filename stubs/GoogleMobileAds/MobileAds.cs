// Stands in for Google Mobile Ads' MobileAds: there is no ad service to start.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }
}
