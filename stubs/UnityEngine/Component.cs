// Stands in for Unity (UnityEngine): components, transforms and behaviours with their invokes and coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage (methodName, value); }
	}

	// World position is the parent's world position plus the local one; rotation and scale are not applied.
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Setting the parent keeps localPosition, so the world position moves with the new parent,
		/// whereas Unity's parent setter keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// This gives the local rotation even when the transform has a parent, whereas Unity's
		/// rotation is the world rotation.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled)
					return;
				bool live = gameObject != null && gameObject.activeInHierarchy;
				if (live && !value)
					Engine.Sleep (this);
				isEnabled = value;
				if (live && value)
					Engine.Wake (this);
			}
		}

		internal virtual void ClearState () { awoken = started = false; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal class Timer { internal string method; internal double due; internal float rate; }
		internal class Routine { internal IEnumerator body; internal string method; internal double due; internal int frame; }

		internal List<Timer> timers = new List<Timer> ();
		internal List<Routine> routines = new List<Routine> ();

		internal override void ClearState ()
		{
			base.ClearState ();
			timers = new List<Timer> ();
			routines = new List<Routine> ();
		}

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			timers.Add (new Timer { method = methodName, due = Time.now + time, rate = repeatRate });
		}

		public void CancelInvoke () { timers.Clear (); }
		public void CancelInvoke (string methodName) { timers.RemoveAll (t => t.method == methodName); }
		public bool IsInvoking (string methodName) { return timers.Exists (t => t.method == methodName); }

		public void StartCoroutine (string methodName, object value = null)
		{
			IEnumerator body = Engine.Call (this, methodName, value) as IEnumerator;
			if (body != null)
				Begin (body, methodName);
		}

		public void StartCoroutine (IEnumerator routine) { Begin (routine, null); }

		public void StopCoroutine (string methodName) { routines.RemoveAll (r => r.method == methodName); }

		internal void Begin (IEnumerator body, string method)
		{
			Routine routine = new Routine { body = body, method = method };
			routines.Add (routine);
			Advance (routine);
		}

		void Advance (Routine routine)
		{
			if (!Engine.Guard (() => routine.body.MoveNext ())) {
				routines.Remove (routine);
				return;
			}
			// Only WaitForSeconds delays by time here: any other yielded value, including a nested
			// coroutine, waits just one frame, whereas Unity waits for a yielded coroutine to
			// finish.
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = wait == null ? Time.now : Time.now + wait.seconds;
			routine.frame = Engine.frame + 1;
		}

		internal void RunTimers ()
		{
			foreach (Timer timer in timers.ToArray ())
				if (Engine.Due (timer.due) && timers.Contains (timer)) {
					if (timer.rate > 0)
						timer.due += timer.rate;
					else
						timers.Remove (timer);
					Engine.Call (this, timer.method, null);
				}
			foreach (Routine routine in routines.ToArray ())
				if (Engine.Due (routine.due) && Engine.frame >= routine.frame && routines.Contains (routine))
					Advance (routine);
		}
	}
}
