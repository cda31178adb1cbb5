/*
 * Drives the level-failed screen: on start it re-enables the music and shows ads, and its buttons
 * play a click sound before loading scene 0, reloading scene 1 with levelSelected unchanged, or
 * opening more apps.
 */
using UnityEngine;

public class LevelFailed : MonoBehaviour {
	void Start () {
		GameObject.Find ("MusicManager").GetComponent <MusicManager>().resumeMusic ();

		// Cross Promotion and Ads
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().showCPInterstatial ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	public void mainMenuClicked() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		Application.LoadLevel (0);
	}

	public void moreAppsClicked() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps ();
	}

	public void replayClicked() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		Application.LoadLevel (1);
	}
}
