/*
 * Wraps one Google Mobile Ads banner view on an object that survives scene loads. reqAds builds a
 * smart banner docked at the bottom, hooks its events to handlers that only log, and loads it with
 * a child-directed request. removeAds destroys the view held in the single field, so each reqAds
 * call replaces the reference to any earlier view.
 */
using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class BannerAds : MonoBehaviour {

	private BannerView bannerView;

	private void Awake () 
	{
		// Keeps the banner object through level loads so the manager's name lookup can still find
		// it later.
		DontDestroyOnLoad(this.gameObject);
	}

	public void reqAds () {
		RequestBanner();
	}

	public void removeAds () {
		bannerView.Destroy();
	}

	private void RequestBanner()
	{
		string adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
		
		// Create a smart banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// Adds the keyword unity, marks the request for child-directed treatment and passes a
		// background colour extra.
		return new AdRequest.Builder()
			.AddKeyword("unity")
				.TagForChildDirectedTreatment(true)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}

	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
}
