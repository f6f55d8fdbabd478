// Stands in for the Unity player's scenes. No scene files exist: each builder puts the scene's scripts on
// their objects and fills every Inspector field by one rule (Fill).
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityPlayer
{
	static class Scenes
	{
		// Objects the code switches on, besides the GameObject fields, start off.
		static readonly string[] StartOff = { "CheersImages", "LevelCompleteImage", "SurpassScoreText", "PowerupBars", "TriviaBonusCoins", "TutorialSwipe", "CommonPopupText" };

		internal static void Register ()
		{
			SceneManager.builders["Splash"] = Splash;
			SceneManager.builders["Game"] = Game;
			SceneManager.builders["Store"] = Store;
			SceneManager.builders["test"] = () => Fill (new GameObject ("test").AddComponent<test> ());
		}

		static void Splash ()
		{
			Fill (new GameObject ("Splash").AddComponent<Splash> ());
			UDServices services = new GameObject ("UDServices").AddComponent<UDServices> ();
			services.ProductsIAPs = new string[] { "com.peltavia.coinpack1", "com.peltavia.coinpack2", "com.peltavia.coinpack3", "com.peltavia.coinpack4", "com.peltavia.unlockall" };
			Fill (services);
		}

		static void Game ()
		{
			GameObject player = new GameObject ("Player") { tag = "Player" };
			player.AddComponent<Rigidbody> ();
			GameObject camera = new GameObject ("Main Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera> ();
			Fill (camera.AddComponent<CameraFollow> ());
			GameObject sweeper = new GameObject ("DeleteObstaclesGO");
			sweeper.AddComponent<RemoveObstacles> ();
			sweeper.SetActive (false);
			Player script = player.AddComponent<Player> ();
			Fill (script);
			// Texts that sit in a popup: Start, ShowMissions and the tutorial switch the popup through the text.
			script.CharDialogs.transform.parent = script.CharDialgPopup.transform;
			script.CharTutDialogs.transform.parent = script.TutorialPopup.transform;
			script.MissionsTexts[1].transform.parent = script.MissionsTexts[2].transform.parent = script.MissionsTexts[0].transform.parent;
			foreach (GameObject character in script.Characters)
				Clips (character.AddComponent<Animation> (), "run", "slide", "jump", "highjump", "hit", "idle", "flystart", "flyend");
			foreach (Animation animation in script.LosePlayerAnim)
				Clips (animation, "lose", "victory");
		}

		static void Store ()
		{
			GameObject camera = new GameObject ("Main Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera> ();
			Store script = camera.AddComponent<Store> ();
			Fill (script);
			script.AllUnlockImage.gameObject.AddComponent<tk2dButton> ();
		}

		static void Clips (Animation animation, params string[] names)
		{
			foreach (string name in names)
				animation.AddClip (new AnimationClip { name = name }, name);
		}

		// The rule for every public field left empty: a GameObject field gets the scene's object of that name or a
		// new one, off; a component field a new object holding it, under a parent panel of its own; an asset a
		// blank placeholder; a string its field's name; an array 30 elements by the same rule.
		static void Fill (MonoBehaviour script)
		{
			foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
				if (field.GetValue (script) == null)
					field.SetValue (script, field.FieldType.IsArray ? Many (field.Name, field.FieldType.GetElementType ()) : Make (field.Name, field.Name, field.FieldType));
		}

		static Array Many (string field, Type type)
		{
			Array many = Array.CreateInstance (type, 30);
			for (int i = 0; i < many.Length; i++)
				many.SetValue (Make (field, field + "[" + i + "]", type), i);
			return many;
		}

		static object Make (string field, string name, Type type)
		{
			if (type == typeof(string))
				return name;
			if (type == typeof(GameObject)) {
				GameObject found = Engine.objects.Find (g => g.name == name);
				if (found == null) {
					found = new GameObject (name);
					found.SetActive (false);
				}
				return found;
			}
			if (!typeof(Component).IsAssignableFrom (type)) {
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance (type);
				asset.name = name;
				return asset;
			}
			GameObject holder = new GameObject (name);
			holder.transform.parent = new GameObject (name + " panel").transform;
			if (Array.IndexOf (StartOff, field) >= 0)
				holder.SetActive (false);
			return type == typeof(Transform) ? holder.transform : holder.AddComponent (type);
		}
	}
}
