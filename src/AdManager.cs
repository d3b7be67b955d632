using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Lives from the first scene on, kept across scene loads; a second one destroys itself. It shows a
/// banner and asks for an interstitial, which ShowFull shows only once it has loaded.
/// </summary>
public class AdManager : MonoBehaviour
{
    public static AdManager Ins;
    public BannerView bannerView;
    private InterstitialAd interstitial;

    void Awake()
    {
        if (Ins != null)
        {
            Destroy(gameObject);
            return;
        }
        Ins = this;
        DontDestroyOnLoad(gameObject);
        bannerView = new BannerView("ca-app-pub-3940256099942544/6300978111", AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
        interstitial = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");
        interstitial.OnAdFailedToLoad += (sender, args) => print("Interstitial failed to load: " + args.Message);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public bool InterIsLoaded()
    {
        return interstitial.IsLoaded();
    }

    public void ShowFull()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
