// Stand-in for the ad network behind the plugin's banner and interstitial clients: no ad is fetched or
// drawn. A LoadAd is answered on the next frame, filled unless noFill is on (only tests set it), and what
// was shown is kept for a caller to see.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds
{
	public class AdNetwork : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		public static bool noFill, bannerShown;
		public static int interstitialsShown;

		IAdListener listener;
		bool loaded;

		internal AdNetwork (IAdListener listener)
		{
			this.listener = listener;
		}

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position) {}

		public void CreateInterstitialAd (string adUnitId) {}

		public void LoadAd (AdRequest request)
		{
			Player.NextFrame (() => {
				loaded = !noFill;
				if (loaded)
					listener.FireAdLoaded ();
				else
					listener.FireAdFailedToLoad ("No fill");
			});
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void ShowBannerView ()
		{
			bannerShown = true;
		}

		public void HideBannerView ()
		{
			bannerShown = false;
		}

		/// <summary>
		/// Empty here, so bannerShown keeps its value; the real client removes the banner.
		/// </summary>
		public void DestroyBannerView () {}

		public void ShowInterstitial ()
		{
			if (loaded)
				interstitialsShown++;
			loaded = false;
		}

		public void DestroyInterstitial () {}
	}
}
