using UnityEngine;

public class Game : MonoBehaviour
{
	public GameObject playerCar;
	public bool paused;
	public Transform resetTransform;

	public void OnPause ()
	{
		paused = !paused;
		// A timeScale of 0 freezes time-based updates and physics; toggling again restores 1.
		Time.timeScale = (paused)? 0 : 1;
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if (paused)
			return;

	}

	public void OnReset ()
	{
		// Resets are ignored while paused.
		if (paused)
			return;

		playerCar.transform.rotation = resetTransform.rotation;
		playerCar.transform.position = resetTransform.position;
	}
}
