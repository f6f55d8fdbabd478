// Stands in for Unity (UnityEngine): logging, input, saved preferences, random numbers and small settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class Application
	{
		/// <summary>
		/// Only logs the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("Open URL: " + url); }
	}

	public static class RenderSettings
	{
		public static Color fogColor;
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class HideInInspector : Attribute { }

	public enum TextAnchor { UpperCenter }

	public enum QueueMode { CompleteOthers }

	public enum KeyCode { Escape, W }

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Set by the player stand-in for the frame it names.
	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static KeyCode[] keys = new KeyCode[0];

		public static Touch[] touches { get { return current; } }
		public static int touchCount { get { return current.Length; } }
		public static bool GetKeyDown (KeyCode key) { return Array.IndexOf (keys, key) >= 0; }
		/// <summary>
		/// Same as GetKeyDown here: a key counts only on a frame when it is in keys, while Unity's
		/// GetKey stays true for every frame the key is held.
		/// </summary>
		public static bool GetKey (KeyCode key) { return GetKeyDown (key); }
	}

	// Kept in memory for the process.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object> ();

		public static bool HasKey (string key) { return saved.ContainsKey (key); }
		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { saved[key] = value; }
		public static string GetString (string key, string defaultValue = "") { return Get (key, defaultValue); }
		public static void SetString (string key, string value) { saved[key] = value; }
		public static void DeleteAll () { saved.Clear (); }

		static T Get<T> (string key, T defaultValue)
		{
			object value;
			return saved.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Mathf
	{
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static int CeilToInt (float f) { return (int)Math.Ceiling (f); }
	}

	public static class Physics
	{
		// No physics runs here: the player stand-in delivers each contact, so there is nothing to ignore.
		public static void IgnoreCollision (Collider collider1, Collider collider2, bool ignore) { }
	}
}
