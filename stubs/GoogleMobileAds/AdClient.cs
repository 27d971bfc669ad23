// Stand-in for the mobile ads plugin's native ad client and its request types: it keeps each ad's
// state and prints what an ad network would put on screen. It serves no ads and fetches nothing.
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public readonly int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class AdRequest
    {
    }

    internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        enum State { None, Created, Loaded, Shown, Hidden, Destroyed }

        State state;
        string ad;

        void Set(State next, string what)
        {
            state = next;
            MonoBehaviour.print("ad: " + ad + " " + what);
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            ad = "banner";
            Set(State.Created, "created, " + adSize.width + "x" + adSize.height + " at " + position);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            ad = "interstitial";
            Set(State.Created, "created");
        }

        public void LoadAd(AdRequest request) => Set(State.Loaded, "loaded");
        public bool IsLoaded() => state == State.Loaded;
        public void ShowBannerView() => Set(State.Shown, "shown");
        public void HideBannerView() => Set(State.Hidden, "hidden");
        public void DestroyBannerView() => Set(State.Destroyed, "destroyed");
        public void ShowInterstitial() => Set(State.Shown, "shown");
        public void DestroyInterstitial() => Set(State.Destroyed, "destroyed");

        // No purchases are offered here.
        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey)
        {
        }
    }
}
