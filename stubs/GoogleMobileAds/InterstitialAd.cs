// Stands in for Google Mobile Ads' InterstitialAd: loading and showing print a line; a shown ad is
// closed at once and raises OnAdClosed. A shown ad is used up until it is loaded again.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.Out.WriteLine("Ad: interstitial loaded (" + adUnitId + ")");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            Console.Out.WriteLine("Ad: interstitial shown (" + adUnitId + ")");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
        }
    }
}
