// The host: plays the part of the Unity player. It holds the build's levels, puts each level's objects
// together with the values its scene file would hold, and plays one round at 30 frames a second.
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine;

public static class Host
{
	public const float Step = 1 / 30.0f;

	public static void AddLevels ()
	{
		Player.levels = new (string, Action)[] {
			("Loading", () => new GameObject ("Loading").AddComponent<Loading> ()),
			("MainMenu", MainMenu),
			("City", Race),
			("GameOver", GameOver),
			("RaceTrack", Race),
		};
	}

	static void MainMenu ()
	{
		GameObject camera = new GameObject ("Main Camera");
		BannerAd banner = camera.AddComponent<BannerAd> ();
		banner.bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
		banner.adPosition = AdPosition.Bottom;
		banner.mainCamera = camera.AddComponent<Camera> ();
		new GameObject ("MainMenuUI").AddComponent<MainMenuUI> ();
		new GameObject ("Interstitials").AddComponent<InterstitialRepeated> ();
		new GameObject ("Quit").AddComponent<Quit> ();
		new GameObject ("Logo").AddComponent<Rotate> ().factor = 30;
	}

	static void Race ()
	{
		GameObject car = new GameObject ("Car");
		car.AddComponent<Rigidbody> ();
		car.AddComponent<CarControl> ();
		Game game = new GameObject ("Game").AddComponent<Game> ();
		game.playerCar = car;
		game.resetTransform = new GameObject ("ResetPoint").transform;

		GameObject ui = new GameObject ("GameUI");
		GameUIHandler handler = ui.AddComponent<GameUIHandler> ();
		handler.bikeControl = car.AddComponent<CarController> ();
		handler.game = game;
		ui.AddComponent<Quit> ();
		Button ("Accelerate", 1700, 880, handler, "OnAccelerateDown", "OnAccelerateUp");
		Button ("Brake", 220, 880, handler, "OnBrakeDown", "OnBrakeUp");
		Button ("Pause", 1800, 120, handler, "OnPause", "");
		Button ("Reset", 1560, 120, handler, "OnReset", "");

		GameObject tile = new GameObject ("RoadTile");
		tile.AddComponent<Renderer> ().bounds = new Bounds (Vector3.zero, new Vector3 (12, 0.2f, 20));
		EndlessRoad road = new GameObject ("Road").AddComponent<EndlessRoad> ();
		road.instanceObject = tile;
		road.playerPosition = car.transform;

		Traffic traffic = new GameObject ("Traffic").AddComponent<Traffic> ();
		traffic.transform.position = new Vector3 (3, 0, 0);
		traffic.trafficCars = new GameObject[] { new GameObject ("TrafficCar") };
		traffic.playerPosition = car.transform;

		GameObject refuel = new GameObject ("Refuel");
		refuel.AddComponent<Canvas> ().enabled = false;
		Refuel refuelPrompt = refuel.AddComponent<Refuel> ();
		refuelPrompt.refuelButton = new GameObject ("RefuelButton");
		refuelPrompt.interval = 30;

		GameObject camera = new GameObject ("Camera");
		camera.transform.position = new Vector3 (0, 3, -8);
		camera.AddComponent<Camera> ();
		camera.AddComponent<LookAt> ().target = car.transform;
		camera.AddComponent<CaptureScreenshot> ();
	}

	static void Button (string name, float x, float y, MonoBehaviour target, string down, string up)
	{
		TextureButton button = new GameObject (name).AddComponent<TextureButton> ();
		button.centerX = x;
		button.centerY = y;
		button.width = button.height = 200;
		button.eventTarget = target;
		button.buttonDownEvent = down;
		button.buttonUpEvent = up;
	}

	static void GameOver ()
	{
		GameOverUI ui = new GameObject ("GameOverUI").AddComponent<GameOverUI> ();
		ui.yourScoreText = new GameObject ("YourScore").AddComponent<UnityEngine.UI.Text> ();
		ui.bestScoreText = new GameObject ("BestScore").AddComponent<UnityEngine.UI.Text> ();
		ui.loadingText = new GameObject ("LoadingText").AddComponent<UnityEngine.UI.Text> ();
		new GameObject ("InterstitialOnGameOver").AddComponent<Interstitial> ();
	}

	public static void Load (string level)
	{
		Application.LoadLevel (level);
		Player.Frame (Step);
	}

	public static void Run (float seconds)
	{
		for (int i = 0; i < seconds / Step; i++)
			Player.Frame (Step);
	}

	// A finger on a TextureButton for one frame; it stays there until it is lifted.
	public static void Touch (string button, TouchPhase phase)
	{
		TextureButton b = GameObject.Find (button).GetComponent<TextureButton> ();
		Vector2 position = new Vector2 (b.centerX / 1920 * Screen.width, (1080 - b.centerY) / 1080 * Screen.height);
		Input.touches = new[] { new UnityEngine.Touch { position = position, phase = phase } };
		Player.Frame (Step);
		if (phase == TouchPhase.Ended)
			Input.touches = new UnityEngine.Touch[0];
	}

	public static void Tap (string button)
	{
		Touch (button, TouchPhase.Began);
		Touch (button, TouchPhase.Ended);
	}

	public static T Find<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	static void Say (string what)
	{
		Console.WriteLine ("{0,-9} {1,5:0.0} s  {2}", Player.levelName, Time.realtimeSinceStartup, what);
	}

	static string Car ()
	{
		CarControl car = Find<CarControl> ("Car");
		return string.Format ("gear {0}, motor {1}, brake {2}, steer {3:0.00}; car at {4}", car.gearInput, car.motorInput, car.brakeInput, car.steerInput, car.transform.position);
	}

	static string Span (string name)
	{
		var z = Player.objects.Where (o => o.name == name + "(Clone)").Select (o => o.transform.position.z).ToList ();
		return string.Format ("{0} {1}s from z {2:0} to {3:0}", z.Count, name, z.Min (), z.Max ());
	}

	static void Main ()
	{
		AddLevels ();
		Load ("Loading");
		while (Player.levelName == "Loading")
			Player.Frame (Step);
		Say ("the loading screen showed an interstitial (" + AdNetwork.interstitialsShown + " shown) and loaded the main menu");
		Run (2);
		Quaternion logo = Find<Transform> ("Logo").rotation;
		Say ("banner shown " + AdNetwork.bannerShown + ", camera rect " + Find<Camera> ("Main Camera").rect + ", repeated interstitial: " + AdNetwork.interstitialsShown + " shown, logo turned to " + (logo * Vector3.forward));

		Find<MainMenuUI> ("MainMenuUI").OnStartGame ();
		Run (2 * Step);
		Say ("start game: banner shown " + AdNetwork.bannerShown + ", " + Span ("RoadTile") + ", " + Car ());

		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Touch ("Accelerate", TouchPhase.Began);
		Touch ("Accelerate", TouchPhase.Stationary);
		Run (4);
		Transform camera = Find<Transform> ("Camera");
		Say ("accelerate, phone tilted right: " + Car () + ", " + Span ("RoadTile") + ", " + Span ("TrafficCar") + ", camera faces " + (camera.rotation * Vector3.forward));

		Input.acceleration = Vector3.zero;
		Touch ("Accelerate", TouchPhase.Ended);
		Touch ("Brake", TouchPhase.Began);
		Touch ("Brake", TouchPhase.Stationary);
		while (Find<CarControl> ("Car").gearInput == 1)
			Player.Frame (Step);
		Say ("brake to a stop: " + Car ());
		Run (2);
		Touch ("Brake", TouchPhase.Ended);
		Say ("brake held on: " + Car ());

		Tap ("Pause");
		Say ("pause: time scale " + Time.timeScale);
		Tap ("Reset");
		Say ("reset while paused: " + Car ());
		Tap ("Pause");
		Say ("resume: time scale " + Time.timeScale);
		Tap ("Reset");
		Say ("reset: " + Car ());

		Canvas refuel = Find<Canvas> ("Refuel");
		while (!refuel.enabled)
			Player.Frame (Step);
		Say ("refuel prompt shown, time scale " + Time.timeScale);
		Find<Refuel> ("Refuel").OnRefuelButtonPressed ();
		Player.Frame (Step);
		Say ("refuel: prompt shown " + refuel.enabled + ", time scale " + Time.timeScale + ", interstitials shown " + AdNetwork.interstitialsShown);

		Input.keysDown.Add (KeyCode.Space);
		Player.Frame (Step);
		Say ("Space: Screenshot0.png written " + File.Exists ("Screenshot0.png"));

		GameObject score = new GameObject ("GameScore");
		score.AddComponent<GameScore> ().value = 250;
		UnityEngine.Object.DontDestroyOnLoad (score);
		Load ("GameOver");
		Run (6);
		Say ("score " + Find<UnityEngine.UI.Text> ("YourScore").text + ", best " + PlayerPrefs.GetInt ("BestScore") + ", banner shown " + AdNetwork.bannerShown + ", interstitials shown " + AdNetwork.interstitialsShown);

		GameOverUI gameOver = Find<GameOverUI> ("GameOverUI");
		gameOver.OnRateApp ();
		Say ("rate app: opened " + Player.openedURL);
		gameOver.OnRestart ();
		Say ("restart: loading text shown " + Find<UnityEngine.UI.Text> ("LoadingText").enabled);
		Run (2 * Step);
		Say ("the race again: " + Span ("RoadTile"));

		Input.keysDown.Add (KeyCode.Escape);
		Player.Frame (Step);
		Say ("Escape: quit asked " + Player.quitAsked);
	}
}
