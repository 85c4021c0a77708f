/*
 * Lays out and drives a touch button defined on a 1920x1080 virtual screen, with y measured
 * downward. Each frame, in the editor too, it maps the button's center and size to a normalized
 * position and scale. It then checks every touch against the button rectangle and invokes the
 * named down, pressed and up methods on the event target.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TextureButton : MonoBehaviour
{
	public float centerX, centerY;
	public float width, height;
	public MonoBehaviour eventTarget;
	public string buttonDownEvent;
	public string buttonPressedEvent;
	public string buttonUpEvent;

	/// <summary>
	/// One down flag per touch index, sized for 10 touches.
	/// </summary>
	bool[] touchDown;

	// Use this for initialization
	void Start ()
	{
		touchDown = new bool[10];
		for (int i = 0; i < 10; ++i) {
			touchDown[i] = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		SetTransform ();
		HandleInput ();
	}

	static float virtualScreenWidth = 1920.0f;
	static float virtualScreenHeight = 1080.0f;

	void SetTransform ()
	{
		Vector3 pos = transform.position;
		pos.x = centerX/virtualScreenWidth;
		// Flips y: centerY 270 gives (1080-270)/1080 = 0.75, and centerX 960 gives 0.5.
		pos.y = (virtualScreenHeight-centerY)/virtualScreenHeight;
		transform.position = pos;

		Vector3 scale = transform.localScale;
		scale.x = width/virtualScreenWidth;
		scale.y = height/virtualScreenHeight;
		transform.localScale = scale;
	}

	void HandleInput ()
	{
		if (eventTarget == null)
			return;

		bool buttonHit = false;
		bool buttonDown = false;
		bool buttonUp = false;
		Rect rect = new Rect (centerX - width/2.0f, centerY - height/2.0f, width, height);

		for (int i = 0; i < Input.touches.Length; ++i) {
			Touch touch = Input.GetTouch (i);
			switch (touch.phase) {
			case TouchPhase.Began:
				if (rect.Contains (ScaleToVirtual (touch.position))) {
					buttonHit = true;
					touchDown [i] = true;
				}
				break;
			case TouchPhase.Stationary:
			case TouchPhase.Moved:
				if (rect.Contains (ScaleToVirtual (touch.position))) {
					buttonDown = true;
					// A finger sliding onto the button counts as a new press.
					if (!touchDown [i]) {
						touchDown [i] = true;
						buttonHit = true;
					}
				} else {
					// The flag stays set, so up is reported on each frame the held touch stays
					// outside.
					if (touchDown [i]) {
						buttonUp = true;
					}
				}
				break;
			case TouchPhase.Ended:
				if (touchDown [i]) {
					buttonUp = true;
					touchDown [i] = false;
				}
				break;
			}
		}

		// Methods are invoked by name, and an empty name skips that event.
		if (buttonHit && buttonDownEvent != string.Empty) {
			eventTarget.Invoke (buttonDownEvent, 0.0f);
		}
		if (buttonDown && buttonPressedEvent != string.Empty) {
			eventTarget.Invoke (buttonPressedEvent, 0.0f);
		}
		if (buttonUp && buttonUpEvent != string.Empty) {
			eventTarget.Invoke (buttonUpEvent, 0.0f);
		}
	}

	Vector2 ScaleToVirtual (Vector2 pos)
	{
		// Touch positions start at the bottom left; on a 1280x720 screen, (640, 180) becomes (960,
		// 810).
		return new Vector2 (pos.x/Screen.width*virtualScreenWidth, virtualScreenHeight - pos.y/Screen.height*virtualScreenHeight);
	}
}
