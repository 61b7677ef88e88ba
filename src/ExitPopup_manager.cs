/*
 * Shows a quit-confirmation panel; yes unloads unused assets and quits, no hides the panel again.
 */
using UnityEngine;

public class ExitPopup_manager : MonoBehaviour {

	public GameObject rootObj;

	public void show(){
		if (!rootObj.activeSelf) {
			rootObj.SetActive (true);
		}
	}

	private void onClick_yes(){
		Resources.UnloadUnusedAssets ();
		Application.Quit ();
	}

	private void onClick_no(){
		rootObj.SetActive (false);
	}

}
