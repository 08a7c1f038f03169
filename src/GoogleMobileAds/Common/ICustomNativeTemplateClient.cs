using System;

namespace GoogleMobileAds.Common
{
    // This interface is required because Moq, a mocking framework this library
    // uses for tests, cannot mock a class that doesn't extend MonoBehaviour.
    // CustomNativeTemplateClient extends MonoBehaviour, and provides an interface to
    // native functionality in an actual application context.
    public interface ICustomNativeTemplateClient
    {
        #region Custom Native Template methods

        // Gets the template id associated with the custom native ad.
        string GetTemplateId();

        // Gets an image asset as a byte array.
        byte[] GetImageByteArray(string key);

        // Gets a list of the available asset names in this ad.
        System.Collections.Generic.List<String> GetAvailableAssetNames();

        // Gets a string asset. Returns null if the asset is not a string, or is
        // not available.
        String GetText(string key);

        // Simualtes a click on an ad asset.
        void PerformClick(string assetName);

        // Records a manual impression on the ad instance.
        void RecordImpression();

        #endregion
    }
}
