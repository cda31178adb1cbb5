/*
 * Attaches a container or crate to the hook when it enters the trigger: its Rigidbody is removed,
 * any HoverArrow child is hidden, and it is parented to the hook at a fixed rotation.
 */
using UnityEngine;

public class HookScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Container" || other.gameObject.tag == "Crate") {
			Destroy (other.gameObject.GetComponent <Rigidbody>());

			foreach (Transform child in other.gameObject.transform) {
				if (child.name == "HoverArrow") {
					child.gameObject.SetActive (false);
				}
			}

			other.gameObject.transform.parent = this.transform;
			other.gameObject.transform.localEulerAngles =  new Vector3 (270, 90, 0);
		}
	}
}
