/*
 * Plays the songs in a loop from one persistent, single-instance object. Update restarts playback
 * whenever the AudioSource is idle, changeMusic skips to the next track, and pause and resume
 * enable or disable the source.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	public AudioClip[] songs;
	public int currentSong;
	private static MusicManager instance = null;

	void Awake() {
		if (instance) {
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if (!GetComponent<AudioSource> ().isPlaying) {
			// The modulo wraps an out-of-range index; for example, currentSong 4 with 3 songs
			// plays index 1.
			currentSong = currentSong % songs.Length;
			GetComponent<AudioSource> ().clip = songs [currentSong];
			GetComponent<AudioSource> ().Play();
		}
	}

	void OnDestroy() {
		if (instance == this)
			instance = null;
	}

	public void pauseMusic(){
		gameObject.GetComponent<AudioSource> ().enabled = false;
	}

	public void resumeMusic(){
		gameObject.GetComponent<AudioSource> ().enabled = true;
	}

	public void changeMusic() {
		GetComponent<AudioSource> ().Stop ();
		if (currentSong < songs.Length - 1) {
			currentSong++;
		} else {
			// After the last track it wraps to the first: with 3 songs, index 2 goes to 0.
			currentSong = 0;
		}
		GetComponent<AudioSource> ().clip = songs [currentSong];
		GetComponent<AudioSource> ().Play();
	}
}
