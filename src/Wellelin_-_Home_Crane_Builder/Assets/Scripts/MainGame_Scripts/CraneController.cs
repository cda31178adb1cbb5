/*
 * Moves a crane from held UI buttons. Each pointer-down handler sets a motion flag and turns on
 * the crane's AudioSource, and the matching pointer-up handler clears the flag and turns the audio
 * off. While a flag is set, Update applies one fixed step per frame: it tilts the arm or extends
 * and retracts three arm sections within hard-coded limits. ReleaseObject detaches whatever hangs
 * from the hook and lets it fall under physics.
 */
using UnityEngine;

public class CraneController : MonoBehaviour {
	public GameObject crane;
	public GameObject craneArm;
	private bool RotateUp;
	private bool RotateDown;
	public GameObject[] arms;
	private bool MoveForward;
	private bool MoveBack;
	public GameObject craneHook;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update() {
		// Each step is 0.15 degrees per frame, so tilt speed follows the frame rate. The early
		// return at the limit also skips every later check in Update for that frame, including arm
		// movement.
		if (RotateUp == true) {
			if (craneArm.transform.localEulerAngles.z < 30) {
				craneArm.transform.Rotate (0, 0, 0.15f);
			} else {
				return;
			}
		}

		if (RotateDown == true) {
			// A step is taken only while the angle is above 0.5, so the lowest reachable angle
			// stays above 0.35. For example, from 0.6 one step gives 0.45, and then the check
			// fails.
			if (craneArm.transform.localEulerAngles.z > 0.5f) {
				craneArm.transform.Rotate (0, 0, -0.15f);
			} else {
				return;
			}
		}

		// Only one section moves per frame, in the order arms[0], arms[1], arms[2], and each moves
		// until its own x limit. The arms array needs at least three entries.
		if (MoveForward == true) {
			if (arms [0].transform.localPosition.x < 11.7f) {
				arms [0].transform.localPosition += new Vector3 (0.15f, 0, 0);
			} else if (arms [1].transform.localPosition.x < 7.6f) {
				arms [1].transform.localPosition += new Vector3 (0.15f, 0, 0);
			} else if (arms [2].transform.localPosition.x < 7.3f) {
				arms [2].transform.localPosition += new Vector3 (0.15f, 0, 0);
			}
		}

		// Retraction runs in reverse order, starting with arms[2], down to lower limits of 0.3,
		// 3.6 and 6.7, which sit above the positions extension starts from.
		if (MoveBack == true) {
			if(arms[2].transform.localPosition.x > 0.3f){
				arms [2].transform.localPosition += new Vector3 (-0.15f, 0, 0);
			}
			else if (arms [1].transform.localPosition.x > 3.6f) {
				arms [1].transform.localPosition += new Vector3 (-0.15f, 0, 0);
			}
			else if (arms [0].transform.localPosition.x > 6.7f) {
				arms [0].transform.localPosition += new Vector3 (-0.15f, 0, 0);
			}
		}
	}

	/// <summary>
	/// All four press/release pairs share the one AudioSource, so releasing any button silences it
	/// whatever the other flags are.
	/// </summary>
	public void OnPointerDownRotateUp() {
		crane.GetComponent <AudioSource> ().enabled = true;
		RotateUp = true;
	}

	public void OnPointerUpRotateUp() {
		crane.GetComponent <AudioSource> ().enabled = false;
		RotateUp = false;
	}

	public void OnPointerDownRotateDown() {
		crane.GetComponent <AudioSource> ().enabled = true;
		RotateDown = true;
	}

	public void OnPointerUpRotateDown() {
		crane.GetComponent <AudioSource> ().enabled = false;
		RotateDown = false;
	}

	public void OnPointerDownMoveForward() {
		crane.GetComponent <AudioSource> ().enabled = true;
		MoveForward = true;
	}

	public void OnPointerDownMoveBack () {
		crane.GetComponent <AudioSource> ().enabled = true;
		MoveBack = true;
	}

	public void OnPointerUpMoveForward() {
		crane.GetComponent <AudioSource> ().enabled = false;
		MoveForward = false;
	}

	public void OnPointerUpMoveBack() {
		crane.GetComponent <AudioSource> ().enabled = false;
		MoveBack = false;
	}

	/// <summary>
	/// The hook's first child is taken as the load. It gets a Rigidbody with mass 10 and loses its
	/// parent, so it stops following the hook and falls.
	/// </summary>
	public void ReleaseObject(){
		GameObject releaseObj = craneHook.transform.GetChild (0).gameObject;
		releaseObj.AddComponent <Rigidbody>();
		releaseObj.GetComponent<Rigidbody> ().mass = 10;
		releaseObj.transform.parent = null;
	}
}
