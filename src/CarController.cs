/*
 * Each frame, turns the pedal inputs and device tilt into motor, brake, steer and gear commands on
 * the m_CarControl object from the base class.
 */
using UnityEngine;

public class CarController : CarExternalInput
{
	public float steerFactor = 0.4f;

	int currentGear = 1;

	public float accelInput;
	public float brakeInput;

	public override void Awake ()
	{
		base.Awake ();
	}

	void Start ()
	{
	}

	void Update ()
	{
		float vForward = m_CarControl.GetComponent<Rigidbody> ().velocity.magnitude;

		// Near standstill with the brake held, the car switches to reverse; the accelerator is
		// checked afterwards, so pressing both keeps gear 1.
		if (currentGear == 1 && vForward < 0.1f && brakeInput > 0) {
			currentGear = -1;
		}
		if (accelInput > 0)
			currentGear = 1;

		if (currentGear == 1) {
			m_CarControl.motorInput = accelInput;
			m_CarControl.brakeInput = brakeInput;
		} else {
			m_CarControl.motorInput = brakeInput;
			m_CarControl.brakeInput = 0;
		}

		// A tilt x of 0.5 times 0.4 gives a steer of 0.2.
		m_CarControl.steerInput = Mathf.Clamp (Input.acceleration.x * steerFactor, -1, +1);
		m_CarControl.handbrakeInput = 0.0f;

		m_CarControl.gearInput = currentGear;
	}
}
