using UnityEngine;
using GoogleMobileAds.Api;

public class MyInterstitial
{
	public static InterstitialAd RequestInterstitial ()
	{
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		InterstitialAd interstitial = new InterstitialAd (adUnitId);

		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);

		return interstitial;
	}
}
