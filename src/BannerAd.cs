/*
 * Shows a smart banner ad at the chosen screen edge and, once it loads, shrinks the main camera's
 * viewport so the game view leaves room for it. The object survives scene loads, destroys itself
 * on any level other than index 2, and hides the banner on every level load.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class BannerAd : MonoBehaviour
{
	public string bannerAdUnitId;
	public AdPosition adPosition;
	public Camera mainCamera;

	BannerView bannerView;

	void Start()
	{
		if (bannerAdUnitId != string.Empty) {
			bannerView = new BannerView (bannerAdUnitId, AdSize.SmartBanner, adPosition);
			AdRequest request = new AdRequest.Builder ().Build ();
			bannerView.AdLoaded += HandleAdLoaded;
			bannerView.LoadAd (request);
			bannerView.Show ();

			DontDestroyOnLoad (gameObject);
		}
	}

	void HandleAdLoaded (object sender, System.EventArgs e)
	{
		int bannerHeight = GetBannerHeight ();
		// The margin scales with banner height and is truncated: height 50 gives 20*50 = 1000,
		// divided by 90 is 11.1, so 11.
		int margin = (int)(20 * bannerHeight / 90.0f);
		if (adPosition == AdPosition.Top) {
			// Viewport y starts at the bottom, so a rect from 0 upward leaves the top strip free;
			// on a 1080-pixel screen, (90+20)/1080 gives a height of about 0.90.
			float camHeight = 1.0f - (bannerHeight + margin) / (float)Screen.height;
			mainCamera.rect = new Rect (0, 0, 1, camHeight);
		}
		else {
			float camHeight = 1.0f - (bannerHeight + margin) / (float)Screen.height;
			mainCamera.rect = new Rect (0, 1.0f - camHeight, 1, camHeight);
		}
	}

	int GetBannerHeight()
	{
		if (Screen.height <= 400)
			return 32;
		if (Screen.height > 400 && Screen.height <= 720)
			return 50;

		return 90;
	}

	void OnLevelWasLoaded(int level) {
		if (level != 2) {
			Destroy (this.gameObject);
		}
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}
}
