// Stand-in for the Unity player and its static services (Time, Input, Screen, PlayerPrefs, Application).
// The host gives it the build's levels and runs the frames; it calls the scripts' Awake, Start, Update
// and OnLevelWasLoaded by name, as Unity does, and keeps what a screen would show a person.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static (string name, Action build)[] levels;
		public static List<GameObject> objects = new List<GameObject> ();
		public static string levelName, openedURL;
		public static bool quitAsked;

		internal static int pendingLevel = -1;
		static List<(Component owner, float time, Action action)> timers = new List<(Component, float, Action)> ();
		static List<Action> nextFrame = new List<Action> ();

		public static void Reset ()
		{
			objects.Clear ();
			timers.Clear ();
			nextFrame.Clear ();
			pendingLevel = -1;
			levelName = openedURL = null;
			quitAsked = false;
			Time.time = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			PlayerPrefs.values.Clear ();
			Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero;
		}

		public static void Frame (float seconds)
		{
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			List<Action> due = nextFrame;
			nextFrame = new List<Action> ();
			due.ForEach (action => action ());

			var behaviours = objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.enabled && !behaviour.gameObject.destroyed) {
					if (!behaviour.started) {
						behaviour.started = true;
						Send (behaviour, "Start");
					}
					Send (behaviour, "Update");
				}
			}

			var dueTimers = timers.FindAll (t => t.time <= Time.time);
			timers.RemoveAll (t => t.time <= Time.time);
			foreach (var timer in dueTimers)
				if (!timer.owner.gameObject.destroyed)
					timer.action ();

			foreach (GameObject o in objects) {
				Rigidbody body = o.GetComponent<Rigidbody> ();
				if (body != null)
					o.transform.position += body.velocity * Time.deltaTime;
			}

			Input.keysDown.Clear ();
			if (pendingLevel >= 0)
				Load ();
		}

		// Drops every object not kept by DontDestroyOnLoad, puts the level together, then tells the
		// behaviours that lived through the load.
		static void Load ()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			objects.FindAll (o => !o.kept).ForEach (o => Object.Destroy (o));
			var kept = objects.SelectMany (o => o.components).ToList ();
			levelName = levels[level].name;
			levels[level].build ();
			foreach (Component component in kept)
				Send (component, "OnLevelWasLoaded", level);
		}

		internal static void After (Component owner, float seconds, Action action)
		{
			timers.Add ((owner, Time.time + seconds, action));
		}

		internal static void NextFrame (Action action)
		{
			nextFrame.Add (action);
		}

		internal static void Send (object target, string method, params object[] args)
		{
			MethodInfo info = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke (target, args);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Space, Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets the device's input; keys count as pressed down for one frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static List<KeyCode> keysDown = new List<KeyCode> ();

		public static Touch GetTouch (int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}
	}

	// A level loads at the end of the frame that asked for it.
	public static class Application
	{
		public static void LoadLevel (int index)
		{
			Player.pendingLevel = index;
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (Array.FindIndex (Player.levels, level => level.name == name));
		}

		public static void OpenURL (string url)
		{
			Player.openedURL = url;
		}

		public static void Quit ()
		{
			Player.quitAsked = true;
		}

		// An empty placeholder file: nothing is rendered.
		public static void CaptureScreenshot (string filename)
		{
			File.WriteAllBytes (filename, new byte[0]);
		}
	}
}
