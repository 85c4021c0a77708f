// Stand-in for the Google Mobile Ads plugin's Api classes that src/GoogleMobileAds lacks, written from
// their callers. Each ad hands every call to its client, here the AdNetwork stand-in, and hears back
// through src's IAdListener.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public abstract class AdListener : IAdListener
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		void IAdListener.FireAdLoaded ()
		{
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		void IAdListener.FireAdFailedToLoad (string message)
		{
			AdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = message });
		}

		/// <summary>
		/// These four raise no event here, whereas the plugin's ads have events for opening,
		/// closing and leaving.
		/// </summary>
		void IAdListener.FireAdOpened () {}
		void IAdListener.FireAdClosing () {}
		void IAdListener.FireAdClosed () {}
		void IAdListener.FireAdLeftApplication () {}
	}

	public class BannerView : AdListener
	{
		IGoogleMobileAdsBannerClient client;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			client = new AdNetwork (this);
			client.CreateBannerView (adUnitId, adSize, position);
		}

		public void LoadAd (AdRequest request)
		{
			client.LoadAd (request);
		}

		public void Show ()
		{
			client.ShowBannerView ();
		}

		public void Hide ()
		{
			client.HideBannerView ();
		}
	}

	public class InterstitialAd : AdListener
	{
		IGoogleMobileAdsInterstitialClient client;

		public InterstitialAd (string adUnitId)
		{
			client = new AdNetwork (this);
			client.CreateInterstitialAd (adUnitId);
		}

		public void LoadAd (AdRequest request)
		{
			client.LoadAd (request);
		}

		public bool IsLoaded ()
		{
			return client.IsLoaded ();
		}

		public void Show ()
		{
			client.ShowInterstitial ();
		}
	}
}
