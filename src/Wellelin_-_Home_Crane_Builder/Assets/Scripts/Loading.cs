/*
 * Each frame checks whether scene 2 is fully streamed and, once it is, resets time scale to 1 and
 * loads it.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	void Update () {
		if (Application.GetStreamProgressForLevel (2) == 1) {
			Time.timeScale = 1;
			Application.LoadLevel (2);
		}
	}
}
