/*
 * Keeps one persistent object across scene loads and, on the first run, writes default save data
 * to PlayerPrefs. Awake enforces a single instance through a static field. Start seeds lock flags
 * and float time values for levels 1 to 15 only when the marker key is absent, so later launches
 * keep the player's progress.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour {
	public AudioClip clickSound;
	private static GlobalGameObject instance = null; 

	/// <summary>
	/// Whichever copy wakes first becomes the instance and survives scene changes; a copy that
	/// arrives with a later scene load is destroyed at once, so the object is never duplicated.
	/// </summary>
	void Awake() {
		if (instance) {
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}

	void Start () {
		// Only the marker key's presence decides whether defaults are written; its stored value is
		// never read.
		if (PlayerPrefs.HasKey ("settingsDone13")) {
		} else {
			PlayerPrefs.SetInt ("settingsDone13", 2000);
			// Level 1 starts at 0 and every other level at 1; LevelCompleted sets the next level's
			// key to 0 when one is cleared.
			PlayerPrefs.SetInt ("level1Locked", 0);
			PlayerPrefs.SetInt ("level2Locked", 1);
			PlayerPrefs.SetInt ("level3Locked", 1);
			PlayerPrefs.SetInt ("level4Locked", 1);
			PlayerPrefs.SetInt ("level5Locked", 1);
			PlayerPrefs.SetInt ("level6Locked", 1);
			PlayerPrefs.SetInt ("level7Locked", 1);
			PlayerPrefs.SetInt ("level8Locked", 1);
			PlayerPrefs.SetInt ("level9Locked", 1);
			PlayerPrefs.SetInt ("level10Locked", 1);
			PlayerPrefs.SetInt ("level11Locked", 1);
			PlayerPrefs.SetInt ("level12Locked", 1);
			PlayerPrefs.SetInt ("level13Locked", 1);
			PlayerPrefs.SetInt ("level14Locked", 1);
			PlayerPrefs.SetInt ("level15Locked", 1);

			PlayerPrefs.SetFloat ("level1Time", 200f);
			PlayerPrefs.SetFloat ("level2Time", 290f);
			PlayerPrefs.SetFloat ("level3Time", 370f);
			PlayerPrefs.SetFloat ("level4Time", 420f);
			PlayerPrefs.SetFloat ("level5Time", 470f);
			PlayerPrefs.SetFloat ("level6Time", 550f);
			PlayerPrefs.SetFloat ("level7Time", 600f);
			PlayerPrefs.SetFloat ("level8Time", 670f);
			PlayerPrefs.SetFloat ("level9Time", 750f);
			PlayerPrefs.SetFloat ("level10Time", 900f);
			PlayerPrefs.SetFloat ("level11Time", 950f);
			PlayerPrefs.SetFloat ("level12Time", 1000f);
			PlayerPrefs.SetFloat ("level13Time", 620f);
			PlayerPrefs.SetFloat ("level14Time", 550f);
			PlayerPrefs.SetFloat ("level15Time", 900f);
			PlayerPrefs.Save ();
		}
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Only the live instance clears the static field, so destroying a rejected duplicate does not
	/// empty the slot.
	/// </summary>
	void OnDestroy() {
		if (instance == this)
			instance = null;
	}
}
