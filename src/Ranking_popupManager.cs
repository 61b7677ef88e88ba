using UnityEngine;
using System.Collections;

/// <summary>
/// Ranking viewer: the ranking list, cloned from the inactive template row, and the player's own
/// row (a button sending onClick_myRanking_item to 0_sceneManager). A row holds Label_rank,
/// Sprite_flag, Label_nickname and Label_gold.
/// </summary>
public class Ranking_popupManager : MonoBehaviour {

	public GameObject item;
	public GameObject my_item;

	/// <summary>
	/// Updates the record with the compensation added, then shows the server's list: lines
	/// "rank|nationality|nickname|gold", the player's own row first.
	/// </summary>
	public IEnumerator IEnum_show_ranking (int compensation) {
		ss_user user = GameObject.Find ("0_user").GetComponent<ss_user> ();
		yield return StartCoroutine (GetComponent<RankingNetWorker> ().IEnum_updateRecord (compensation));

		WWWForm form = new WWWForm ();
		form.AddField ("nickname", user.id);

		WWW www = new WWW (STATICS.url_ranking, form);
		yield return www;

		if (www.error != null) {
			print ("It's network error, try again!");
			www.Dispose ();
			yield break;
		}
		string[] rows = www.text.Trim ().Split ('\n');
		www.Dispose ();

		set_row (my_item, rows[0]);
		item.SetActive (false);
		for (int i = 1; i < rows.Length; i++) {
			GameObject newObj = Instantiate (item) as GameObject;
			newObj.transform.parent = item.transform.parent;
			newObj.transform.localScale = item.transform.localScale;

			// Rows go down from the template, 70 apart.
			Vector3 pos = item.transform.localPosition;
			pos.y -= (i - 1) * 70;
			newObj.transform.localPosition = pos;

			set_row (newObj, rows[i]);
			newObj.SetActive (true);
		}

		LeanTweenJ.Move_local_x (gameObject, 0, 0.7f, LeanTweenType.easeOutSine);
		yield return new WaitForSeconds (0.7f);
	}

	void set_row (GameObject row, string line) {
		string[] values = line.Split ('|');
		row.transform.Find ("Label_rank").GetComponent<UILabel> ().text = values[0];
		row.transform.Find ("Sprite_flag").GetComponent<UISprite> ().spriteName = values[1];
		row.transform.Find ("Label_nickname").GetComponent<UILabel> ().text = values[2];
		row.transform.Find ("Label_gold").GetComponent<UILabel> ().text = "$ " + new moneyCovertor ().convertMoney (values[3]);
	}

	/// <summary>
	/// Sends the new nationality, then reloads the scene in NORMAL mode, which shows the ranking
	/// again.
	/// </summary>
	public IEnumerator IEnum_updateNationality_and_reload (string nation) {
		ss_user user = GameObject.Find ("0_user").GetComponent<ss_user> ();

		WWWForm form = new WWWForm ();
		form.AddField ("nickname", user.id);
		form.AddField ("hometown", nation);

		WWW www = new WWW (STATICS.url_update_nationality, form);
		yield return www;
		www.Dispose ();

		GameObject.Find ("0_sceneManager").GetComponent<SceneManager_ranking> ().reLoad_thisScene ();
	}
}
