/*
 * Hides the sound button until an object named musicCamera exists, then applies the saved mute
 * choice and shows the button faintly. Clicks toggle STATICS.is_mute, enable or disable that
 * camera's AudioListener and AudioSource, and store the choice in PlayerPrefs. Update keeps the
 * icon matching the flag.
 */
using UnityEngine;
using System.Collections;

public class Btn_sound_manager : MonoBehaviour {

	public UISprite sprite_btn;

	// Use this for initialization
	IEnumerator Start () {
		sprite_btn.alpha = 0f;
		// Checks once per frame until the camera exists.
		while (true) {
			yield return null;
			GameObject musicCamera = GameObject.Find("musicCamera");
			if(musicCamera!=null){
				Debug.Log("found cam");
				string is_mute_str = PlayerPrefs.GetString("is_mute","FALSE");
				// A saved value other than TRUE leaves STATICS.is_mute unchanged.
				if(is_mute_str=="TRUE"){music_off();STATICS.is_mute =true;}
				sprite_btn.alpha=0.3f;
				break;
			}else{
				Debug.Log("not found cam");
			}
		}
	}

	void Update(){
		if (STATICS.is_mute&&sprite_btn.spriteName!= "mute") {sprite_btn.spriteName = "mute";}
		if (!STATICS.is_mute&&sprite_btn.spriteName!= "loud") {sprite_btn.spriteName = "loud";}
	}

	void onClick_soudn_btn(){
		if (!STATICS.is_mute) {
			STATICS.is_mute =true;
			music_off();
			PlayerPrefs.SetString("is_mute","TRUE");
		} else {
			STATICS.is_mute =false;
			music_on();
			PlayerPrefs.SetString("is_mute","FALSE");
		}

	}

	private void music_on(){
		GameObject.Find("musicCamera").gameObject.GetComponent<AudioListener> ().enabled = true;
		GameObject.Find("musicCamera").gameObject.GetComponent<AudioSource> ().enabled = true;
	}

	private void music_off(){
		GameObject.Find("musicCamera").gameObject.GetComponent<AudioListener> ().enabled = false;
		GameObject.Find("musicCamera").gameObject.GetComponent<AudioSource> ().enabled = false;
	}
}
