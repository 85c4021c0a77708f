using UnityEngine;

public class GameScore : MonoBehaviour
{
	/// <summary>
	/// GameOverUI reads this value, truncates it to int, then destroys the object.
	/// </summary>
	public float value;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
