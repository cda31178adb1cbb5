/*
 * Runs the main menu and the level picker. A levelIndex from 0 to 14 picks the sprite, number,
 * time limit and lock state shown. The PlayerPrefs keys are "level{n}Time" and "level{n}Locked",
 * where n is levelIndex + 1. Update hides the previous arrow at 0 and the next arrow at 14. The
 * next button saves the 1-based level as "levelSelected" and loads scene 1, where the in-level
 * scripts read it back. The button handlers play a click sound and call scene objects found by
 * name for ads, cross promotion and popups.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUIManager : MonoBehaviour {
	public GameObject mainMenu;
	public GameObject selectLevel;
	public Image levelImage;
	public Sprite[] levelSprites;
	private int levelIndex;
	public GameObject levelNextArrow;
	public GameObject levelPreviousArrow;
	public Text levelNumber;
	public Text levelTime;
	public Text lockStatus;

	// Use this for initialization
	void Start () {
		mainMenu.gameObject.SetActive (true);
		// levelIndex is still 0 here, so this shows level 1's time.
		levelTime.text = "TIME: " + PlayerPrefs.GetFloat ("level" + (levelIndex + 1) + "Time") + " seconds";

		// Cross Promotion
		GameObject.Find ("CrossPromotion").GetComponent <CrossPromotion>().showCPIcon();
	}
	
	// Update is called once per frame
	void Update () {
		// Escape asks to quit only while the main menu panel is active, not from the level picker.
		if (Input.GetKeyDown(KeyCode.Escape) && mainMenu.activeInHierarchy) {
			GameObject.Find ("PopupManager").GetComponent <PopUpManager>().displayApplicationQuitPopup();
		}

		// Runs every frame and only clears the lock text for an unlocked level. The "LOCKED" text
		// is set only by the arrow handlers.
		if (PlayerPrefs.GetInt ("level" + (levelIndex + 1) + "Locked") == 0) {
			lockStatus.text = string.Empty;
		}

		if (levelIndex == 0) {
			levelPreviousArrow.gameObject.SetActive (false);
			levelNextArrow.gameObject.SetActive (true);
		}

		// Both arrows show for indexes 1 to 13. levelSprites needs at least 15 entries so that
		// index 14 exists.
		if (levelIndex > 0 && levelIndex < 14) {
			levelPreviousArrow.gameObject.SetActive (true);
			levelNextArrow.gameObject.SetActive (true);
		}

		if (levelIndex == 14) {
			levelPreviousArrow.gameObject.SetActive (true);
			levelNextArrow.gameObject.SetActive (false);
		}
	}

	public void PlayPressed() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		mainMenu.gameObject.SetActive (false);
		selectLevel.gameObject.SetActive (true);

		// Cross Promotion
		GameObject.Find("CrossPromotion").GetComponent <CrossPromotion>().hideCPIcon();

		// Show Interstitial Ad
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd ();
	}

	public void MoreGamesPressed() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps ();
	}

	public void AppOfTheDayPressed() {
	}

	public void RateUsPressed() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().showRateUs ();
	}

	public void SelectLevelNextArrowPressed() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		levelIndex++;
		// There is no bounds check here. Hiding the next arrow at index 14 is what keeps the index
		// inside levelSprites.
		levelImage.sprite = levelSprites [levelIndex];
		levelNumber.text = "LEVEL: " + (levelIndex + 1);
		levelTime.text = "TIME: " + PlayerPrefs.GetFloat ("level" + (levelIndex + 1) + "Time") + " seconds";

		// Only the value 1 means locked. A missing key reads as 0 in PlayerPrefs.GetInt and counts
		// as unlocked.
		if (PlayerPrefs.GetInt ("level" + (levelIndex + 1) + "Locked") == 1) {
			lockStatus.text = "LOCKED";
		} else {
			lockStatus.text = string.Empty;
		}
	}

	public void SelectLevelPreviousArrowPressed() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		// Hiding the previous arrow at index 0 is what keeps this from going below zero.
		levelIndex--;
		levelImage.sprite = levelSprites [levelIndex];
		levelNumber.text = "LEVEL: " + (levelIndex + 1);
		levelTime.text = "TIME: " + PlayerPrefs.GetFloat ("level" + (levelIndex + 1) + "Time") + " seconds";

		if (PlayerPrefs.GetInt ("level" + (levelIndex + 1) + "Locked") == 1) {
			lockStatus.text = "LOCKED";
		} else {
			lockStatus.text = string.Empty;
		}
	}

	public void SelectLevelBackPressed() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		selectLevel.gameObject.SetActive (false);
		mainMenu.gameObject.SetActive (true);

		// Cross Promotion
		GameObject.Find("CrossPromotion").GetComponent <CrossPromotion>().showCPIcon();
	}

	public void SelectLevelNextButtonPressed() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();

		// The level is saved 1-based: index 4 stores 5, and GameLogic then activates "Level_5" and
		// reads carYAngle[4].
		if (PlayerPrefs.GetInt ("level" + (levelIndex + 1) + "Locked") == 0) {
			PlayerPrefs.SetInt ("levelSelected", (levelIndex + 1));
			PlayerPrefs.Save ();
			Application.LoadLevel (1);
		} else if (PlayerPrefs.GetInt ("level" + (levelIndex + 1) + "Locked") == 1) {
			// The popup is shown first, and then its heading and message text are filled in.
			GameObject.Find ("PopupManager").GetComponent <PopUpManager>().DisplayPopUp ();
			GameObject.Find ("PopupManager").GetComponent <PopUpManager>().popUpHeadingText.text = "Sorry";
			GameObject.Find ("PopupManager").GetComponent <PopUpManager>().popUpMessageText.text = "Unlock this level by playing the previous levels first";
		}
	}

	public void PrivacyClick(){
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().ShowPrivacyPolicy ();
	}
}
