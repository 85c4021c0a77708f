using System.IO;
using GoogleMobileAds;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	public RaceTests ()
	{
		Host.Load ("City");
	}

	[Fact]
	public void AccelerateDrivesTiltSteersAndBrakeReversesOnlyAtAStandstill ()
	{
		GameUIHandler ui = Host.Find<GameUIHandler> ("GameUI");
		CarControl car = Host.Find<CarControl> ("Car");
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		ui.OnAccelerateDown ();
		Host.Run (2);
		Assert.Equal ((1, 1f, 0.2f), (car.gearInput, car.motorInput, car.steerInput));
		ui.OnAccelerateUp ();
		ui.OnBrakeDown ();
		Player.Frame (Host.Step);
		Assert.Equal ((1, 0f, 1f), (car.gearInput, car.motorInput, car.brakeInput));
		Host.Run (2);
		Assert.Equal ((-1, 1f, 0f), (car.gearInput, car.motorInput, car.brakeInput));
	}

	[Fact]
	public void TouchesOnAButtonRaiseItsEventsUntilTheyEndOrSlideOff ()
	{
		CarController car = Host.Find<CarController> ("Car");
		Transform button = Host.Find<Transform> ("Accelerate");
		Host.Press ("Accelerate", TouchPhase.Began);
		Assert.Equal ((1700 / 1920f, 200 / 1080f, 1), (button.position.x, button.localScale.y, car.accelInput));
		Host.Press ("Accelerate", TouchPhase.Ended);
		Assert.Equal (0, car.accelInput);
		Host.Press ("Accelerate", TouchPhase.Began);
		// A Moved touch off the button, at the default position, slides off and releases it.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
		Player.Frame (Host.Step);
		Assert.Equal (0, car.accelInput);
	}

	[Fact]
	public void PauseStopsTimeAndResetIsIgnoredUntilResumed ()
	{
		Transform car = Host.Find<Transform> ("Car");
		car.position = new Vector3 (5, 0, 50);
		Host.Tap ("Pause");
		Assert.Equal (0, Time.timeScale);
		Host.Tap ("Reset");
		Assert.Equal (50, car.position.z);
		Host.Tap ("Pause");
		Assert.Equal (1, Time.timeScale);
		Host.Tap ("Reset");
		Assert.Equal (0, car.position.z);
	}

	[Fact]
	public void RoadTilesLeftBehindMoveToTheFrontAndBack ()
	{
		Transform car = Host.Find<Transform> ("Car");
		Player.Frame (Host.Step);
		car.position = new Vector3 (0, 0, 100);
		Player.Frame (Host.Step);
		// Moving the car to z 100 sends the tiles left behind to the front, so the 20 tiles span
		// -100 to 280; moving it back to -100 mirrors that.
		Assert.Equal ("20 RoadTiles from z -100 to 280", Host.Span ("RoadTile"));
		car.position = new Vector3 (0, 0, -100);
		Player.Frame (Host.Step);
		Assert.Equal ("20 RoadTiles from z -280 to 100", Host.Span ("RoadTile"));
	}

	[Fact]
	public void TrafficDrivesAtCarSpeedAndIsRemovedOutOfBounds ()
	{
		Host.Run (8);
		var cars = Host.Clones ("TrafficCar");
		float z = cars[0].position.z;
		Player.Frame (Host.Step);
		// One frame moves a traffic car by 20 times the step, which is a speed of 20.
		Assert.Equal (z + 20 * Host.Step, cars[0].position.z, 3);
		Assert.All (Host.Clones ("TrafficCar"), car => Assert.InRange (car.position.z, -50, 50));
	}

	[Fact]
	public void RefuelPromptStopsTimeUntilTheAdIsWatched ()
	{
		Canvas canvas = Host.Find<Canvas> ("Refuel");
		Host.Run (31);
		Assert.Equal ((true, 0f), (canvas.enabled, Time.timeScale));
		Host.Find<Refuel> ("Refuel").OnRefuelButtonPressed ();
		Assert.Equal ((false, 1f, 1), (canvas.enabled, Time.timeScale, AdNetwork.interstitialsShown));
	}

	[Fact]
	public void FailedRefuelAdIsTriedAgainAfterTheInterval ()
	{
		AdNetwork.noFill = true;
		Host.Run (31);
		AdNetwork.noFill = false;
		// The failed try at 31 seconds is retried later: not yet at 59 seconds, but by 61.
		Host.Run (28);
		Assert.False (Host.Find<Canvas> ("Refuel").enabled);
		Host.Run (2);
		Assert.True (Host.Find<Canvas> ("Refuel").enabled);
	}

	[Fact]
	public void SpaceSavesNumberedScreenshots ()
	{
		File.Delete ("Screenshot1.png");
		for (int i = 0; i < 2; i++) {
			Input.keysDown.Add (KeyCode.Space);
			Player.Frame (Host.Step);
		}
		Assert.True (File.Exists ("Screenshot1.png"));
	}

	[Fact]
	public void CameraFacesTheCar ()
	{
		Host.Find<Transform> ("Car").position = new Vector3 (4, 0, -4);
		Player.Frame (Host.Step);
		Assert.Equal ("(0.6, -0.5, 0.6)", (Host.Find<Transform> ("Camera").rotation * Vector3.forward).ToString ());
	}
}
