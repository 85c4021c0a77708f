/*
 * Spawns and moves traffic along this object's local z axis, inside a window around the player.
 * Every car advances at carSpeed, and cars that leave the window are destroyed. Two spawn cursors,
 * one behind and one ahead of the window, also advance at carSpeed. Each drops a random car from
 * trafficCars where it enters the window, then steps away by a random gap between the minimum and
 * maximum distances.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Traffic : MonoBehaviour
{
	public GameObject[] trafficCars;
	public Transform playerPosition;

	public float boundForward = 50.0f;
	public float boundBackward = 50.0f;
	public float minCarDistance = 10.0f;
	public float maxCarDistance = 20.0f;
	public float carSpeed = 20.0f;

	class Car {
		public float pos;
		public GameObject go;
	};

	List<Car> cars = new List<Car>();

	float carBackwardPos;
	float carForwardPos;

	// Use this for initialization
	void Start ()
	{
		Vector3 pos = transform.InverseTransformPoint (playerPosition.transform.position);
		float playerZPos = Vector3.Dot (Vector3.forward, pos);

		float limitForward = playerZPos + boundForward;
		float limitBackward = playerZPos - boundBackward;
		// Each cursor starts one random gap outside its end of the window.
		carBackwardPos = limitBackward - UnityEngine.Random.Range (minCarDistance, maxCarDistance);
		carForwardPos = limitForward + UnityEngine.Random.Range(minCarDistance, maxCarDistance);
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 pos = transform.InverseTransformPoint (playerPosition.transform.position);
		float playerZPos = Vector3.Dot (Vector3.forward, pos);

		float limitForward = playerZPos + boundForward;
		float limitBackward = playerZPos - boundBackward;

		for (int i = 0; i < cars.Count; ++i) {
			cars[i].pos += carSpeed*Time.deltaTime;
			cars[i].go.transform.position = transform.TransformPoint (new Vector3(0, 0, cars[i].pos));
		}
		// Removing from the back means RemoveAt does not skip the next car.
		for (int i = cars.Count - 1; i >= 0; --i) {
			if (cars[i].pos < limitBackward | cars[i].pos > limitForward) {
				Destroy (cars[i].go);
				cars.RemoveAt (i);
			}
		}

		Quaternion quat = transform.rotation;

		carBackwardPos += carSpeed*Time.deltaTime;
		// With the player still at 0, bounds of 50 and speed 20, a cursor at -65 enters after 0.75
		// s and spawns near -50. It then drops back 10 to 20 units, giving one car every 0.5 to 1
		// s, at most one per frame.
		if (carBackwardPos > limitBackward) {
			Vector3 carPos = transform.TransformPoint (new Vector3(0, 0, carBackwardPos));
			Car car = new Car();
			car.pos = carBackwardPos;
			car.go = (GameObject)GameObject.Instantiate (GetRandomCar(), carPos, quat);
			cars.Add (car);
			carBackwardPos -= UnityEngine.Random.Range (minCarDistance, maxCarDistance);
		}
		// Caps how far the cursor lags, so after the player jumps ahead the next car still arrives
		// within one maximum gap.
		if (carBackwardPos < limitBackward - maxCarDistance) {
			carBackwardPos = limitBackward - maxCarDistance;
		}

		// The forward cursor moves away with the traffic, so cars spawn ahead only when the player
		// closes in faster than carSpeed; the cap below keeps it within maxCarDistance of the
		// front edge.
		carForwardPos += carSpeed*Time.deltaTime;
		if (carForwardPos < limitForward) {
			Vector3 carPos = transform.TransformPoint (new Vector3(0, 0, carForwardPos));
			Car car = new Car();
			car.pos = carForwardPos;
			car.go = (GameObject)GameObject.Instantiate (GetRandomCar(), carPos, quat);
			cars.Add (car);
			carForwardPos += UnityEngine.Random.Range (minCarDistance, maxCarDistance);
		}
		if (carForwardPos > limitForward + maxCarDistance) {
			carForwardPos = limitForward + maxCarDistance;
		}
	}

	private GameObject GetRandomCar ()
	{
		int i = UnityEngine.Random.Range (0, trafficCars.Length);
		return trafficCars [i];
	}
}
