/*
 * Forwards on-screen button events to the car controller and the game: press and release set the
 * accelerator or brake input to 1 or 0, and pause and reset go to Game.
 */
using UnityEngine;

public class GameUIHandler : MonoBehaviour
{
	public CarController bikeControl;
	public Game game;

	UnityEngine.UI.Text scoreText;
	UnityEngine.UI.Text scoreTextShadow;
	UnityEngine.UI.Text livesText;
	UnityEngine.UI.Text livesTextShadow;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OnAccelerateDown ()
	{
		// Stays at 1 until the matching up event clears it.
		bikeControl.accelInput = 1.0f;
	}

	public void OnAccelerateUp ()
	{
		bikeControl.accelInput = 0.0f;
	}

	public void OnBrakeDown ()
	{
		bikeControl.brakeInput = 1.0f;
	}

	public void OnBrakeUp ()
	{
		bikeControl.brakeInput = 0.0f;
	}

	public void OnChangeCamera ()
	{
	}

	public void OnPause ()
	{
		game.OnPause ();
	}

	public void OnReset ()
	{
		game.OnReset ();
	}
}
