/*
 * Defines a native ad loader client. Callers subscribe to the failure event and the
 * custom-template-loaded event, then call LoadAd with a request. LoadAd returns nothing, so the
 * outcome reaches callers only through those events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required because Moq, a mocking framework this library
    // uses for tests, cannot mock a class that doesn't extend MonoBehaviour.
    // AdLoaderClient extends MonoBehaviour, and provides an interface to
    // native functionality in an actual application context.
    public interface IAdLoaderClient
    {
        #region Ad Events

        // Fires when an ad has failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Fires when a CustomNativeTemplateAd has been loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        #endregion

        void LoadAd(AdRequest request);
    }
}
