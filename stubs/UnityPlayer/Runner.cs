// Stands in for the Unity player: it launches into the Splash scene and takes typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityPlayer
{
	public class Runner
	{
		static readonly string[] Pickups = { "Magnet", "JumpingShoe", "Twox", "Chatur", "Collectible", "BonusItem" };

		// A launch: what an earlier launch left in the engine is gone, and only PlayerPrefs stay.
		public Runner ()
		{
			Engine.Unload (true);
			Time.now = 0;
			Time.timeScale = 1;
			Scenes.Register ();
			SceneManager.LoadScene ("Splash");
			Engine.Step ();
		}

		// The scene's script: Player, Store, Splash or test.
		public MonoBehaviour Script {
			get { return (MonoBehaviour)Engine.behaviours.Find (b => !b.destroyed && (b is Player || b is Store || b is Splash || b is test)); }
		}

		public void Run (string line)
		{
			string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			Console.WriteLine ("> " + line.Trim ());
			if (words[0].StartsWith ("#"))
				return;
			string argument = words.Length > 1 ? words[1] : null;
			string rest = words.Length > 2 ? string.Join (" ", words.Skip (2)) : null;
			switch (words[0]) {
			case "scene":
				LoadScene (words.Skip (1).ToArray ());
				break;
			case "wait":
				// Time here advances in fixed 0.02 s frames, unlike Unity, whose frame length
				// varies; the seconds are rounded to whole frames, so wait 1 runs 50 frames, and
				// wait 0.05 gives 2.5, which Math.Round takes to the even 2.
				for (int frames = (int)Math.Round (double.Parse (argument) / 0.02); frames > 0; frames--)
					Engine.Step ();
				break;
			case "tap":
				if (Script == null)
					Console.WriteLine ("No script in the scene " + SceneManager.GetActiveScene ().name + " takes " + argument);
				else
					Script.SendMessage (argument, rest);
				break;
			case "call":
				Call (argument, rest);
				break;
			case "key":
				// The key is down for exactly one frame and up again after it, so no key can be
				// held across frames as on a real device.
				Input.keys = new[] { (KeyCode)Enum.Parse (typeof(KeyCode), argument) };
				Engine.Step ();
				Input.keys = new KeyCode[0];
				break;
			case "swipe":
				Swipe (argument);
				break;
			case "hit":
				Hit (argument, words.Length > 2 ? words[2] : "Rock");
				break;
			case "pass":
				Contact ("Rock", "Obstacles", "OnTriggerExit");
				break;
			case "focus":
				foreach (GameObject go in Engine.objects.ToArray ())
					if (go.activeInHierarchy)
						Engine.Send (go, "OnApplicationFocus", argument == "on");
				break;
			case "screen":
				Screen ();
				break;
			case "prefs":
				foreach (KeyValuePair<string, object> saved in PlayerPrefs.saved)
					Console.WriteLine (saved.Key + ": " + saved.Value);
				break;
			default:
				Console.WriteLine ("Unknown command: " + words[0]);
				break;
			}
		}

		// The options stand in for the Intro and Level Select screens, which this project does not hold.
		void LoadScene (string[] words)
		{
			List<string> name = new List<string> ();
			foreach (string word in words) {
				string[] option = word.Split ('=');
				if (option.Length == 1)
					name.Add (word);
				else if (option[0] == "level")
					LevelSelect.LevelNo = int.Parse (option[1]);
				else if (option[0] == "city")
					LevelSelect.CurrentCity = option[1];
				else if (option[0] == "language")
					GameConstants.CurrentLanguage = option[1];
				else if (option[0] == "character")
					GameConstants.CurrentCharacter = option[1];
			}
			SceneManager.LoadScene (string.Join (" ", name));
			Engine.Step ();
		}

		// UDServices' static calls, as the Intro and Level Select screens would make them.
		void Call (string name, string argument)
		{
			MethodInfo method = typeof(UDServices).GetMethod (name ?? "", BindingFlags.Public | BindingFlags.Static);
			if (method == null) {
				Console.WriteLine ("UDServices has no static method " + name);
				return;
			}
			object returned = method.Invoke (null, method.GetParameters ().Select (p => Convert.ChangeType (argument, p.ParameterType)).ToArray ());
			if (method.ReturnType != typeof(void))
				Console.WriteLine (returned);
		}

		// A touch of 60 px over three frames.
		void Swipe (string direction)
		{
			Vector2 from = new Vector2 (200, 200);
			Vector2 to = from + new Dictionary<string, Vector2> {
				{ "left", new Vector2 (-60, 0) }, { "right", new Vector2 (60, 0) }, { "up", new Vector2 (0, 60) }, { "down", new Vector2 (0, -60) }
			}[direction];
			foreach (Touch touch in new[] { new Touch { phase = TouchPhase.Began, position = from }, new Touch { phase = TouchPhase.Moved, position = to }, new Touch { phase = TouchPhase.Ended, position = to } }) {
				Input.current = new[] { touch };
				Engine.Step ();
			}
			Input.current = new Touch[0];
		}

		void Hit (string what, string obstacleName)
		{
			if (what == "star") {
				Contact ("Star", "Star", "OnTriggerEnter");
				return;
			}
			if (what == "obstacle") {
				GameObject sweeper = ((Player)Script).DeleteObstaclesGO;
				GameObject obstacle = new GameObject (obstacleName) { tag = "Obstacles" };
				Collider collider = obstacle.AddComponent<BoxCollider> ();
				if (sweeper.activeSelf)
					Engine.Send (sweeper, "OnTriggerEnter", collider);
				if (obstacle.activeSelf)
					Engine.Send (Script.gameObject, "OnCollisionEnter", new Collision (collider));
				UnityEngine.Object.Destroy (obstacle);
				return;
			}
			GameObject pickup = Engine.objects.Find (g => g.activeInHierarchy && g.name == what);
			if (pickup == null)
				Console.WriteLine ("No " + what + " ahead");
			else
				Engine.Send (Script.gameObject, "OnTriggerEnter", pickup.GetComponent<Collider> ());
		}

		void Contact (string name, string tag, string message)
		{
			GameObject thing = new GameObject (name) { tag = tag };
			Engine.Send (Script.gameObject, message, thing.AddComponent<BoxCollider> ());
			UnityEngine.Object.Destroy (thing);
		}

		// What is showing, one line each, named by the field of the scene's script.
		void Screen ()
		{
			Console.WriteLine ("Scene: " + SceneManager.GetActiveScene ().name);
			MonoBehaviour script = Script;
			if (script == null)
				return;
			foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				Array many = field.GetValue (script) as Array;
				if (many == null)
					Show (field.Name, field.GetValue (script));
				else
					for (int i = 0; i < many.Length; i++)
						Show (field.Name + "[" + i + "]", many.GetValue (i));
			}
			if (!(script is Player))
				return;
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && Pickups.Contains (go.name))
					Console.WriteLine ("Pickup " + go.name + " at " + go.transform.position);
			Console.WriteLine ("Run: score " + Player.score + ", coins " + Player.StarCounts + ", GameSpeed " + Player.GameSpeed.ToString ("F2")
				+ ", position " + script.transform.position + ", timeScale " + Time.timeScale);
		}

		static void Show (string name, object value)
		{
			GameObject go = value is Component ? ((Component)value).gameObject : value as GameObject;
			if (go == null || go.destroyed || !go.activeInHierarchy)
				return;
			string shown = null;
			if (value is GameObject)
				shown = "shown";
			else if (value is tk2dTextMesh && ((tk2dTextMesh)value).text != "")
				shown = ((tk2dTextMesh)value).text.Replace ("\n", "\\n");
			else if (value is tk2dSprite)
				shown = ((tk2dSprite)value).spriteName;
			else if (value is tk2dSlicedSprite && ((tk2dSlicedSprite)value).dimensions.magnitude > 0)
				shown = ((tk2dSlicedSprite)value).dimensions.ToString ();
			else if (value is Animation && ((Animation)value).playing != null)
				shown = string.Join (", then ", new[] { ((Animation)value).playing }.Concat (((Animation)value).queued));
			else if (value is ParticleSystem && ((ParticleSystem)value).isPlaying)
				shown = "playing";
			else if (value is Transform)
				shown = ((Transform)value).position + (!((Transform)value).rotation.eulerAngles.Equals (Vector3.zero) ? " rotation " + ((Transform)value).rotation : "");
			if (shown != null)
				Console.WriteLine (name + ": " + shown);
		}
	}
}
