using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Instance is assigned in Start, so calling it from another object's Awake or earlier Start can
/// find it unset.
/// </summary>
public class AdManager : MonoBehaviour
{
    [SerializeField] private string bannerId = null;
    [SerializeField] private string fullId = null;

    private BannerView banner;
    private InterstitialAd full;

    public static AdManager Instance { get; set; }

    void Start()
    {
        Instance = this;

        RequestBanner();
        RequestFull();
    }

    void RequestBanner()
    {
        banner = new BannerView(bannerId, AdSize.Banner, AdPosition.Top);
        AdRequest adBanner = new AdRequest.Builder().Build();
        banner.LoadAd(adBanner);
    }

    void RequestFull()
    {
        // An interstitial is shown once, so a fresh one is loaded after each show. If it was not
        // ready, a fresh one is loaded and nothing is shown. The one it replaces is destroyed.
        if (full != null)
        {
            full.Destroy();
        }
        full = new InterstitialAd(fullId);
        AdRequest adFull = new AdRequest.Builder().Build();
        full.LoadAd(adFull);
    }

    public void ShowBanner()
    {
        banner.Show();
    }

    public void HideBanner()
    {
        banner.Hide();
    }

    public void ShowFull()
    {
        if (full.IsLoaded())
        {
            full.Show();
            RequestFull();
        }
        else
        {
            RequestFull();
        }
    }
}
