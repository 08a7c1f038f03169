// Stands in for Google Mobile Ads' BannerView: loading prints a line; a loaded banner counts as shown.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdSize adSize;
        private readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.Out.WriteLine("Ad: banner loaded and shown (" + adUnitId + ", " + adSize + ", " + position + ")");
        }
    }
}
