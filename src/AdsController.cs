using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

/// <summary>
/// Shows an interstitial ad between games, keeping the next one loaded.
/// </summary>
public class AdsController : MonoBehaviour {
    public string               interstitialAdUnitId = "interstitial";
    private IInterstitialClient interstitial;

    public static               AdsController Instance { get; private set; }

    /// <summary>
    /// Keeps one interstitial for the whole scene and starts loading it at once, so the first check
    /// after a game can find one ready.
    /// </summary>
    private void Awake() {
        Instance = this;
        interstitial = new InterstitialClient();
        interstitial.CreateInterstitialAd(interstitialAdUnitId);
        interstitial.LoadAd(new AdRequest());
    }

    public void CheckForInterstitial() {
        if (interstitial.IsLoaded()) {
            interstitial.ShowInterstitial();
        }
        // Loads the next ad whether or not one was shown, so a later check can find one loaded.
        interstitial.LoadAd(new AdRequest());
    }
}
