/*
 * Persistent single-instance click player: playSound loads soundToPlay into the AudioSource and
 * plays it, so a new click restarts the sound instead of layering it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip soundToPlay;
	private static SoundManager instance = null; 

	void Awake() {
		if (instance) {
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}

	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	void Update () {
	}

	void OnDestroy() {
		if (instance == this)
			instance = null;
	}

	public void playSound(){
		GetComponent<AudioSource> ().clip = soundToPlay;
		GetComponent<AudioSource> ().Play ();
	}
}
