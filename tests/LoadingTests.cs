using GoogleMobileAds;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared state: the tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTest
{
	public GameTest ()
	{
		Player.Reset ();
		Host.AddLevels ();
		AdNetwork.noFill = false;
		AdNetwork.interstitialsShown = 0;
	}
}

public class LoadingTests : GameTest
{
	[Fact]
	public void ShowsTheInterstitialOnceLoadedThenLoadsTheMainMenu ()
	{
		Host.Load ("Loading");
		Host.Run (0.1f);
		Assert.Equal ("MainMenu", Player.levelName);
		Assert.Equal (1, AdNetwork.interstitialsShown);
	}
}
