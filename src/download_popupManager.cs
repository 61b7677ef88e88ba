/*
 * Slides a download prompt in and out, keeping the quit button disabled during each slide. Its
 * download action opens a link chosen by whether the user is in betting mode.
 */
using UnityEngine;
using System.Collections;


public class download_popupManager : MonoBehaviour {

	public GameObject bgObj;
	public UILabel label_msg;

	public GameObject btn_quit;

	private ss_user user;

	public string url_download_sim_android;
	public string url_download_bet_android;

	public string url_download_sim_ios;
	public string url_download_bet_ios;

	public IEnumerator IEnum_show() {

		btn_quit.GetComponent<UIButtonMessage> ().enabled = false;

		// The background collider is enabled before the slide so touches behind the prompt are
		// blocked.
		bgObj.GetComponent<BoxCollider> ().enabled = true;

		LeanTweenJ.Move_local_x( this.gameObject, 0, 0.55f, LeanTweenType.easeOutSine );

		yield return new WaitForSeconds (0.55f);

		btn_quit.GetComponent<UIButtonMessage> ().enabled = true;
	}

	public IEnumerator IEnum_unshow() {

		btn_quit.GetComponent<UIButtonMessage> ().enabled = false;

		LeanTweenJ.Move_local_x( this.gameObject, -850, 0.4f, LeanTweenType.easeInSine );

		yield return new WaitForSeconds (0.4f);

		// The background collider stays on until the slide out has finished.
		bgObj.GetComponent<BoxCollider> ().enabled = false;
	}

	public void onClick_donwload() {
		// The hide animation starts and the link opens in the same frame.
		this.StartCoroutine (IEnum_unshow ());

		user = GameObject.Find ("0_user").GetComponent<ss_user> ();

		string link = string.Empty;

		// Betting mode picks the betting link, and any other state picks the simulation link.
		if (user.is_betting_mode) {
			link = url_download_bet_android;
		}
		else {
			link = url_download_sim_android;
		}

		Application.OpenURL( link );
	}
}
