/*
 * Holds the GameTest base that every test class derives from, and the tests for the Loading and
 * MainMenu levels with their ads. xUnit builds a fresh instance per test, so GameTest's
 * constructor clears the static state before each one; the tests then load levels through Host and
 * read Player and AdNetwork fields.
 */
using GoogleMobileAds;
using GoogleMobileAds.Api;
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
		// Player.Reset leaves AdNetwork's statics alone, so a noFill or a count set by one test
		// would otherwise carry into the next.
		AdNetwork.noFill = AdNetwork.bannerShown = false;
		AdNetwork.interstitialsShown = 0;
	}
}

public class MenuTests : GameTest
{
	[Fact]
	public void LoadingShowsTheInterstitialOnceLoadedThenLoadsTheMainMenu ()
	{
		Host.Load ("Loading");
		Host.Run (0.1f);
		Assert.Equal ("MainMenu", Player.levelName);
		Assert.Equal (1, AdNetwork.interstitialsShown);
	}

	[Fact]
	public void LoadingGoesOnAfterTenSecondsWithoutAnAd ()
	{
		AdNetwork.noFill = true;
		Host.Load ("Loading");
		// With no fill, the level is still Loading at 9.9 seconds and has moved on by 10.1.
		Host.Run (9.9f);
		Assert.Equal ("Loading", Player.levelName);
		Host.Run (0.2f);
		Assert.Equal ("MainMenu", Player.levelName);
	}

	[Fact]
	public void MainMenuStartsTheRaceAndOpensTheStorePage ()
	{
		Host.Load ("MainMenu");
		MainMenuUI menu = Host.Find<MainMenuUI> ("MainMenuUI");
		menu.OnRateApp ();
		menu.OnStartGame ();
		// Both calls land in one frame: the URL is recorded at once, but the level changes only at
		// the frame's end.
		Player.Frame (Host.Step);
		Assert.Equal ("market://details?id=com.gamesexample.motocross.street.drift", Player.openedURL);
		Assert.Equal ("City", Player.levelName);
	}

	static Rect Banner (string id, AdPosition position)
	{
		Host.Load ("MainMenu");
		BannerAd banner = Host.Find<BannerAd> ("Main Camera");
		banner.bannerAdUnitId = id;
		banner.adPosition = position;
		Host.Run (0.1f);
		return banner.mainCamera.rect;
	}

	[Fact]
	public void BannerGivesUpItsHeightAndMarginOnItsSideAndAnEmptyIdShowsNone ()
	{
		// Rects are screen fractions: a bottom banner leaves 0.92 of the height starting at y
		// 0.08, a top one the same height from y 0, and an empty id takes none.
		Assert.Equal ("(x 0.00, y 0.08, w 1.00, h 0.92)", Banner ("id", AdPosition.Bottom).ToString ());
		Assert.True (AdNetwork.bannerShown);
		Assert.Equal ("(x 0.00, y 0.00, w 1.00, h 0.92)", Banner ("id", AdPosition.Top).ToString ());
		Assert.Equal ("(x 0.00, y 0.00, w 1.00, h 1.00)", Banner ("", AdPosition.Bottom).ToString ());
		Assert.False (AdNetwork.bannerShown);
	}

	[Fact]
	public void BannerIsHiddenInTheRaceAndDestroyedOnAnyOtherLevel ()
	{
		Banner ("id", AdPosition.Bottom);
		Host.Load ("City");
		Assert.False (AdNetwork.bannerShown);
		Assert.NotNull (GameObject.Find ("Main Camera"));
		Host.Load ("GameOver");
		Assert.Null (GameObject.Find ("Main Camera"));
	}

	[Fact]
	public void RepeatedInterstitialIsShownAtOnceAndEveryIntervalAcrossLevels ()
	{
		Host.Load ("MainMenu");
		// The first show comes within 1.5 seconds; the count rises again within 59 seconds on
		// GameOver and once more 2 seconds later.
		Host.Run (1.5f);
		Assert.Equal (1, AdNetwork.interstitialsShown);
		Host.Load ("GameOver");
		Host.Run (59);
		Assert.Equal (2, AdNetwork.interstitialsShown);
		Host.Run (2);
		Assert.Equal (3, AdNetwork.interstitialsShown);
	}

	[Fact]
	public void EscapeQuits ()
	{
		Host.Load ("MainMenu");
		// Frame clears keysDown after the behaviours update, so the key counts for this frame
		// only.
		Input.keysDown.Add (KeyCode.Escape);
		Player.Frame (Host.Step);
		Assert.True (Player.quitAsked);
	}

	[Fact]
	public void LogoTurnsFactorDegreesASecond ()
	{
		Host.Load ("MainMenu");
		Host.Run (1);
		Assert.Equal ("(0.5, 0.0, 0.9)", (Host.Find<Transform> ("Logo").rotation * Vector3.forward).ToString ());
	}
}
