// Stands in for Unity (UnityEngine.SceneManagement): scenes are built by the builders the player stand-in registers.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static string active;

		public static Scene GetActiveScene () { return new Scene { name = active }; }

		// Destroys what DontDestroyOnLoad did not keep, builds the named scene, then wakes it.
		public static void LoadScene (string sceneName)
		{
			Engine.Unload (false);
			active = sceneName;
			Debug.Log ("Scene: " + sceneName);
			Action build;
			if (builders.TryGetValue (sceneName, out build)) {
				Engine.loading = true;
				try {
					build ();
				} finally {
					Engine.loading = false;
				}
			}
			Engine.WakeAll ();
		}
	}
}

namespace UnityEngine.UI
{
	// Store.cs imports this namespace and uses nothing from it.
	internal static class Namespace { }
}
