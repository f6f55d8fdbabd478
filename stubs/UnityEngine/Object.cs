// Stands in for Unity (UnityEngine): objects and game objects, as far as the scripts use them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate (Object original)
		{
			// Unlike Unity, only a GameObject can be copied, without its children and with only
			// the local position of its transform, and cloned components keep references to the
			// original's objects rather than to their copies.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.SetActive (false);
			copy.transform.localPosition = source.transform.localPosition;
			foreach (Component c in source.components)
				if (!(c is Transform))
					copy.Attach ((Component)c.MemberwiseClone ());
			copy.SetActive (source.activeSelf);
			return copy;
		}

		/// <summary>
		/// Unity destroys at the end of the frame and accepts components too; this removes the
		/// object at once and ignores anything but a GameObject.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null && !go.destroyed)
				go.Remove ();
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			Attach (new Transform ());
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public bool CompareTag (string tag) { return this.tag == tag; }

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (Type type) { return Attach ((Component)Activator.CreateInstance (type)); }

		internal Component Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			Behaviour b = c as Behaviour;
			if (b != null) {
				b.ClearState ();
				Engine.behaviours.Add (b);
				if (activeInHierarchy)
					Engine.Wake (b);
			}
			return c;
		}

		public void SetActive (bool value)
		{
			if (value == active)
				return;
			List<GameObject> tree = Tree ();
			List<bool> before = tree.ConvertAll (g => g.activeInHierarchy);
			active = value;
			for (int i = 0; i < tree.Count; i++)
				if (before[i] != tree[i].activeInHierarchy)
					foreach (Component c in tree[i].components.ToArray ())
						if (c is Behaviour)
							if (before[i])
								Engine.Sleep ((Behaviour)c);
							else
								Engine.Wake ((Behaviour)c);
		}

		List<GameObject> Tree ()
		{
			List<GameObject> tree = new List<GameObject> { this };
			for (int i = 0; i < tree.Count; i++)
				foreach (Transform child in tree[i].transform.children)
					tree.Add (child.gameObject);
			return tree;
		}

		internal void Remove ()
		{
			if (activeInHierarchy)
				SetActive (false);
			foreach (GameObject go in Tree ()) {
				go.destroyed = true;
				Engine.objects.Remove (go);
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			transform.parent = null;
		}

		public void SendMessage (string methodName, object value = null)
		{
			if (!Engine.Send (this, methodName, value))
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
	}
}
