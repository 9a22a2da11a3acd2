// Stand-in for the Google Mobile Ads plug-in, which no package registry serves: the Api types that
// the interfaces in src/GoogleMobileAds name, and a stand-in for the ad service's interstitial. No
// ad network is reached and nothing is shown but one line on standard output.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api {
    public class AdRequest {
    }

    public class AdSize {
    }

    public class AdFailedToLoadEventArgs : EventArgs {
    }

    public class CustomNativeEventArgs : EventArgs {
    }
}

namespace GoogleMobileAds.Common {
    /// <summary>
    /// Every load succeeds at once; showing raises OnAdOpening and then OnAdClosed.
    /// </summary>
    public class InterstitialClient : IInterstitialClient {
        public event EventHandler<EventArgs> OnAdLoaded;
#pragma warning disable CS0067 // raised by no stand-in: there is no network to fail and no ad to click
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore CS0067
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        private string adUnitId;
        private bool loaded;

        public void CreateInterstitialAd(string adUnitId) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() {
            return loaded;
        }

        public void ShowInterstitial() {
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Console.WriteLine("(ad unit " + adUnitId + ": interstitial shown and closed)");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void DestroyInterstitial() {
            loaded = false;
        }
    }
}
