// Stand-in for UnityEngine's objects and components: only what the game's scripts call, with no
// rendering and no native player. Player.cs runs them frame by frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy (Object obj)
		{
			// The object leaves the list at once in this stub, whereas Unity destroys it at the
			// end of the frame. Passing a component throws a cast exception here; Unity would
			// remove just that component.
			Player.objects.Remove ((GameObject)obj);
			((GameObject)obj).destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		// A copy of the GameObject and its components, at that place.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			foreach (Component component in source.components.Skip (1))
				copy.Add (component.Clone ());
			copy.activeSelf = source.activeSelf;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true, kept, destroyed;

		public GameObject (string name)
		{
			this.name = name;
			transform = Add (new Transform ());
			Player.objects.Add (this);
		}

		// Public string fields start as "", as Unity's serializer leaves them.
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			foreach (var field in typeof (T).GetFields ())
				if (field.FieldType == typeof (string))
					field.SetValue (component, "");
			return Add (component);
		}

		internal T Add<T> (T component) where T : Component
		{
			component.gameObject = this;
			component.started = false;
			components.Add (component);
			Player.Send (component, "Awake");
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			// Only the object's own components are returned, because stub transforms have no
			// children. Unity also searches the child objects.
			return components.OfType<T> ().ToArray ();
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			return Player.objects.Find (o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component Clone ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				// A plain yield resumes at the next timer check, which comes later in the same
				// frame when started from an Update. Unity waits for the next frame.
				Player.After (this, wait == null ? 0 : wait.seconds, () => StartCoroutine (routine));
			}
		}

		public void Invoke (string methodName, float time)
		{
			Player.After (this, time, () => Player.Send (this, methodName));
		}
	}

	// No parents: a transform's local space is its position and rotation (scale left out).
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 TransformPoint (Vector3 point)
		{
			return position + rotation * point;
		}

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			return Quaternion.Inverse (rotation) * (point - position);
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Renderer : Component
	{
		public Bounds bounds;
	}

	public class Collider : Component {}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
	}

	public class Canvas : Behaviour {}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : System.Attribute {}

	public class ExecuteInEditMode : System.Attribute {}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
