// The host: does Unity's part for the game's scripts. It loads the scenes (Scenes.cs), runs frames of 1/30 s
// and turns each typed command into the click, key or contact that Unity would deliver, then runs one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host {
	public const float FrameTime = 1 / 30f;

	public static void Main () {
		bool quit = false;
		// Application.Quit raises quitting, so a quit from the game's pop-up ends the loop once
		// the current command and its frame are done.
		Application.quitting += () => quit = true;
		Boot ();
		string line;
		while (!quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Command (line);
		}
	}

	// Starts the game on the main menu, as a launch does.
	public static void Boot () {
		Application.Boot (new Action[] { MenuScene, LoadingScene, GameScene, CompletedScene, FailedScene });
		UnityEngine.Object.DontDestroyOnLoad (Make ("CrossPromotion").AddComponent<CrossPromotion> ().gameObject);
		UnityEngine.Object.DontDestroyOnLoad (Make ("AdsInAppManager").AddComponent<AdsInappManager> ().gameObject);
		// The first frame builds the menu at its end, since Boot only marks scene 0 as pending;
		// the second gives the menu's scripts Awake, Start and a first Update.
		Application.Frame (FrameTime);
		Application.Frame (FrameTime);
	}

	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		// An empty or blank line gives no words, so FirstOrDefault yields null and the command
		// returns without running a frame.
		case null:
			return;
		case "wait":
			float seconds = float.Parse (words [1], CultureInfo.InvariantCulture);
			// The loop adds FrameTime until it reaches the given seconds, so wait 1 runs about 30
			// frames, and the frame at the end of Command adds one more.
			for (float t = 0; t < seconds; t += FrameTime) {
				Application.Frame (FrameTime);
			}
			break;
		case "key":
			// The key counts only in the frame run at the end of this command, since Frame resets
			// it to None after the updates.
			Input.keyDown = Enum.Parse<KeyCode> (words [1]);
			break;
		case "enter":
		case "exit":
		case "hit":
			GameObject other = GameObject.Find (words [1]);
			GameObject target = GameObject.Find (words [2]);
			if (other == null || target == null) {
				Console.WriteLine ("no active object " + (other == null ? words [1] : words [2]));
			} else if (words [0] == "hit") {
				target.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
			} else {
				// A trigger needs the other object's Collider, so one is added if it is missing,
				// and it stays on that object afterwards.
				target.SendMessage (words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider> () ?? other.AddComponent<Collider> ());
			}
			break;
		case "show":
			foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform> ().Where (t => t.parent == null)) {
				Show (root, "");
			}
			break;
		default:
			// A button or pointer event: the first active script with that public method.
			MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ().FirstOrDefault (s => s.GetType ().GetMethod (words [0]) != null);
			if (script == null) {
				Console.WriteLine ("no active script has " + words [0]);
			} else {
				// Each word after the method name is parsed as an int and passed as an argument,
				// and every script on the found object that has the method receives the call.
				script.gameObject.SendMessage (words [0], words.Skip (1).Select (w => (object)int.Parse (w)).ToArray ());
			}
			break;
		}
		Application.Frame (FrameTime);
	}

	static void Show (Transform t, string indent) {
		string line = indent + t.name;
		if (t.localPosition.x != 0 || t.localPosition.y != 0 || t.localPosition.z != 0) {
			line += " at " + Format (t.localPosition);
		}
		if (t.localEulerAngles.x != 0 || t.localEulerAngles.y != 0 || t.localEulerAngles.z != 0) {
			line += " turned " + Format (t.localEulerAngles);
		}
		Text text = t.GetComponent<Text> ();
		Image image = t.GetComponent<Image> ();
		Console.WriteLine (line + (text == null ? "" : " \"" + text.text + "\"") + (image == null ? "" : " [" + image.sprite.name + "]"));
		foreach (Transform child in t) {
			if (child.gameObject.activeInHierarchy) {
				Show (child, indent + "  ");
			}
		}
	}

	static string Format (Vector3 v) {
		// Up to two decimals, without trailing zeros: 6.7 prints as 6.7 and 0.333 as 0.33.
		return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);
	}
}
