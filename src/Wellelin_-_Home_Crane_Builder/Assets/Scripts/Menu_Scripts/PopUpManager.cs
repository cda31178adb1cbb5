/*
 * Shows and hides the message pop-up and the quit pop-up by switching their objects on and off.
 * Each button handler first plays the click through the object named SoundManager, and a yes on
 * quit calls Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour {
	public GameObject popUp;
	public GameObject quitPopUp;
	public Text popUpHeadingText;
	public Text popUpMessageText;

	public void DisplayPopUp() {
		popUp.gameObject.SetActive (true);
	}

	public void displayApplicationQuitPopup() {
		quitPopUp.gameObject.SetActive (true);
	}

	public void PopUpOkPressed() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		popUp.gameObject.SetActive (false);
	}

	public void QuitYesPressed() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		Application.Quit ();
	}

	public void QuitNoPressed() {
		GameObject.Find ("SoundManager").GetComponent <SoundManager>().playSound ();
		quitPopUp.gameObject.SetActive (false);
	}
}
