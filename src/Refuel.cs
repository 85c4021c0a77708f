/*
 * Requests an interstitial interval seconds after start or after the last button press. Once the
 * ad loads, it shows the refuel canvas and pauses time; pressing the button shows the ad, hides
 * the canvas, resumes time and restarts the wait.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Refuel : MonoBehaviour
{
	public GameObject refuelButton;

	InterstitialAd interstitial;
	float nextLoadTime;
	public float interval = 5.0f;

	void Start ()
	{
		nextLoadTime = Time.time + interval;
	}

	void Update ()
	{
		if (Time.time > nextLoadTime && interstitial == null) {
			interstitial = MyInterstitial.RequestInterstitial ();
			interstitial.AdFailedToLoad += HandleAdFailedToLoad;
			nextLoadTime = Time.time + interval;
		}

		if (gameObject.GetComponent<Canvas>().enabled == false && interstitial != null && interstitial.IsLoaded()) {
			gameObject.GetComponent<Canvas>().enabled = true;
			Time.timeScale = 0;
		}
	}

	void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs e)
	{
		// Clearing the ad lets Update request a new one at the next load time.
		interstitial = null;
	}

	public void OnRefuelButtonPressed()
	{
		if (interstitial != null) {
			interstitial.Show ();
		}
		interstitial = null;
		nextLoadTime = Time.time + interval;

		gameObject.GetComponent<Canvas>().enabled = false;
		Time.timeScale = 1;
	}
}
