using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Sits on the game's camera: a banner at the bottom from the start, and an interstitial that stick
/// reloads for each game and shows after the death in some of them.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	IGoogleMobileAdsBannerClient banner;
	IGoogleMobileAdsInterstitialClient interstitial;

	void Start ()
	{
		banner = new AdClient ();
		banner.CreateBannerView ("banner", AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd (new AdRequest ());
		banner.ShowBannerView ();
	}
	public void ReloadInterStitial ()
	{
		if (interstitial != null)
			interstitial.DestroyInterstitial ();
		interstitial = new AdClient ();
		interstitial.CreateInterstitialAd ("interstitial");
		interstitial.LoadAd (new AdRequest ());
	}
	public void InterStitial ()
	{
		if (interstitial.IsLoaded ())
			interstitial.ShowInterstitial ();
	}
	public void BannerDestroy ()
	{
		banner.DestroyBannerView ();
	}
}
