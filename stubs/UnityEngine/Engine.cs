// Stands in for Unity (UnityEngine): the player loop that calls the scripts by name, and time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	// A frame is one step of 0.02 s: Start where due, FixedUpdate, the due invokes and coroutines, then Update.
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour> ();
		internal static int frame;
		internal static bool loading;
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>> ();

		internal static void Step ()
		{
			frame++;
			Time.unscaledDeltaTime = 0.02f;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.now += Time.deltaTime;
			behaviours.RemoveAll (b => b.destroyed);
			Behaviour[] all = behaviours.ToArray ();
			Phase (all, b => Call (b, "FixedUpdate", null));
			Phase (all, b => { if (b is MonoBehaviour) ((MonoBehaviour)b).RunTimers (); });
			Phase (all, b => Call (b, "Update", null));
		}

		static void Phase (Behaviour[] all, Action<Behaviour> run)
		{
			foreach (Behaviour b in all) {
				if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy)
					continue;
				if (!b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
				run (b);
			}
		}

		internal static bool Due (double due) { return Time.now >= due - 1e-6; }

		internal static void Wake (Behaviour b)
		{
			if (loading)
				return;
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake", null);
			}
			if (b.enabled)
				Call (b, "OnEnable", null);
		}

		internal static void Sleep (Behaviour b)
		{
			if (!b.awoken)
				return;
			if (b.enabled)
				Call (b, "OnDisable", null);
			if (b is MonoBehaviour && !b.gameObject.activeInHierarchy)
				((MonoBehaviour)b).routines.Clear ();
		}

		// Wakes what a scene load built, once it is all there.
		internal static void WakeAll ()
		{
			foreach (Behaviour b in behaviours.ToArray ())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
					Wake (b);
		}

		internal static void Unload (bool all)
		{
			foreach (GameObject go in objects.ToArray ())
				if (!go.destroyed && go.transform.parent == null && (all || !go.kept))
					go.Remove ();
		}

		static MethodInfo Find (Type type, string name)
		{
			Dictionary<string, MethodInfo> named;
			if (!methods.TryGetValue (type, out named))
				methods[type] = named = new Dictionary<string, MethodInfo> ();
			MethodInfo found;
			if (!named.TryGetValue (name, out found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters ().Length <= 1) {
							found = m;
							break;
						}
				named[name] = found;
			}
			return found;
		}

		// Calls a method by name, private ones too, as Unity calls its messages; its result is handed back.
		internal static object Call (Behaviour b, string name, object value)
		{
			MethodInfo m = Find (b.GetType (), name);
			object result = null;
			if (m != null)
				Guard (() => {
					result = m.Invoke (b, m.GetParameters ().Length == 0 ? null : new object[] { value });
					return true;
				});
			return result;
		}

		// SendMessage: every behaviour of the object that has the method; one that returns IEnumerator runs as a coroutine.
		internal static bool Send (GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || Find (mb.GetType (), name) == null)
					continue;
				received = true;
				System.Collections.IEnumerator routine = Call (mb, name, value) as System.Collections.IEnumerator;
				if (routine != null)
					mb.Begin (routine, null);
			}
			return received;
		}

		// An exception from a script is logged, as Unity does, and the loop goes on.
		internal static bool Guard (Func<bool> run)
		{
			try {
				return run ();
			} catch (Exception e) {
				if (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Debug.LogError (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace);
				return false;
			}
		}
	}
}
