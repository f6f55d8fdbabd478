// Replaces HOTween (Holoville.HOTween): tweens move Vector3, Vector2 and Quaternion members of their target by
// reflection, driven by a behaviour on a hidden object that scene loads keep.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		static readonly List<Tween> tweens = new List<Tween> ();
		static GameObject ticker;

		public static void Init ()
		{
			if (ticker != null && !ticker.destroyed)
				return;
			tweens.Clear ();
			ticker = new GameObject ("HOTween");
			UnityEngine.Object.DontDestroyOnLoad (ticker);
			ticker.AddComponent<Ticker> ();
		}

		public static void To (object p_target, float p_duration, TweenParms p_parms) { Add (new Tween (p_target, p_duration, p_parms)); }

		// Goes from the given values to the values the target has now.
		public static void From (object p_target, float p_duration, TweenParms p_parms)
		{
			Tween tween = new Tween (p_target, p_duration, p_parms);
			tween.Begin ();
			foreach (Tween.Member m in tween.members) {
				Vector3 now = m.start;
				m.start = m.end;
				m.end = now;
			}
			tween.Apply (0);
			Add (tween);
		}

		// Shakes each property about its value, less and less, and ends on it.
		public static void Shake (object p_target, float p_duration, TweenParms p_parms, float p_amplitude, float p_period)
		{
			Add (new Tween (p_target, p_duration, p_parms) { amplitude = p_amplitude, period = p_period });
		}

		public static void Kill (object p_target) { tweens.RemoveAll (t => t.target == p_target); }
		public static bool IsTweening (object p_target) { return tweens.Exists (t => t.target == p_target && !t.paused); }
		public static bool IsTweening (string p_id) { return tweens.Exists (t => t.parms.id == p_id && !t.paused); }
		public static void Pause (string p_id) { tweens.ForEach (t => t.paused |= t.parms.id == p_id); }
		public static void PlayForward (string p_id) { tweens.ForEach (t => t.paused &= t.parms.id != p_id); }

		static void Add (Tween tween)
		{
			Init ();
			tweens.Add (tween);
		}

		internal static void Tick (bool fixedStep)
		{
			foreach (Tween t in tweens.ToArray ()) {
				UnityEngine.Object target = t.target as UnityEngine.Object;
				if (target != null && target.destroyed)
					tweens.Remove (t);
				else if (!t.paused && tweens.Contains (t) && (t.parms.updateType == UpdateType.FixedUpdate) == fixedStep
					&& t.Advance (t.parms.updateType == UpdateType.TimeScaleIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime)) {
					tweens.Remove (t);
					if (t.parms.onComplete != null)
						t.parms.onComplete ();
				}
			}
		}

		internal class Ticker : MonoBehaviour
		{
			void FixedUpdate () { Tick (true); }
			void Update () { Tick (false); }
		}

		internal class Tween
		{
			internal class Member
			{
				internal TweenParms.Property prop;
				internal Vector3 start, end;
			}

			internal readonly object target;
			internal readonly TweenParms parms;
			internal readonly List<Member> members = new List<Member> ();
			readonly float duration;
			internal bool paused, begun;
			internal float amplitude, period;
			float elapsed;

			internal Tween (object target, float duration, TweenParms parms)
			{
				this.target = target;
				this.duration = duration;
				this.parms = parms;
			}

			// Takes the start values from the target when the tween starts, after its delay.
			internal void Begin ()
			{
				begun = true;
				foreach (TweenParms.Property p in parms.props) {
					Vector3 now = ToVector (Get (p.name));
					Vector3 value = ToVector (p.value);
					members.Add (new Member { prop = p, start = now, end = p.relative ? now + value : value });
				}
			}

			// Moves on by dt; true once the last loop is over.
			internal bool Advance (float dt)
			{
				elapsed += dt;
				if (!begun) {
					if (elapsed < parms.delay)
						return false;
					elapsed -= parms.delay;
					Begin ();
					if (parms.onStart != null)
						parms.onStart ();
				}
				bool done = parms.loops >= 0 && elapsed >= parms.loops * duration;
				int loop = done ? parms.loops - 1 : (int)(elapsed / duration);
				float part = done ? 1 : elapsed / duration - loop;
				if (parms.loopType == LoopType.Yoyo && loop % 2 == 1)
					part = 1 - part;
				Apply (period > 0 ? amplitude * (float)Math.Sin (2 * Math.PI * part / period) * (1 - part) : Ease (part));
				return done;
			}

			internal void Apply (float p)
			{
				foreach (Member m in members)
					Set (m.prop.name, m.start + (m.end - m.start) * p, m.prop.value.GetType ());
			}

			float Ease (float t)
			{
				const double c1 = 1.70158, c3 = c1 + 1;
				switch (parms.ease) {
				case EaseType.EaseOutBounce: return Bounce (t);
				case EaseType.EaseOutQuint: return 1 - (float)Math.Pow (1 - t, 5);
				case EaseType.EaseOutSine: return (float)Math.Sin (t * Math.PI / 2);
				case EaseType.EaseInCirc: return 1 - (float)Math.Sqrt (1 - t * t);
				case EaseType.EaseOutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow (2, -10 * t);
				case EaseType.EaseOutBack: return (float)(1 + c3 * Math.Pow (t - 1, 3) + c1 * Math.Pow (t - 1, 2));
				case EaseType.EaseInBack: return (float)(c3 * t * t * t - c1 * t * t);
				default: return t;
				}
			}

			static float Bounce (float t)
			{
				const float n = 7.5625f, d = 2.75f;
				if (t < 1 / d)
					return n * t * t;
				if (t < 2 / d)
					return n * (t -= 1.5f / d) * t + 0.75f;
				if (t < 2.5f / d)
					return n * (t -= 2.25f / d) * t + 0.9375f;
				return n * (t -= 2.625f / d) * t + 0.984375f;
			}

			object Get (string name)
			{
				PropertyInfo p = target.GetType ().GetProperty (name);
				return p != null ? p.GetValue (target) : target.GetType ().GetField (name).GetValue (target);
			}

			void Set (string name, Vector3 v, Type type)
			{
				object value = type == typeof(Vector2) ? new Vector2 (v.x, v.y) : type == typeof(Quaternion) ? Quaternion.Euler (v.x, v.y, v.z) : (object)v;
				PropertyInfo p = target.GetType ().GetProperty (name);
				if (p != null)
					p.SetValue (target, value);
				else
					target.GetType ().GetField (name).SetValue (target, value);
			}

			/// <summary>
			/// Any value other than a Vector3, Vector2 or Quaternion fails this cast with an
			/// InvalidCastException, so floats and colours cannot be tweened here, unlike in
			/// HOTween itself.
			/// </summary>
			static Vector3 ToVector (object value)
			{
				if (value is Vector2)
					return new Vector3 (((Vector2)value).x, ((Vector2)value).y, 0);
				if (value is Quaternion)
					return ((Quaternion)value).eulerAngles;
				return (Vector3)value;
			}
		}
	}
}
