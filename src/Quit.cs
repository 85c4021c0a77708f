/*
 * Quits the application when the Escape key, which is the Android back button, is pressed.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
