// Replaces HOTween (Holoville.HOTween): a small tween engine written from what these scripts call.
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback ();
	}
}

namespace Holoville.HOTween
{
	/// <summary>
	/// Only these eight eases exist here, whereas HOTween's own EaseType offers many more, such as
	/// the quad and cubic curves.
	/// </summary>
	public enum EaseType { Linear, EaseOutBounce, EaseOutQuint, EaseOutSine, EaseInCirc, EaseOutExpo, EaseOutBack, EaseInBack }

	public enum LoopType { Restart, Yoyo }

	// TimeScaleIndependentUpdate moves with unscaled time, so it runs while timeScale is 0.
	public enum UpdateType { Update, FixedUpdate, TimeScaleIndependentUpdate }

	public class TweenParms
	{
		internal class Property
		{
			internal string name;
			internal object value;
			internal bool relative;
		}

		internal readonly List<Property> props = new List<Property> ();
		internal EaseType ease;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal string id;
		internal TweenDelegate.TweenCallback onStart, onComplete;
		internal UpdateType updateType;

		public TweenParms Prop (string p_propName, object p_endVal, bool p_isRelative = false)
		{
			props.Add (new Property { name = p_propName, value = p_endVal, relative = p_isRelative });
			return this;
		}

		public TweenParms Ease (EaseType p_easeType) { ease = p_easeType; return this; }
		public TweenParms Delay (float p_delay) { delay = p_delay; return this; }
		public TweenParms Loops (int p_loops, LoopType p_loopType) { loops = p_loops; loopType = p_loopType; return this; }
		public TweenParms Id (string p_id) { id = p_id; return this; }
		public TweenParms OnStart (TweenDelegate.TweenCallback p_function) { onStart = p_function; return this; }
		public TweenParms OnComplete (TweenDelegate.TweenCallback p_function) { onComplete = p_function; return this; }
		public TweenParms UpdateType (UpdateType p_updateType) { updateType = p_updateType; return this; }
	}
}
