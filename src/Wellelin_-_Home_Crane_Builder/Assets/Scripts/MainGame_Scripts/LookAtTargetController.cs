using UnityEngine;

public class LookAtTargetController : MonoBehaviour {
	public Transform Target;

	// Update is called once per frame
	void Update () {
		transform.LookAt (Target);
	}
}
