/*
 * Loading scene that requests an interstitial and moves to scene index 1 as soon as the ad is
 * shown, or after 10 seconds if it never loads.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Loading : MonoBehaviour
{
	bool interstitialShown;
	InterstitialAd interstitial;
	float startTime;

	// Use this for initialization
	void Start ()
	{
		interstitial = MyInterstitial.RequestInterstitial ();
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!interstitialShown && interstitial.IsLoaded ()) {
			interstitialShown = true;
			interstitial.Show ();
			Application.LoadLevel (1);
		}

		if (Time.time - startTime > 10) {
			Application.LoadLevel (1);
		}
	}
}
