// Stands in for Google Mobile Ads' event arguments that src/GoogleMobileAds/Common names.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
