/*
 * Survives scene loads and, in a loop, requests an interstitial, polls it once a second for up to
 * 15 seconds, shows it if ready, then waits interval seconds.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class InterstitialRepeated : MonoBehaviour
{
	public int interval = 60;

	void Start ()
	{
		DontDestroyOnLoad (gameObject);
		StartCoroutine (ShowInterstitial (0)); 
	}

	void Update ()
	{
	}

	IEnumerator ShowInterstitial (int delay)
	{
		yield return new WaitForSeconds (delay);

		InterstitialAd interstitial = MyInterstitial.RequestInterstitial ();
		for (int i = 0; i < 15; ++i) {
			yield return new WaitForSeconds (1);
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
				break;
			}
		}

		// Each cycle starts the next as a new coroutine; with interval 60, the next request comes
		// 60 seconds after polling ends.
		StartCoroutine (ShowInterstitial (interval));
	}
}
