/*
 * Saves a numbered PNG screenshot, starting from zero, each time the space key is pressed.
 */
using UnityEngine;

public class CaptureScreenshot : MonoBehaviour
{
	int count;

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Space)) {
			Application.CaptureScreenshot (string.Format("Screenshot{0}.png", count++));
		}
	}
}
