/*
 * Drives the level-complete screen: on start it re-enables the music, unlocks the level after the
 * one just played, saves, and shows cross-promotion and interstitial ads. Each button plays the
 * click sound first.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleted : MonoBehaviour {
	public Text rewardText;
	private int levelCleared;

	void Start () {
		GameObject.Find ("MusicManager").GetComponent <MusicManager>().resumeMusic ();
		levelCleared = PlayerPrefs.GetInt ("levelSelected");
		// Example: levelSelected 3 shows "LEVEL 4", then levelCleared becomes 4 and level4Locked
		// is set to 0.
		rewardText.text = "LEVEL " + (levelCleared + 1);
		levelCleared++;
		PlayerPrefs.SetInt ("level" + levelCleared + "Locked", 0);
		PlayerPrefs.Save ();

		// Cross Promotion and Ads
		GameObject.Find ("CrossPromotion").GetComponent <CrossPromotion>().showCPInterstatial ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void mainMenuClicked() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		Application.LoadLevel (0);
	}

	public void replayClicked() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		Application.LoadLevel (1);
	}

	public void moreAppsClicked() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps ();
	}

	public void nextMissionClicked() {
		// After clearing level 15, levelCleared is 16, so it is clamped to 15, the last seeded
		// level.
		if (levelCleared > 15) {
			levelCleared = 15;
		}
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		PlayerPrefs.SetInt ("levelSelected", levelCleared);
		PlayerPrefs.Save ();
		Application.LoadLevel (1);
	}
}
