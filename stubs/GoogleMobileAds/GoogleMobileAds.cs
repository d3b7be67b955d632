// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), only what AdManager calls. There is no ad network
// here: a banner keeps whether it is shown; an interstitial never loads, and its request fails.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public bool IsShown { get; private set; }
        /// <summary>A loaded banner shows.</summary>
        public void LoadAd(AdRequest request) => IsShown = true;
        public void Show() => IsShown = true;
        public void Hide() => IsShown = false;
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) { }

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request) =>
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad network here" });

        public bool IsLoaded() => false;
        public void Show() { }
    }
}
