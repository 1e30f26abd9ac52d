using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds the interstitial ad of the colouring scene. A new one is requested as soon as one is
/// shown, so the next is ready.
/// </summary>
public class AdMob : MonoBehaviour
{
    public InterstitialAd interstitial;

    public static AdMob o;

    private void Awake()
    {
        o = this;
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd("interstitial");
        interstitial.LoadAd(new AdRequest());
    }

    public void show_Interstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }
}
