using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // An interface to communicate with platform specific Banner implementation.
    internal interface IBannerClient
    {
        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user is about to return to the application after
        // clicking on an ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when an ad leaves the application (e.g., to go to the browser).
        event EventHandler<EventArgs> OnAdLeavingApplication;


        // Creates a Banner View.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Sends an ad request to load an ad.
        void LoadAd(AdRequest request);

        // Shows the banner ad on the screen.
        void ShowBannerView();

        // Hides the banner ad from the screen.
        void HideBannerView();

        // Destroys the instance of banner view.
        void DestroyBannerView();
    }
}
