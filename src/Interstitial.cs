/*
 * Requests an interstitial on start and shows it on the first frame it reports loaded. done turns
 * true after a show or a load failure, and succeeded tells which, so the game-over screen can poll
 * it.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Interstitial : MonoBehaviour
{
	InterstitialAd interstitial;

	[HideInInspector]
	public bool done;
	[HideInInspector]
	public bool succeeded;
	private bool wasShown;

	void Start()
	{
		this.interstitial = MyInterstitial.RequestInterstitial ();
		this.interstitial.AdFailedToLoad += HandleAdFailedToLoad;
	}

	void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs e)
	{
		done = true;
		succeeded = false;
	}

	void Update ()
	{
		if (!wasShown && this.interstitial.IsLoaded()) {
			this.interstitial.Show();
			wasShown = true;
			done = true;
			succeeded = true;
		}
	}
}
