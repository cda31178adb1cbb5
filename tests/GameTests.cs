/*
 * Plays the game through the host as a player would, then checks the outcome by the loaded scene
 * index, objects found by name, UI texts, saved prefs and console output. The scene indices used
 * are 0 for the main menu, 1 for the loading screen, 2 for the game, 3 for level completed and 4
 * for level failed. Each test gets a fresh instance, so the constructor's reset of the prefs file,
 * the log capture and the boot runs before every test. The helpers below only send commands and
 * read state, and the tests call them in the order a player would act.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game played through the host as a player would. The engine is static,
// so the tests stay in this one class, which xunit runs one test at a time, each from empty prefs and a fresh launch.
public class GameTests {
	/// <summary>
	/// AudioSource.Play prints the object's name, "plays" and the clip's name, so this is the line
	/// the SoundManager object prints when it plays the clip named Click.
	/// </summary>
	const string Click = "SoundManager plays Click";
	/// <summary>
	/// Debug.Log writes through Console.WriteLine, so once the console is redirected here, every
	/// line the game logs collects in this buffer.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public GameTests () {
		// Boot calls PlayerPrefs.Load, which reads this file if it exists, so it must be deleted
		// first or an earlier test's saved progress would carry over.
		File.Delete ("PlayerPrefs.txt");
		// Redirected before Boot so that the lines logged during the launch are captured too.
		Console.SetOut (log);
		Host.Boot ();
	}

	/// <summary>
	/// Runs the commands one after another in the order given, each as a separate Host.Command
	/// call.
	/// </summary>
	static void Do (params string[] commands) {
		foreach (string command in commands) {
			Host.Command (command);
		}
	}

	static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	static string TextOf (string name) {
		return Find (name).GetComponent<Text> ().text;
	}

	/// <summary>
	/// Section numbers run from 1 to 3, and the tests compare their local x to check how far the
	/// arm has extended.
	/// </summary>
	static float ArmX (int section) {
		return Find ("ArmSection" + section).transform.localPosition.x;
	}

	// Each line was printed since the last call.
	void Logged (params string[] lines) {
		// Reads the buffer, then empties it, so each call sees only what was printed since the
		// previous call. A call with no lines just discards earlier output.
		string printed = log.ToString ();
		log.GetStringBuilder ().Clear ();
		foreach (string line in lines) {
			// Each check is a substring test on the whole printed text, so the order of the lines
			// is not checked.
			Assert.Contains (line, printed);
		}
	}

	// The screen that the game loads once the current scene is done loading.
	static void Load (int scene) {
		Do ("wait 0.1");
		// LoadLevel only records a pending index, which Application.Frame applies at the end of a
		// frame. The wait that follows is what lets it take effect, and the wait before it lets
		// the current scene settle first.
		Application.LoadLevel (scene);
		Do ("wait 0.1");
	}

	// The end screens' Replay goes through the loading scene, their Main Menu to the menu.
	static void ReplayAndMainMenuFrom (int scene) {
		Load (scene);
		Do ("replayClicked");
		Assert.Equal (1, Application.loadedLevel);
		// The scene is loaded again because Replay has already moved the game to the loading
		// screen.
		Load (scene);
		Do ("mainMenuClicked");
		Assert.Equal (0, Application.loadedLevel);
	}

	static void StartLevel1 () {
		// Level select opens on level 1, which is the only level unlocked by default, and the wait
		// lets the loading screen pass on to the game scene.
		Do ("PlayPressed", "SelectLevelNextButtonPressed", "wait 0.1");
	}

	[Fact]
	public void FirstLaunchStoresTheDefaultsOnceAndProgressStays () {
		Assert.Equal (0, Application.loadedLevel);
		Assert.NotNull (Find ("MainMenu"));
		Assert.True (File.Exists ("PlayerPrefs.txt"));
		Assert.Equal (0, PlayerPrefs.GetInt ("level1Locked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level15Locked"));
		Assert.Equal (470f, PlayerPrefs.GetFloat ("level5Time"));
		PlayerPrefs.SetInt ("level2Locked", 0);
		PlayerPrefs.Save ();
		// Booting again rereads the saved file. Level 2 stays unlocked and level 3 stays locked,
		// which shows the defaults are not written again over saved values.
		Host.Boot ();
		Assert.Equal (0, PlayerPrefs.GetInt ("level2Locked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level3Locked"));
	}

	[Fact]
	public void MainMenuButtonsClickAndAskTheAdsManager () {
		Do ("MoreGamesPressed");
		Logged (Click, "AdsInappManager: showMoreApps");
		Do ("RateUsPressed");
		Logged (Click, "AdsInappManager: showRateUs");
		Do ("PrivacyClick");
		Logged (Click, "AdsInappManager: ShowPrivacyPolicy");
		Do ("PlayPressed");
		Logged (Click, "CrossPromotion: hideCPIcon", "AdsInappManager: showInterstitialAd");
		Assert.Null (Find ("MainMenu"));
		Assert.NotNull (Find ("SelectLevel"));
	}

	[Fact]
	public void EscapeOnTheMainMenuAsksBeforeQuitting () {
		bool quit = false;
		Action quitting = () => quit = true;
		// Application is static, so the handler is removed again below, before the assert, to keep
		// it from reaching later tests.
		Application.quitting += quitting;
		Do ("key Escape", "QuitNoPressed");
		Assert.Null (Find ("QuitPopUp"));
		Do ("key Escape");
		Assert.NotNull (Find ("QuitPopUp"));
		Do ("QuitYesPressed");
		Application.quitting -= quitting;
		Assert.True (quit);
		// Escape on the level select screen must not open the quit popup. Input.keyDown is cleared
		// after every frame, so each key press counts only once.
		Do ("QuitNoPressed", "PlayPressed", "key Escape");
		Assert.Null (Find ("QuitPopUp"));
	}

	[Fact]
	public void LevelSelectStepsThroughTheFifteenLevels () {
		Do ("PlayPressed");
		// The previous arrow is hidden on level 1 and the next arrow on level 15.
		Assert.Null (Find ("LevelPreviousArrow"));
		Do ("SelectLevelNextArrowPressed");
		Assert.Equal ("Level2", Find ("LevelImage").GetComponent<Image> ().sprite.name);
		Assert.Equal ("LEVEL: 2", TextOf ("LevelNumber"));
		Assert.Equal ("TIME: 290 seconds", TextOf ("LevelTime"));
		Assert.Equal ("LOCKED", TextOf ("LockStatus"));
		for (int level = 3; level <= 15; level++) {
			Do ("SelectLevelNextArrowPressed");
		}
		Assert.Equal ("LEVEL: 15", TextOf ("LevelNumber"));
		Assert.Null (Find ("LevelNextArrow"));
		Do ("SelectLevelPreviousArrowPressed");
		Assert.Equal ("LEVEL: 14", TextOf ("LevelNumber"));
		Assert.NotNull (Find ("LevelNextArrow"));
		Assert.NotNull (Find ("LevelPreviousArrow"));
		Do ("SelectLevelBackPressed");
		Assert.NotNull (Find ("MainMenu"));
		Assert.Null (Find ("SelectLevel"));
	}

	[Fact]
	public void NextRefusesALockedLevelAndLoadsAnOpenOne () {
		// Level 2 is locked by default, so Next shows the Sorry popup and the game stays on scene
		// 0.
		Do ("PlayPressed", "SelectLevelNextArrowPressed", "SelectLevelNextButtonPressed");
		Assert.Equal ("Sorry", TextOf ("PopUpHeading"));
		Assert.Equal (0, Application.loadedLevel);
		Do ("PopUpOkPressed");
		Assert.Null (Find ("PopUp"));
		Do ("SelectLevelPreviousArrowPressed", "SelectLevelNextButtonPressed");
		Assert.Equal (1, PlayerPrefs.GetInt ("levelSelected"));
		Assert.Equal (1, Application.loadedLevel);
		// The loading screen moves on to the game scene by itself after a short wait.
		Do ("wait 0.1");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void GameStartsOnTheSelectedLevel () {
		StartLevel1 ();
		Assert.NotNull (Find ("Level_1"));
		Assert.Null (Find ("Level_2"));
		Vector3 spawn = Find ("SpawnPoint").transform.position;
		Transform crane = Find ("Crane").transform;
		Assert.Equal (spawn, crane.position);
		// The crane starts at the spawn point, turned 20 degrees about y, and the arrow points at
		// the first checkpoint.
		Assert.Equal (20f, crane.localEulerAngles.y);
		Assert.Equal (spawn, Find ("MainCamera").transform.position);
		Transform arrow = Find ("Arrow").transform;
		Assert.Same (Find ("Checkpoint").transform, arrow.GetComponent<LookAtTargetController> ().Target);
		Assert.Equal (333.43, arrow.localEulerAngles.y, 2);
		Assert.False (Find ("MusicManager").GetComponent<AudioSource> ().isPlaying);
		Assert.NotNull (Find ("TutorialImage"));
		Assert.False (crane.GetComponent<RCCCarControllerV2> ().steeringWheelControl);
		Logged ();
		Do ("wait 4");
		// The interstitial must not appear within the first 4 seconds, but must appear by 4.5
		// seconds.
		Assert.DoesNotContain ("showInterstitialAd", log.ToString ());
		Do ("wait 0.5");
		Logged ("AdsInappManager: showInterstitialAd");
		// The timer starts at 03:20, and steering stays off until the tutorial is closed.
		Assert.Equal ("03:20", TextOf ("TimeRemaining"));
		Do ("TutorialButtonClicked");
		Assert.True (crane.GetComponent<RCCCarControllerV2> ().steeringWheelControl);
	}

	[Fact]
	public void TimerRunsOnceTheTutorialIsClosedAndFailsTheLevelAtZero () {
		StartLevel1 ();
		Do ("TutorialButtonClicked", "wait 1");
		// The timer counts only after the tutorial is closed. Running it out loads the game
		// scene's failure path, which reaches scene 4 about 3 seconds later.
		Assert.Equal ("03:18", TextOf ("TimeRemaining"));
		Do ("wait 198");
		Assert.Equal (2, Application.loadedLevel);
		Do ("wait 3");
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void ArmRotatesAndExtendsWithinItsLimitsInOrder () {
		StartLevel1 ();
		AudioSource engine = Find ("Crane").GetComponent<AudioSource> ();
		Do ("TutorialButtonClicked", "OnPointerDownMoveForward", "wait 0.5");
		Assert.True (engine.isPlaying);
		// While section 1 is moving, section 2 stays at 3.6, so the sections extend one at a time
		// from section 1 outward. Retracting starts from section 3.
		Assert.InRange (ArmX (1), 6.8f, 11.7f);
		Assert.Equal (3.6f, ArmX (2));
		Do ("wait 5", "OnPointerUpMoveForward");
		// The engine sound plays only while a move button is held down.
		Assert.False (engine.isPlaying);
		Assert.InRange (ArmX (1), 11.7f, 11.85f);
		Assert.InRange (ArmX (2), 7.6f, 7.75f);
		Assert.InRange (ArmX (3), 7.3f, 7.45f);
		Do ("OnPointerDownMoveBack", "wait 0.5");
		Assert.InRange (ArmX (3), 0.3f, 7.2f);
		Assert.InRange (ArmX (2), 7.6f, 7.75f);
		Do ("wait 5", "OnPointerUpMoveBack");
		Assert.InRange (ArmX (1), 6.55f, 6.7f);
		Assert.InRange (ArmX (2), 3.45f, 3.6f);
		Assert.InRange (ArmX (3), 0.15f, 0.3f);
		Do ("OnPointerDownRotateUp", "wait 10", "OnPointerUpRotateUp");
		// Rotating up stops at about 30 degrees, and rotating down stops at about 0.
		Assert.InRange (Find ("CraneArm").transform.localEulerAngles.z, 30f, 30.15f);
		Do ("OnPointerDownRotateDown", "wait 10", "OnPointerUpRotateDown");
		Assert.InRange (Find ("CraneArm").transform.localEulerAngles.z, 0f, 0.5f);
	}

	[Fact]
	public void MissionTakesTheLoadsThroughTheCheckpoints () {
		StartLevel1 ();
		GameObject container = Find ("Container");
		Do ("TutorialButtonClicked", "enter Container Checkpoint");
		// Only the crane's Body counts at a checkpoint; the container passing through it does not.
		Assert.NotNull (Find ("Checkpoint"));
		Do ("enter Body Checkpoint");
		Assert.Null (Find ("Checkpoint"));
		Assert.Same (Find ("Pickup").transform, Find ("Arrow").GetComponent<LookAtTargetController> ().Target);
		Do ("enter Container Hook");
		// Hooking the container parents it to Hook, removes its Rigidbody and hides its first
		// child. Dropping it frees it again with a new Rigidbody of mass 10.
		Assert.Same (Find ("Hook").transform, container.transform.parent);
		Assert.Null (container.GetComponent<Rigidbody> ());
		Assert.False (container.transform.GetChild (0).gameObject.activeInHierarchy);
		Do ("exit Container Pickup");
		Assert.Null (Find ("Pickup"));
		Do ("enter Container Drop");
		Assert.Null (container.transform.parent);
		Assert.Equal (10f, container.GetComponent<Rigidbody> ().mass);
		// The crate reaching Final ends the level: the game stays on scene 2 for about 2 seconds
		// before moving to scene 3.
		Do ("enter Crate Hook", "enter Crate Final", "wait 1.9");
		Assert.Equal (2, Application.loadedLevel);
		Do ("wait 0.2");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal ("LEVEL 2", TextOf ("RewardText"));
	}

	[Fact]
	public void CraneTouchingTheGroundFailsTheLevel () {
		StartLevel1 ();
		// The crane's Body touching Crane does not fail the level, but Plane does: it stops the
		// engine and goes to scene 4 about 2 seconds later.
		Do ("hit Body Crane", "wait 2.1");
		Assert.Equal (2, Application.loadedLevel);
		Do ("hit Plane Crane");
		Assert.False (Find ("Crane").GetComponent<RCCCarControllerV2> ().engineRunning);
		Do ("wait 2.1");
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void InGameMenuPausesSwitchesCamerasAndLeaves () {
		StartLevel1 ();
		Do ("TutorialButtonClicked", "key Escape");
		Assert.NotNull (Find ("PauseContainer"));
		// Pausing sets timeScale to 0, which makes Application.Frame's deltaTime 0 and so stops
		// timed steps and coroutine waits.
		Assert.Equal (0, Time.timeScale);
		Logged ("AdsInappManager: showInterstitialAd");
		Do ("ResumeClicked");
		Assert.Null (Find ("PauseContainer"));
		Assert.Equal (1, Time.timeScale);
		foreach (string camera in new[] { "FarCameraLeft", "FarCameraRight", "HookCamera", "MainCamera" }) {
			Do ("CameraButtonClicked");
			// The camera button cycles through four views, and only one object whose name contains
			// Camera exists at any time.
			Assert.Single (UnityEngine.Object.FindObjectsOfType<Transform> (), t => t.name.Contains ("Camera"));
			Assert.NotNull (Find (camera));
		}
		Do ("HowToPlayClicked");
		Assert.NotNull (Find ("TutorialImage"));
		Assert.False (Find ("Crane").GetComponent<RCCCarControllerV2> ().steeringWheelControl);
		Do ("ReplayClicked", "wait 0.1");
		Assert.Equal (2, Application.loadedLevel);
		Assert.NotNull (Find ("Level_1"));
		Do ("MainMenuClicked");
		Assert.Equal (0, Application.loadedLevel);
		// The music is off during the game (checked in GameStartsOnTheSelectedLevel) and plays
		// again once the menu loads.
		Assert.True (Find ("MusicManager").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void LevelCompletedUnlocksTheNextLevelUpToFifteen () {
		StartLevel1 ();
		Logged ();
		Load (3);
		Do ("moreAppsClicked");
		Assert.Equal ("LEVEL 2", TextOf ("RewardText"));
		Assert.Equal (0, PlayerPrefs.GetInt ("level2Locked"));
		// The unlock is saved to the file at once, without waiting for the game to quit.
		Assert.Contains ("level2Locked 0", File.ReadAllText ("PlayerPrefs.txt"));
		Logged ("MusicManager plays Song1", "CrossPromotion: showCPInterstatial", "AdsInappManager: showInterstitialAd", "AdsInappManager: showMoreApps");
		Do ("nextMissionClicked");
		Assert.Equal (2, PlayerPrefs.GetInt ("levelSelected"));
		Assert.Equal (1, Application.loadedLevel);
		PlayerPrefs.SetInt ("levelSelected", 15);
		Load (3);
		// From level 15, Next Mission leaves levelSelected at 15 rather than going past it.
		Do ("nextMissionClicked");
		Assert.Equal (15, PlayerPrefs.GetInt ("levelSelected"));
		ReplayAndMainMenuFrom (3);
	}

	[Fact]
	public void LevelFailedOffersMoreAppsReplayAndTheMenu () {
		StartLevel1 ();
		Logged ();
		Load (4);
		Do ("moreAppsClicked");
		Logged ("MusicManager plays Song1", "CrossPromotion: showCPInterstatial", "AdsInappManager: showInterstitialAd", "AdsInappManager: showMoreApps");
		ReplayAndMainMenuFrom (4);
	}

	[Fact]
	public void MusicPlaysPausesAndChangesSongsInTurn () {
		AudioSource music = Find ("MusicManager").GetComponent<AudioSource> ();
		Assert.Equal ("Song1", music.clip.name);
		// Each change swaps between Song1 and Song2, and pausing and resuming keep the current
		// song.
		Do ("changeMusic");
		Assert.Equal ("Song2", music.clip.name);
		Do ("pauseMusic");
		Assert.False (music.isPlaying);
		Do ("resumeMusic");
		Assert.True (music.isPlaying);
		Assert.Equal ("Song2", music.clip.name);
		Do ("changeMusic");
		Assert.Equal ("Song1", music.clip.name);
	}

	[Fact]
	public void MenuLoadedAgainKeepsOneOfEachManagerAndTheSong () {
		Do ("changeMusic");
		StartLevel1 ();
		Do ("MainMenuClicked", "wait 0.1");
		// Objects marked as kept survive scene loads, so the menu loading again must not add a
		// second copy of any manager, and the chosen song must stay.
		Assert.Single (UnityEngine.Object.FindObjectsOfType<MusicManager> ());
		Assert.Single (UnityEngine.Object.FindObjectsOfType<SoundManager> ());
		Assert.Single (UnityEngine.Object.FindObjectsOfType<GlobalGameObject> ());
		Assert.Equal ("Song2", Find ("MusicManager").GetComponent<AudioSource> ().clip.name);
	}
}
