/*
 * Runs the in-level UI. On start it pauses the music, shows the tutorial, loads the selected
 * level's time limit from PlayerPrefs into a countdown, turns off steering and schedules an
 * interstitial ad 4.5 seconds later. Dismissing the tutorial starts the countdown and turns
 * steering back on. Update then counts down, redraws the mm:ss text and starts GameLogic.LoseGame
 * once the time goes negative. The other handlers pause, resume, load scenes and cycle through
 * four cameras.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainGameUIManager : MonoBehaviour {
	public GameObject pauseContainer;
	public Text timeRemaining;
	private float timer;
	public GameObject mainCamera;
	public GameObject hookCamera;
	public GameObject farCameraLeft;
	public GameObject farCameraRight;
	public GameObject tutorialImage;
	private bool gameStarted;
	private GameObject crane;
	int cameraView = 1;

	// Use this for initialization
	void Start () {
		// Pause Music
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().pauseMusic ();

		// Display Tutorial
		tutorialImage.gameObject.SetActive (true);

		// Set Timer
		string minutes = Mathf.Abs (Mathf.Floor (PlayerPrefs.GetFloat ("level" + PlayerPrefs.GetInt("levelSelected") + "Time") / 60)).ToString ("00");
		// The key is built from the selected level, so level 3 reads "level3Time". A stored 125
		// shows as 02:05 because floor(125/60) is 2 and 125 % 60 is 5.
		string seconds = Mathf.Abs (Mathf.Floor (PlayerPrefs.GetFloat ("level" + PlayerPrefs.GetInt("levelSelected") + "Time") % 60)).ToString ("00");
		timeRemaining.text = minutes + ":" + seconds;
		timer = PlayerPrefs.GetFloat ("level" + PlayerPrefs.GetInt("levelSelected") + "Time");

		// Disable Crane Control
		crane = this.gameObject.GetComponent<CraneController> ().crane.gameObject;
		// Steering stays off until TutorialButtonClicked turns it back on.
		crane.GetComponent <RCCCarControllerV2> ().steeringWheelControl = false;

		// Show Ad
		StartCoroutine (showAd ());
	}
	
	// Update is called once per frame
	void Update () {
		if (gameStarted == true) {
			// Time.deltaTime is 0 while Time.timeScale is 0, so the countdown stops while the game
			// is paused.
			timer -= Time.deltaTime;

			string minutes = Mathf.Abs (Mathf.Floor (timer / 60)).ToString ("00");
			string seconds = Mathf.Abs (Mathf.Floor (timer % 60)).ToString ("00");
			timeRemaining.text = minutes + ":" + seconds;

			if (timer < 0) {
				// Level Failed
				StartCoroutine(this.gameObject.GetComponent <GameLogic>().LoseGame());
			}
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			PauseClicked ();
		}
	}

	/// <summary>
	/// Setting the time scale to 0 stops time-based motion and the countdown until ResumeClicked
	/// sets it back to 1.
	/// </summary>
	public void PauseClicked() {
		pauseContainer.gameObject.SetActive (true);
		Time.timeScale = 0;
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void ResumeClicked() {
		pauseContainer.gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	public void ReplayClicked() {
		Application.LoadLevel (1);
	}

	public void MainMenuClicked() {
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		Application.LoadLevel (0);
	}

	public void CameraButtonClicked() {
		
		// The views cycle from main to far left, far right, hook and back to main. Each step turns
		// off only the camera shown just before, so the cycle relies on the main camera alone
		// being active when cameraView starts at 1.
		if (cameraView == 1) {
			cameraView = 2;
			mainCamera.gameObject.SetActive (false);
			farCameraLeft.gameObject.SetActive (true);
		} else if (cameraView == 2) {	
			cameraView = 3;
			farCameraLeft.gameObject.SetActive (false);
			farCameraRight.gameObject.SetActive (true);
		} else if (cameraView == 3) {
			cameraView = 4;
			farCameraRight.gameObject.SetActive (false);
			hookCamera.gameObject.SetActive (true);
		} else if (cameraView == 4) {
			cameraView = 1;
			hookCamera.gameObject.SetActive (false);
			mainCamera.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// gameStarted lets Update run the countdown.
	/// </summary>
	public void TutorialButtonClicked() {
		gameStarted = true;
		tutorialImage.gameObject.SetActive (false);
		crane.GetComponent <RCCCarControllerV2> ().steeringWheelControl = true;
	}

	/// <summary>
	/// Freezes time, stops the countdown and shows the tutorial again with steering off.
	/// </summary>
	public void HowToPlayClicked(){
		Time.timeScale = 0;
		gameStarted = false;
		tutorialImage.gameObject.SetActive (true);
		crane.GetComponent <RCCCarControllerV2> ().steeringWheelControl = false;
	}

	/// <summary>
	/// The 4.5-second wait is scaled time, so it is held back while timeScale is 0.
	/// </summary>
	IEnumerator showAd(){
		yield return new WaitForSeconds (4.5f);

		// Show Ad
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}
}
