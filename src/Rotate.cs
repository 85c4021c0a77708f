using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float factor = 1.0f;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// factor is in degrees per second; right-multiplying turns the object about its own up
		// axis.
		transform.rotation *= Quaternion.AngleAxis (Time.deltaTime * factor, Vector3.up);
	}
}
