/*
 * Makes a trigger volume one step of a level's checkpoint sequence, with the public flags choosing
 * its role. Normal checkpoints react to the crane body, drop and final ones to a container or
 * crate entering, and pickup ones to it leaving.
 */
using UnityEngine;
using System.Collections;

public class CheckpointManager : MonoBehaviour {
	public bool isNormalCheckpoint;
	public bool isDropCheckpoint;
	public bool isPickupCheckpoint;
	public bool isFinalCheckpoint;
	private GameObject ScriptManager;

	// Use this for initialization
	void Start () {
		ScriptManager = GameObject.Find ("ScriptManager");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider other) {
		Debug.Log ("Trigger");
		if (other.gameObject.name == "Body") {
			if (isNormalCheckpoint == true) {
				// GetNextCheckpoint enables the second child under Checkpoints; Destroy takes
				// effect after the frame, so if this is the first child, the next one becomes
				// first and the arrow follows it.
				ScriptManager.GetComponent <GameLogic> ().GetNextCheckpoint ();
				Destroy (this.gameObject);
			}
		} else if (other.gameObject.tag == "Container" || other.gameObject.tag == "Crate") {
			if (isDropCheckpoint == true) {
				ScriptManager.GetComponent <GameLogic> ().GetNextCheckpoint ();
				ScriptManager.GetComponent <CraneController> ().ReleaseObject ();
				// Clearing the tag stops the hook and other checkpoints from reacting to this load
				// again.
				other.gameObject.tag = "Untagged";
				Destroy (this.gameObject);
			} else if(isFinalCheckpoint == true) {
				ScriptManager.GetComponent <CraneController> ().ReleaseObject ();
				other.gameObject.tag = "Untagged";
				// This checkpoint is not destroyed, because the win coroutine, which loads scene 3
				// after 2 seconds, runs on this component.
				StartCoroutine(WinGame());
			}
		}
	}

	public void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "Container" || other.gameObject.tag == "Crate") {
			if (isPickupCheckpoint == true) {
				ScriptManager.GetComponent <GameLogic> ().GetNextCheckpoint ();
				Destroy(this.gameObject);
			}
		}
	}

	IEnumerator WinGame(){
		yield return new WaitForSeconds (2f);
		Application.LoadLevel (3);
	}
}
