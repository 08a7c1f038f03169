/*
 * Declares the native ad types; only a custom template type exists.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
