using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // An interface to communicate with platform specific AdLoader implementation.
    internal interface IAdLoaderClient
    {
        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when a custom native template ad is loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;


        // Sends an ad request to load an ad.
        void LoadAd(AdRequest request);
    }
}
