// Stand-in for the vehicle physics package's CarExternalInput and CarControl: no wheels or forces, the
// car's Rigidbody is driven along its forward from the inputs in the plainest form.
using System;
using UnityEngine;

public class CarExternalInput : MonoBehaviour
{
	protected CarControl m_CarControl;

	public virtual void Awake ()
	{
		m_CarControl = GetComponent<CarControl> ();
	}
}

public class CarControl : MonoBehaviour
{
	public float steerInput, motorInput, brakeInput, handbrakeInput;
	public int gearInput;

	public float acceleration = 6.0f;
	public float deceleration = 12.0f;
	public float turnRate = 2.0f;

	void Update ()
	{
		Rigidbody body = GetComponent<Rigidbody> ();
		float speed = Vector3.Dot (body.velocity, transform.rotation * Vector3.forward);
		speed += gearInput * motorInput * acceleration * Time.deltaTime;
		float braking = (brakeInput + handbrakeInput) * deceleration * Time.deltaTime;
		speed = (speed > 0) ? Math.Max (0, speed - braking) : Math.Min (0, speed + braking);

		transform.rotation *= Quaternion.AngleAxis (steerInput * turnRate * speed * Time.deltaTime, Vector3.up);
		body.velocity = transform.rotation * Vector3.forward * speed;
	}
}
