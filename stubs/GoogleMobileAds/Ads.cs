// Stand-in for the Google Mobile Ads plug-in's types that src/ uses but does not hold. No ad
// network exists here: a request for an empty ad unit id never loads, any other loads at once.
// A banner prints one line when it comes into view or leaves it, an interstitial when it shows.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdPosition position;
        private bool loaded, showing;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        /// <summary>A loaded banner comes into view.</summary>
        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
            Show();
        }

        public void Show() { View(loaded); }

        public void Hide() { View(false); }

        private void View(bool show)
        {
            if (show != showing) Engine.Print("banner ad " + (show ? "shows at " + position : "hidden"));
            showing = show;
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = !string.IsNullOrEmpty(adUnitId); }

        public bool IsLoaded() { return loaded; }

        /// <summary>An interstitial shows once.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Engine.Print("interstitial ad shows");
        }

        /// <summary>A destroyed interstitial no longer shows.</summary>
        public void Destroy() { loaded = false; }
    }
}
