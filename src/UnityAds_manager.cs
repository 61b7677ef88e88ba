using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Plays a video ad; a view watched to the end adds the $500 that the refill popup promises.
/// </summary>
public class UnityAds_manager : MonoBehaviour {

	public bool is_ready() {
		return Advertisement.IsReady();
	}

	public void showAD() {
		ShowOptions options = new ShowOptions();
		options.resultCallback = handle_result;
		Advertisement.Show(null, options);
	}

	void handle_result(ShowResult result) {
		if (result == ShowResult.Finished) {
			GetComponent<ss_user>().plusGold(500);
		}
	}
}
