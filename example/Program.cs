// The host: plays the part of the Unity player. It holds the build's levels, puts each level's objects
// together with the values its scene file would hold, and plays one round at 30 frames a second.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Every simulated frame advances real time by one thirtieth of a second. Run, Press and Load
	/// each step by this amount.
	/// </summary>
	public const float Step = 1 / 30.0f;

	public static void AddLevels ()
	{
		// The array order is the build index, and Application.LoadLevel(string) finds a level by
		// its name here, so "Loading" is index 0 and "GameOver" is index 3. City and RaceTrack
		// both use the Race builder, so they get the same objects.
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
		// The banner gets the Camera on its own object. Main prints that camera's rect two seconds
		// into the menu, so any change the banner makes to the rect shows there.
		banner.mainCamera = camera.AddComponent<Camera> ();
		new GameObject ("MainMenuUI").AddComponent<MainMenuUI> ();
		new GameObject ("Interstitials").AddComponent<InterstitialRepeated> ();
		new GameObject ("Quit").AddComponent<Quit> ();
		new GameObject ("Logo").AddComponent<Rotate> ().factor = 30;
	}

	static void Race ()
	{
		GameObject car = new GameObject ("Car");
		// A Rigidbody makes Player.Frame move the car by its velocity times the scaled delta time
		// on every frame.
		car.AddComponent<Rigidbody> ();
		car.AddComponent<CarControl> ();
		Game game = new GameObject ("Game").AddComponent<Game> ();
		game.playerCar = car;
		game.resetTransform = new GameObject ("ResetPoint").transform;

		GameObject ui = new GameObject ("GameUI");
		GameUIHandler handler = ui.AddComponent<GameUIHandler> ();
		// This CarController sits on the same car object as the CarControl whose inputs Car()
		// prints.
		handler.bikeControl = car.AddComponent<CarController> ();
		handler.game = game;
		ui.AddComponent<Quit> ();
		// Button centres use a 1920 by 1080 layout with y measured from the top, as Press converts
		// them. With y at 880, both pedals sit near the bottom edge.
		Button ("Accelerate", 1700, 880, handler, "OnAccelerateDown", "OnAccelerateUp");
		Button ("Brake", 220, 880, handler, "OnBrakeDown", "OnBrakeUp");
		// An empty up-event name is passed for Pause and Reset.
		Button ("Pause", 1800, 120, handler, "OnPause", "");
		Button ("Reset", 1560, 120, handler, "OnReset", "");

		GameObject tile = new GameObject ("RoadTile");
		// The tile's renderer bounds are 12 by 0.2 by 20, centred on the origin, so the tile is 20
		// units long along z. Span reports the clones of this template.
		tile.AddComponent<Renderer> ().bounds = new Bounds (Vector3.zero, new Vector3 (12, 0.2f, 20));
		EndlessRoad road = new GameObject ("Road").AddComponent<EndlessRoad> ();
		road.instanceObject = tile;
		road.playerPosition = car.transform;

		Traffic traffic = new GameObject ("Traffic").AddComponent<Traffic> ();
		traffic.transform.position = new Vector3 (3, 0, 0);
		traffic.trafficCars = new GameObject[] { new GameObject ("TrafficCar") };
		traffic.playerPosition = car.transform;

		GameObject refuel = new GameObject ("Refuel");
		// The refuel canvas starts hidden, and Main steps frames until some script enables it.
		refuel.AddComponent<Canvas> ().enabled = false;
		refuel.AddComponent<Refuel> ().interval = 30;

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
		ui.yourScoreText = new GameObject ("YourScore").AddComponent<Text> ();
		ui.bestScoreText = new GameObject ("BestScore").AddComponent<Text> ();
		ui.loadingText = new GameObject ("LoadingText").AddComponent<Text> ();
		new GameObject ("InterstitialOnGameOver").AddComponent<Interstitial> ();
	}

	// As no script ends a race, the round leaves the score as a GameScore object and loads the game-over screen.
	public static void GameOver (float score)
	{
		GameObject gameScore = new GameObject ("GameScore");
		gameScore.AddComponent<GameScore> ().value = score;
		UnityEngine.Object.DontDestroyOnLoad (gameScore);
		Load ("GameOver");
	}

	public static void Load (string level)
	{
		// LoadLevel only records the pending index. The one frame that follows runs the old
		// level's behaviours and then builds the new level, so when Load returns the new objects
		// exist but have not yet had Start or Update.
		Application.LoadLevel (level);
		Player.Frame (Step);
	}

	public static void Run (float seconds)
	{
		// The loop runs once for each whole Step that fits in seconds, plus one more if the
		// quotient is fractional, so Run(2 * Step) gives two frames.
		for (int i = 0; i < seconds / Step; i++)
			Player.Frame (Step);
	}

	// A finger on a TextureButton for one frame; it stays there until it is lifted.
	public static void Press (string button, TouchPhase phase)
	{
		TextureButton b = Find<TextureButton> (button);
		// Layout coordinates become screen pixels with y flipped. On the 1280 by 720 screen,
		// Accelerate at (1700, 880) lands near (1133.3, 133.3).
		Vector2 position = new Vector2 (b.centerX / 1920 * Screen.width, (1080 - b.centerY) / 1080 * Screen.height);
		// The touch stays in Input.touches on later frames, so a Stationary press keeps the finger
		// down through any following Run.
		Input.touches = new[] { new Touch { position = position, phase = phase } };
		Player.Frame (Step);
		// The list is cleared only after the Ended frame has run, so scripts still see the lift.
		if (phase == TouchPhase.Ended)
			Input.touches = new Touch[0];
	}

	public static void Tap (string button)
	{
		// A tap takes two frames, one with Began and one with Ended.
		Press (button, TouchPhase.Began);
		Press (button, TouchPhase.Ended);
	}

	public static T Find<T> (string name)
	{
		// GameObject.Find matches active objects only. A missing name makes this throw a
		// NullReferenceException instead of returning null.
		return GameObject.Find (name).GetComponent<T> ();
	}

	static void Say (string what)
	{
		// The level name is left-aligned in nine characters, and the real time is right-aligned in
		// five characters with one decimal.
		Console.WriteLine ("{0,-9} {1,5:0.0} s  {2}", Player.levelName, Time.realtimeSinceStartup, what);
	}

	static string Car ()
	{
		CarControl car = Find<CarControl> ("Car");
		return $"gear {car.gearInput}, motor {car.motorInput}, brake {car.brakeInput}, steer {car.steerInput:0.00}; car at {car.transform.position}";
	}

	public static List<Transform> Clones (string name)
	{
		// Instantiate names each copy with "(Clone)" appended, so the template object itself is
		// never counted.
		return Player.objects.Where (o => o.name == name + "(Clone)").Select (o => o.transform).ToList ();
	}

	public static string Span (string name)
	{
		var z = Clones (name).Select (t => t.position.z).ToList ();
		// Min and Max throw on an empty list, so Span needs at least one clone to exist.
		return $"{z.Count} {name}s from z {z.Min ():0} to {z.Max ():0}";
	}

	static void Main ()
	{
		AddLevels ();
		Load ("Loading");
		// This loop has no frame limit; it ends only when a script in the Loading level asks for
		// another level.
		while (Player.levelName == "Loading")
			Player.Frame (Step);
		Say ($"the loading screen showed {AdNetwork.interstitialsShown} interstitial and loaded the main menu");
		Run (2);
		Say ($"banner shown {AdNetwork.bannerShown}, camera rect {Find<Camera> ("Main Camera").rect}, interstitials shown {AdNetwork.interstitialsShown}, logo faces {Find<Transform> ("Logo").rotation * Vector3.forward}");

		// The start is called directly, without any button press.
		Find<MainMenuUI> ("MainMenuUI").OnStartGame ();
		Run (2 * Step);
		Say ($"start game: banner shown {AdNetwork.bannerShown}, {Span ("RoadTile")}, {Car ()}");

		// A sideways tilt of the phone, which is left in place for the whole four-second run.
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Press ("Accelerate", TouchPhase.Began);
		// The finger is then held as Stationary for every frame of Run(4).
		Press ("Accelerate", TouchPhase.Stationary);
		Run (4);
		Say ($"accelerate, phone tilted: {Car ()}, {Span ("RoadTile")}, {Span ("TrafficCar")}, camera faces {Find<Transform> ("Camera").rotation * Vector3.forward}");

		Input.acceleration = Vector3.zero;
		Press ("Accelerate", TouchPhase.Ended);
		Press ("Brake", TouchPhase.Began);
		Press ("Brake", TouchPhase.Stationary);
		// This loop steps frames with no limit until gearInput is no longer 1.
		while (Find<CarControl> ("Car").gearInput == 1)
			Player.Frame (Step);
		Say ($"brake to a stop: {Car ()}");
		Run (2);
		Press ("Brake", TouchPhase.Ended);
		Say ($"brake held on: {Car ()}");

		Tap ("Pause");
		Say ($"pause: time scale {Time.timeScale}");
		Tap ("Pause");
		// The second Pause tap comes before Reset, and Main prints Time.timeScale after each step
		// so the effect shows.
		Tap ("Reset");
		Say ($"resume, reset: time scale {Time.timeScale}, {Car ()}");

		Canvas refuel = Find<Canvas> ("Refuel");
		// This loop also has no limit; it waits for the Refuel script to enable the canvas.
		while (!refuel.enabled)
			Player.Frame (Step);
		Say ($"refuel prompt shown, time scale {Time.timeScale}");
		Find<Refuel> ("Refuel").OnRefuelButtonPressed ();
		Say ($"refuel: prompt shown {refuel.enabled}, time scale {Time.timeScale}, interstitials shown {AdNetwork.interstitialsShown}");

		// Player.Frame clears keysDown at the end of each frame, so the key counts as down for
		// this one frame only.
		Input.keysDown.Add (KeyCode.Space);
		Player.Frame (Step);
		Say ($"Space: Screenshot0.png written {File.Exists ("Screenshot0.png")}");

		// Run(6) then gives the game-over level six seconds of frames before its texts and ad
		// counts are read.
		GameOver (250);
		Run (6);
		Say ($"score {Find<Text> ("YourScore").text}, best {Find<Text> ("BestScore").text}, banner shown {AdNetwork.bannerShown}, interstitials shown {AdNetwork.interstitialsShown}");
		GameOverUI gameOver = Find<GameOverUI> ("GameOverUI");
		gameOver.OnRateApp ();
		Say ($"rate app: opened {Player.openedURL}");
		gameOver.OnRestart ();
		Say ($"restart: loading text shown {Find<Text> ("LoadingText").enabled}");
		// Two frames let the restart's level load run, so Span sees the new road tiles.
		Run (2 * Step);
		Say ($"the race again: {Span ("RoadTile")}");

		Input.keysDown.Add (KeyCode.Escape);
		Player.Frame (Step);
		Say ($"Escape: quit asked {Player.quitAsked}");
	}
}
