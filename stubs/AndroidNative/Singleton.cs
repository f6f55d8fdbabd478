// Stands in for the Android native plug-in (SA.Common.Pattern): the singleton base its managers share.
using UnityEngine;

namespace SA.Common.Pattern
{
	// The instance lives on its own object that scene loads keep.
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
	{
		static T instance;

		public static T Instance {
			get {
				if (instance == null || instance.destroyed) {
					GameObject go = new GameObject (typeof(T).Name);
					DontDestroyOnLoad (go);
					instance = go.AddComponent<T> ();
				}
				return instance;
			}
		}
	}
}
