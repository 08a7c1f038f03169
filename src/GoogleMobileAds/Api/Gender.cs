/*
 * Lists gender values, with Unknown as value 0 and so the default.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,

        Male,

        Female
    }
}
