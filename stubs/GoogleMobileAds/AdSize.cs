// Stands in for Google Mobile Ads' AdSize and AdPosition.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        private readonly string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }
}
