using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // An interface for communicating with platform specific native ad.
    internal interface INativeExpressAdClient
    {
        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to loaded.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user is about to return to the application after
        // clicking on this ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when an ad leaves the application (e.g., to go to the
        // browser).
        event EventHandler<EventArgs> OnAdLeavingApplication;


        // Creates the ad view.
        void CreateNativeExpressAdView(string adUnitId,
          AdSize adSize, AdPosition position);

        // Sends an ad request to load an ad.
        void LoadAd(AdRequest request);

        // Shows the native express ad.
        void ShowNativeExpressAdView();

        // Hides the native express ad.
        void HideNativeExpressAdView();

        // Destroy the native express ad.
        void DestroyNativeExpressAdView();

    }
}
