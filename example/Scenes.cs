// Stands in for the game's Unity scene files, which are not written here: each builds a scene's objects in code,
// named as the scripts find them and wired as the inspector would. Art is blank: clips and sprites have names only.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host {
	/// <summary>
	/// A new object stands at the world origin, and the parent setter keeps world position, so the
	/// local position is reset to put the child on its parent: under a parent at (10, 0, 0) it
	/// would otherwise sit at (-10, 0, 0).
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3 ();
		}
		// An inactive object stays listed, but Find, FindObjectsOfType and Frame skip it, so its
		// scripts get no Awake, Start or Update until it and its parents are active.
		go.SetActive (active);
		return go;
	}

	static Text MakeText (string name, GameObject parent, string text = "") {
		Text t = Make (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static AudioSource MakeSound (GameObject go, string clip = null) {
		AudioSource source = go.AddComponent<AudioSource> ();
		// With no clip the source stays silent; with one, it plays as soon as it is enabled.
		source.clip = clip == null ? null : new AudioClip { name = clip };
		return source;
	}

	// 0: the main menu and level select, with the objects that stay across loads.
	static void MenuScene () {
		Make ("GlobalGameObject").AddComponent<GlobalGameObject> ().clickSound = new AudioClip { name = "Click" };
		MakeSound (Make ("MusicManager")).gameObject.AddComponent<MusicManager> ().songs = new[] { new AudioClip { name = "Song1" }, new AudioClip { name = "Song2" } };
		MakeSound (Make ("SoundManager")).gameObject.AddComponent<SoundManager> ().soundToPlay = new AudioClip { name = "Click" };

		PopUpManager popUps = Make ("PopupManager").AddComponent<PopUpManager> ();
		// Both pop-ups start hidden; PopUpManager shows and hides them by activating these
		// objects.
		popUps.popUp = Make ("PopUp", popUps.gameObject, false);
		popUps.popUpHeadingText = MakeText ("PopUpHeading", popUps.popUp);
		popUps.popUpMessageText = MakeText ("PopUpMessage", popUps.popUp);
		popUps.quitPopUp = Make ("QuitPopUp", popUps.gameObject, false);
		MakeText ("QuitMessage", popUps.quitPopUp, "Do you want to quit?");

		MainMenuUIManager menu = Make ("Menu").AddComponent<MainMenuUIManager> ();
		menu.mainMenu = Make ("MainMenu", menu.gameObject);
		menu.selectLevel = Make ("SelectLevel", menu.gameObject, false);
		// Sprites Level1 to Level15, one per level; the image and the LEVEL: 1 text both start on
		// the first.
		menu.levelSprites = Enumerable.Range (1, 15).Select (n => new Sprite { name = "Level" + n }).ToArray ();
		menu.levelImage = Make ("LevelImage", menu.selectLevel).AddComponent<Image> ();
		menu.levelImage.sprite = menu.levelSprites [0];
		menu.levelNextArrow = Make ("LevelNextArrow", menu.selectLevel);
		menu.levelPreviousArrow = Make ("LevelPreviousArrow", menu.selectLevel);
		menu.levelNumber = MakeText ("LevelNumber", menu.selectLevel, "LEVEL: 1");
		menu.levelTime = MakeText ("LevelTime", menu.selectLevel);
		menu.lockStatus = MakeText ("LockStatus", menu.selectLevel);
	}

	// 1
	static void LoadingScene () {
		Make ("Loading").AddComponent<Loading> ();
	}

	// 2: the crane, the cameras, the in-game UI and the 15 levels.
	static void GameScene () {
		GameObject scriptManager = Make ("ScriptManager");
		GameLogic logic = scriptManager.AddComponent<GameLogic> ();
		CraneController controller = scriptManager.AddComponent<CraneController> ();
		MainGameUIManager ui = scriptManager.AddComponent<MainGameUIManager> ();
		// Level n gets n * 20 degrees: 20 for level 1, 300 for level 15.
		logic.carYAngle = Enumerable.Range (1, 15).Select (n => n * 20f).ToArray ();

		// One crane object is shared by GameLogic and CraneController.
		GameObject crane = logic.crane = controller.crane = Make ("Crane");
		crane.AddComponent<RCCCarControllerV2> ();
		// Disabled so the engine sound stays off until the source is enabled, which starts it
		// because it has a clip.
		MakeSound (crane, "CraneEngine").enabled = false;
		crane.AddComponent<CollisionChecker> ();
		Make ("Body", crane);
		Make ("Arrow", crane, false).AddComponent<LookAtTargetController> ();
		GameObject arm = controller.craneArm = Make ("CraneArm", crane);
		float[] retracted = { 6.7f, 3.6f, 0.3f };
		controller.arms = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Each section is a child of the one before, so the offsets add up: the sections sit
			// at x 6.7, 10.3 and 10.6 from the CraneArm, and the hook rides on the last one.
			arm = controller.arms [i] = Make ("ArmSection" + (i + 1), arm);
			arm.transform.localPosition = new Vector3 (retracted [i], 0, 0);
		}
		controller.craneHook = Make ("Hook", arm);
		controller.craneHook.AddComponent<HookScript> ();

		Make ("Plane");
		ui.mainCamera = logic.mainCamera = Make ("MainCamera");
		ui.farCameraLeft = Make ("FarCameraLeft", null, false);
		ui.farCameraRight = Make ("FarCameraRight", null, false);
		ui.hookCamera = Make ("HookCamera", null, false);
		ui.pauseContainer = Make ("PauseContainer", null, false);
		ui.tutorialImage = Make ("TutorialImage", null, false);
		ui.timeRemaining = MakeText ("TimeRemaining", null);

		logic.levelsContainer = Make ("Levels");
		string[] checkpoints = { "Checkpoint", "Pickup", "Drop", "Final" };
		for (int n = 1; n <= 15; n++) {
			GameObject level = Make ("Level_" + n, logic.levelsContainer, false);
			// Level 3's spawn point sits at (30, 0, -20).
			Make ("SpawnPoint", level).transform.localPosition = new Vector3 (10 * n, 0, -20);
			foreach (string load in new[] { "Container", "Crate" }) {
				GameObject box = Make (load, level);
				// Each load is tagged with its own name, and the crate sits 5 units to the right
				// of the container: in level 2 at (25, 0, 10) against (20, 0, 10).
				box.tag = load;
				box.transform.localPosition = new Vector3 (10 * n + (load == "Crate" ? 5 : 0), 0, 10);
				box.AddComponent<Rigidbody> ();
				Make ("HoverArrow", box);
			}
			GameObject list = Make ("Checkpoints", level);
			for (int k = 0; k < 4; k++) {
				// Only the plain checkpoint, k = 0, starts active, and each one gets exactly one
				// of the four flags; for level 1 they sit at (0, 0, 0), (10, 0, 10), (20, 0, 20)
				// and (30, 0, 30).
				CheckpointManager c = Make (checkpoints [k], list, k == 0).AddComponent<CheckpointManager> ();
				c.transform.localPosition = new Vector3 (10 * n + 10 * (k - 1), 0, 10 * k);
				c.isNormalCheckpoint = k == 0;
				c.isPickupCheckpoint = k == 1;
				c.isDropCheckpoint = k == 2;
				c.isFinalCheckpoint = k == 3;
			}
		}
	}

	// 3
	static void CompletedScene () {
		GameObject screen = Make ("LevelCompleted");
		screen.AddComponent<LevelCompleted> ().rewardText = MakeText ("RewardText", screen);
	}

	// 4
	static void FailedScene () {
		Make ("LevelFailed").AddComponent<LevelFailed> ();
	}
}
