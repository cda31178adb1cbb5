// Stand-in for the Unity engine, which can't be had here: the player loop, scene loading, time, input, saved prefs,
// sound and the small value types, with only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		static Action[] scenes;
		static int pending = -1;
		internal static List<Coroutine> routines = new List<Coroutine> ();
		public static int loadedLevel;
		public static event Action quitting;

		// The host's start: everything goes, the saved prefs are read, and the host's scene builders stand in for the scene files.
		public static void Boot (Action[] sceneBuilders) {
			foreach (GameObject g in GameObject.all.ToArray ()) {
				Object.Destroy (g);
			}
			routines.Clear ();
			Time.timeScale = 1;
			PlayerPrefs.Load ();
			scenes = sceneBuilders;
			LoadLevel (0);
		}

		// One frame: Awake for every script on an active object, then Start, Update, the coroutines and a pending LoadLevel.
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour> ();
			foreach (MonoBehaviour s in scripts.Where (s => s && !s.awoken)) {
				s.awoken = true;
				s.Call ("Awake");
			}
			foreach (MonoBehaviour s in scripts.Where (s => s && s.enabled && !s.started)) {
				s.started = true;
				s.Call ("Start");
			}
			foreach (MonoBehaviour s in scripts.Where (s => s && s.enabled && s.gameObject.activeInHierarchy)) {
				s.Call ("Update");
			}
			foreach (Coroutine c in routines.ToArray ()) {
				if ((c.wait -= Time.deltaTime) <= 0) {
					c.Step ();
				}
			}
			Input.keyDown = KeyCode.None;
			if (pending >= 0) {
				foreach (GameObject g in GameObject.all.ToArray ()) {
					if (g.transform.parent == null && !g.kept) {
						Object.Destroy (g);
					}
				}
				loadedLevel = pending;
				pending = -1;
				scenes [loadedLevel] ();
			}
		}

		public static void LoadLevel (int index) {
			pending = index;
		}

		public static float GetStreamProgressForLevel (int levelIndex) {
			return levelIndex < scenes.Length ? 1 : 0;
		}

		public static void Quit () {
			Debug.Log ("Application.Quit");
			quitting?.Invoke ();
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode {
		None,
		Escape
	}

	public static class Input {
		// Set by the host for the next frame.
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key) {
			return key == keyDown;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static float Floor (float f) {
			return (float)Math.Floor (f);
		}
	}

	// Kept in a file in the working folder, read at each start, so progress stays.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, float> prefs;

		internal static void Load () {
			prefs = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split (' ')).ToDictionary (p => p [0], p => float.Parse (p [1], CultureInfo.InvariantCulture)) : new Dictionary<string, float> ();
		}

		public static void Save () {
			File.WriteAllLines (file, prefs.Select (p => p.Key + " " + p.Value.ToString (CultureInfo.InvariantCulture)));
		}

		public static bool HasKey (string key) {
			return prefs.ContainsKey (key);
		}

		public static float GetFloat (string key) {
			float value;
			prefs.TryGetValue (key, out value);
			return value;
		}

		public static int GetInt (string key) {
			return (int)GetFloat (key);
		}

		public static void SetFloat (string key, float value) {
			prefs [key] = value;
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	// A source plays on when it is enabled with a clip (Unity's play on awake), and stops when it is disabled.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		public override bool enabled {
			get { return base.enabled; }
			set {
				base.enabled = value;
				if (!value) {
					Stop ();
				} else if (clip != null && !isPlaying) {
					Play ();
				}
			}
		}

		public void Play () {
			if (enabled) {
				isPlaying = true;
				Debug.Log (name + " plays " + clip.name);
			}
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	public class Rigidbody : Component {
		public float mass;
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}
