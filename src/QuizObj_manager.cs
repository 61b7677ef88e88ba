/*
 * Decides whether to show a daily quiz panel. Start hides the panel, fetches a timestamp from a
 * time server and converts it to a date. It stops if the request fails or if the date is past a
 * fixed cutoff. Otherwise it stores the short date string as a shared key, then shows the panel
 * when the "<key>_played" PlayerPrefs flag is false, or destroys the object when it is true.
 */
using UnityEngine;
using System.Collections;
using System;

public class QuizObj_manager : MonoBehaviour {
	
	public GameObject root;
	public GameObject dimd;

	// Use this for initialization
	IEnumerator Start () {

		// A fast move to y 2200 keeps the panel off screen while the request is pending.
		LeanTweenJ.Move_local_y( this.gameObject, 2200, 0.1f, LeanTweenType.easeOutSine );

		string url_timeStamp = "http://timeserver.example/games/get_current_time.php";
        WWW www = new WWW(url_timeStamp);
        yield return www;

        if (www.error != null) {
			www.Dispose();
			yield break;
		}
        string www_txt = www.text;

        www.Dispose();

        // Text that does not parse gives -1, and that value still goes on to the date conversion.
        long timestamp = this.timeStampSTR_to_int(www_txt);

		print(timestamp);

        yield return null;

        DateTime_control dc = new DateTime_control();
		Unity_gameObj_manager ugm = new Unity_gameObj_manager();

		DateTime now = dc.timeStamp_to_dateTime( timestamp, true );
		DateTime standardTime = new DateTime (2018, 8, 1);

		if ( now > standardTime ) {
			yield break;
		}
		// The key is kept in STATICS so other code can build per-day PlayerPrefs names from it.
		STATICS.timeSTamp_key = now.ToShortDateString();
		print (STATICS.timeSTamp_key);

		bool result = ugm.get_playerprefs_bool( STATICS.timeSTamp_key + "_played", false );

		if ( !result ) {
			root.SetActive(true);
			this.dimd.GetComponent<BoxCollider> ().enabled = true;

			// Cancels the hiding tween before the slide to y 0 so the two tweens do not fight.
			LeanTween.cancel( this.gameObject );
			yield return null;
			LeanTweenJ.Move_local_y( this.gameObject, 0, 0.7f, LeanTweenType.easeOutSine );
		}
		else {
			DestroyImmediate( this. gameObject );
		}
	}

	/// <summary>
	/// Returns -1 when long.Parse throws for any reason, including empty, non-numeric or
	/// overflowing text.
	/// </summary>
	private long timeStampSTR_to_int(string str)
    {
        try
        {
            long a = long.Parse(str);
            return a;
        }
        catch (Exception e)
        {
            return -1;
        }
    }
}
