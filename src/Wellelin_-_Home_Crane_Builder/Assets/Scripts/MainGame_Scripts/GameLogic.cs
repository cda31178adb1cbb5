using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameLogic : MonoBehaviour {
	public GameObject crane;
	public GameObject levelsContainer;
	private GameObject currentLevelGameObject;
	private int currentLevel;
	public GameObject mainCamera;
	private GameObject arrow;
	public float[] carYAngle;

	// Use this for initialization
	void Start () {
		// Get the selected level
		currentLevel = PlayerPrefs.GetInt ("levelSelected");

		// Load the selected level
		foreach (Transform child in levelsContainer.transform) {
			if (child.name == "Level_" + currentLevel) {
				child.gameObject.SetActive (true);
				currentLevelGameObject = child.gameObject;
			}
		} 

		// Set Crane at Crane Spawn Point
		foreach (Transform child in currentLevelGameObject.transform) {
			// Get the Spawnpoint Transform
			if (child.name == "SpawnPoint") {
				// Set players crane to spawnpoint position
				crane.transform.localPosition = new Vector3 (child.position.x, child.position.y, child.position.z);
				crane.transform.localEulerAngles = new Vector3 (crane.transform.localEulerAngles.x, carYAngle[currentLevel-1], crane.transform.localEulerAngles.z);

				// Set camera to SpawnPoint
				mainCamera.transform.position = new Vector3 (child.position.x, child.position.y, child.position.z);
			}
		}

		// Set the target for Arrow Indicator
		foreach (Transform child in crane.transform) {
			if (child.name == "Arrow") {
				child.gameObject.SetActive (true);
				arrow = child.gameObject;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		foreach (Transform child in currentLevelGameObject.transform) {
			if (child.name == "Checkpoints") {
				arrow.GetComponent <LookAtTargetController> ().Target = child.GetChild(0).transform;
			}
		} 
	}

	public void GetNextCheckpoint(){
		foreach (Transform child in currentLevelGameObject.transform) {
			if (child.name == "Checkpoints") {
				child.GetChild(1).gameObject.SetActive(true);
			}
		} 
	}

	public IEnumerator LoseGame () {
		yield return new WaitForSeconds (2f);
		Application.LoadLevel (4);
	}
}
