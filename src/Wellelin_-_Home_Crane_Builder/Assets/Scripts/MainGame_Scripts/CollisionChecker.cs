using UnityEngine;

public class CollisionChecker : MonoBehaviour {
	// Use this for initialization
	void Start (){
	}

	// Update is called once per frame
	void Update (){
	}

	public void OnCollisionEnter(Collision col) {
		if (col.gameObject.name == "Plane") {
			this.GetComponent <RCCCarControllerV2> ().KillOrStartEngine (0);
			StartCoroutine (GameObject.Find ("ScriptManager").GetComponent <GameLogic> ().LoseGame ());
		}
	}
}
