// Stands in for Unity (UnityEngine): plain holders for physics, sound, animation, meshes and the camera.
// Nothing is simulated, rendered or played: each keeps what is set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
		/// <summary>
		/// Always false here, so a body never reads as sleeping; Unity returns true once a body has
		/// come to rest.
		/// </summary>
		public bool IsSleeping () { return false; }
		public void WakeUp () { }
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		internal Collision (Collider collider) { this.collider = collider; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play () { }
		public void PlayOneShot (AudioClip clip, float volumeScale = 1) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AnimationClip : Object
	{
		/// <summary>
		/// Every clip is one second long here; in Unity, length is the clip's own duration in
		/// seconds.
		/// </summary>
		public float length { get { return 1; } }
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		public float speed = 1;
		public float length { get { return clip.length; } }
	}

	// Keeps the clip playing and the clips queued after it.
	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		internal string playing;
		internal readonly List<string> queued = new List<string> ();

		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue (name, out s) ? s : null; } }

		public void AddClip (AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }

		public bool Play (string animation)
		{
			playing = animation;
			queued.Clear ();
			return true;
		}

		public void CrossFade (string animation) { Play (animation); }

		public void CrossFadeQueued (string animation, float fadeLength, QueueMode queue)
		{
			if (playing == null)
				playing = animation;
			else
				queued.Add (animation);
		}
	}

	public class Mesh : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects)
					if (go.activeInHierarchy && go.CompareTag ("MainCamera") && go.GetComponent<Camera> () != null)
						return go.GetComponent<Camera> ();
				return null;
			}
		}
	}
}
