using UnityEngine;
using System.Collections;

/// <summary>
/// Sends the player's record (nickname and gold) to the ranking server.
/// </summary>
public class RankingNetWorker : MonoBehaviour {

	/// <summary>
	/// Sends gold plus compensation, for a bonus that is added to the gold only later.
	/// </summary>
	public IEnumerator IEnum_updateRecord (int compensation) {
		ss_user user = GameObject.Find ("0_user").GetComponent<ss_user> ();

		WWWForm form = new WWWForm ();
		form.AddField ("nickname", user.id);
		form.AddField ("gold", user.gold + compensation);

		WWW www = new WWW (STATICS.url_update_record, form);
		yield return www;

		if (www.error != null) {
			print (www.error);
		}
		www.Dispose ();
	}
}
