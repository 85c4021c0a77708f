/*
 * Builds a repeating road by cloning a tile object in a row along z around the player. Each frame,
 * any clone that falls too far behind or ahead moves by the length of the whole row, so a fixed
 * set of tiles keeps covering the player's surroundings. Start must run first, because it measures
 * the tile length that Update relies on.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessRoad : MonoBehaviour
{
	public GameObject instanceObject;
	public Transform playerPosition;
	public int instanceCountForward = 10;
	public int instanceCountBackward = 10;

	float tileLength;
	float totalLength;

	List<GameObject> instances = new List<GameObject>();

	void Start ()
	{
		Bounds bounds = new Bounds ();
		Renderer[] childRenderers = instanceObject.GetComponentsInChildren<Renderer> ();
		foreach (Renderer r in childRenderers) {
			bounds.Encapsulate (r.bounds.min);
			bounds.Encapsulate (r.bounds.max);
		}
		// Tile length is the z depth of all child renderers combined; a length of 20 with 10 tiles
		// back and 10 forward gives a 400-unit row.
		tileLength = bounds.size.z;
		totalLength = tileLength * (instanceCountBackward + instanceCountForward);

		Vector3 pos = transform.InverseTransformPoint (playerPosition.transform.position);
		float playerZPos = Vector3.Dot (Vector3.forward, pos);
		Vector3 instancePos = transform.position;
		Quaternion instanceRot = instanceObject.transform.rotation;
		for (int i = -instanceCountBackward; i < instanceCountForward; i++) {
			instancePos.z = playerZPos + i*tileLength;
			GameObject instance = (GameObject)GameObject.Instantiate (instanceObject, instancePos, instanceRot);
			instances.Add (instance);
		}
		// The template is hidden only after cloning, so the clones start active.
		instanceObject.SetActive (false);
	}

	void Update ()
	{
		float backLimit = playerPosition.position.z - instanceCountBackward * tileLength;
		float frontLimit = playerPosition.position.z + instanceCountForward * tileLength;
		foreach (GameObject instance in instances) {
			// With the player at z 0 and tile length 20, a tile at -201 is past -200 and jumps 400
			// to 199.
			if (instance.transform.position.z < backLimit) {
				Vector3 pos = instance.transform.position;
				pos.z += totalLength;
				instance.transform.position = pos;
			}
			else if (instance.transform.position.z > frontLimit) {
				Vector3 pos = instance.transform.position;
				pos.z -= totalLength;
				instance.transform.position = pos;
			}
		}
	}
}
