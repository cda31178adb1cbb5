// Stand-in for the vehicle controller of the Realistic Car Controller asset, which no registry serves:
// only the two members that the game calls. Driving itself is Unity's physics and is not rebuilt.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public bool steeringWheelControl = true;
	public bool engineRunning = true;

	public void KillOrStartEngine (int state) {
		engineRunning = state != 0;
		Debug.Log (name + (engineRunning ? ": engine started" : ": engine stopped"));
	}
}
