/*
 * Runs the game-over screen: it takes the finished run's score from the scene object named
 * GameScore, keeps the best score in PlayerPrefs, and animates the shown score counting up from
 * zero. On restart it shows a loading text and waits, up to ten seconds after the screen opened,
 * for the game-over interstitial before loading the race scene.
 */
using UnityEngine;
using System.Collections;

public class GameOverUI : MonoBehaviour
{
	public UnityEngine.UI.Text yourScoreText;
	public UnityEngine.UI.Text bestScoreText;
	public UnityEngine.UI.Text loadingText;

	private Interstitial myInterstitial;
	private float startTime;
	private bool wasRestarted;

	struct ScoreDisplay
	{
		public float currentScore;
		public float targetScore;
		public float deltaScore;
	};

	private ScoreDisplay scoreDisplay;

	enum ScoreState
	{
		CountingUpwards,
		Finished
	};

	/// <summary>
	/// This defaults to CountingUpwards; with no GameScore object the target stays 0, so the first
	/// Update finishes the count at once.
	/// </summary>
	ScoreState scoreState;

	// Use this for initialization
	void Start ()
	{
		// Copy score from GameScore
		GameObject obj = GameObject.Find ("GameScore");
		if (obj != null) {
			GameScore score = obj.GetComponent<GameScore> ();
			int myScore = (int)score.value;
			int bestScore = PlayerPrefs.GetInt ("BestScore");
			if (myScore > bestScore) {
				bestScore = myScore;
				PlayerPrefs.SetInt ("BestScore", bestScore);
			}
			scoreDisplay.currentScore = 0;
			scoreDisplay.targetScore = myScore;
			// The count rises by a fifth of the score per second, so it takes about five seconds;
			// a score of 250 counts at 50 per second.
			scoreDisplay.deltaScore = myScore / 5.0f;
			scoreState = ScoreState.CountingUpwards;

			// Both texts show the best score until Update replaces yourScoreText with the counting
			// value.
			yourScoreText.text = bestScoreText.text = bestScore.ToString ();
			Destroy (obj);
		}

		myInterstitial = GameObject.Find ("InterstitialOnGameOver").GetComponent<Interstitial> ();
		loadingText.enabled = false;

		startTime = Time.realtimeSinceStartup;
	}

	// Update is called once per frame
	void Update ()
	{
		if (scoreState == ScoreState.CountingUpwards) {
			scoreDisplay.currentScore += scoreDisplay.deltaScore * Time.deltaTime;
			if (scoreDisplay.currentScore >= scoreDisplay.targetScore) {
				scoreDisplay.currentScore = scoreDisplay.targetScore;
				scoreState = ScoreState.Finished;
			}
		}
		yourScoreText.text = ((int)scoreDisplay.currentScore).ToString ();
	}

	public void OnRateApp ()
	{
		Application.OpenURL ("market://details?id=com.studioexample.racecar.driving");
	}

	public void OnRestart ()
	{
		// The guard makes repeated taps start only one delayed load.
		if (!wasRestarted) {
			loadingText.enabled = true;
			float time = 0;
			if (!myInterstitial.done) {
				// Waits out the rest of ten real-time seconds since Start: 3 seconds in waits 7,
				// 12 seconds in waits 0.
				time = Mathf.Clamp (10 - (Time.realtimeSinceStartup - startTime), 0, 10);
			}
			StartCoroutine (DelayedLoadLevel (time));
			wasRestarted = true;
		}
	}

	IEnumerator DelayedLoadLevel (float time)
	{
		yield return new WaitForSeconds (time);
		Application.LoadLevel ("RaceTrack");
	}
}
