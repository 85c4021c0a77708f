/*
 * Records when an air jump starts and measures the elapsed air time when it ends.
 */
using UnityEngine;

public class BikeHooks : MonoBehaviour
{
	float airTimeStart;

	void Start ()
	{
	}
	
	public void OnAirTimeStart()
	{
		airTimeStart = Time.time;
	}

	public void OnAirTimeEnd()
	{
		float airTime = Time.time - airTimeStart;
	}
}
