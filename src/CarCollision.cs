/*
 * Holds an inspector list of colliders; its Start and Update bodies are empty.
 */
using UnityEngine;

public class CarCollision : MonoBehaviour
{
	public Collider[] ignoredColliders;

	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
