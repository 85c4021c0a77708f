using GoogleMobileAds;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : GameTest
{
	static string Score (string text)
	{
		return Host.Find<Text> (text).text;
	}

	[Fact]
	public void GameOverCountsUpKeepsTheBestAndRestartsOnceTheAdIsDone ()
	{
		Host.GameOver (250);
		Host.Run (1);
		// After one second of Run, the count-up from 0 to 250 is expected to be only part way,
		// between 40 and 60.
		Assert.InRange (int.Parse (Score ("YourScore")), 40, 60);
		Host.Run (5);
		Assert.Equal (("250", "250", 250), (Score ("YourScore"), Score ("BestScore"), PlayerPrefs.GetInt ("BestScore")));
		GameOverUI ui = Host.Find<GameOverUI> ("GameOverUI");
		ui.OnRateApp ();
		Assert.Equal ("market://details?id=com.studioexample.racecar.driving", Player.openedURL);
		ui.OnRestart ();
		Assert.True (Host.Find<Text> ("LoadingText").enabled);
		// LoadLevel only marks the level pending, so RaceTrack appears at the end of this frame.
		Player.Frame (Host.Step);
		Assert.Equal ("RaceTrack", Player.levelName);
	}

	[Fact]
	public void LowerScoreKeepsTheBestScore ()
	{
		PlayerPrefs.SetInt ("BestScore", 300);
		Host.GameOver (250);
		Player.Frame (Host.Step);
		Assert.Equal (("300", 300), (Score ("BestScore"), PlayerPrefs.GetInt ("BestScore")));
	}

	[Fact]
	public void RestartPressedTwiceLoadsOnceTenSecondsAfterTheScreenOpened ()
	{
		Host.GameOver (250);
		Player.Frame (Host.Step);
		GameOverUI ui = Host.Find<GameOverUI> ("GameOverUI");
		ui.OnRestart ();
		Host.Run (1);
		ui.OnRestart ();
		// One frame plus 1 and 8.5 seconds still leaves GameOver; one more second, past the tenth,
		// brings RaceTrack.
		Host.Run (8.5f);
		Assert.Equal ("GameOver", Player.levelName);
		Host.Run (1);
		Assert.Equal ("RaceTrack", Player.levelName);
	}

	static Interstitial GameOverInterstitial ()
	{
		Host.Load ("GameOver");
		Host.Run (0.1f);
		return Host.Find<Interstitial> ("InterstitialOnGameOver");
	}

	[Fact]
	public void GameOverInterstitialIsShownOnceLoadedAndDoneWithoutSuccessWhenItFails ()
	{
		Interstitial ad = GameOverInterstitial ();
		Assert.Equal ((true, true, 1), (ad.done, ad.succeeded, AdNetwork.interstitialsShown));
		AdNetwork.noFill = true;
		// GameOver loads again with no fill, so this interstitial ends without success and the
		// shown count stays at 1.
		ad = GameOverInterstitial ();
		Assert.Equal ((true, false, 1), (ad.done, ad.succeeded, AdNetwork.interstitialsShown));
	}
}
