/*
 * Main menu buttons: start loads the City scene, and rate opens the store page.
 */
using UnityEngine;

public class MainMenuUI : MonoBehaviour
{
	public void OnStartGame ()
	{
		Application.LoadLevel ("City");
	}

	public void OnRateApp ()
	{
		Application.OpenURL ("market://details?id=com.gamesexample.motocross.street.drift");
	}
}
