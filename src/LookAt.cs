/*
 * Turns this object to face the target every frame, in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LookAt : MonoBehaviour
{
	public Transform target;

	void Start ()
	{
	}

	void Update ()
	{
		this.transform.LookAt (target);
	}
}
