using UnityEngine;

public class Unity_gameObj_manager {

	/// <summary>
	/// Stored as the string "TRUE" or "FALSE", as the sound button stores its mute state.
	/// </summary>
	public bool get_playerprefs_bool(string key, bool default_value) {
		return PlayerPrefs.GetString(key, default_value ? "TRUE" : "FALSE") == "TRUE";
	}

	public void save_playerprefs_bool(string key, bool value) {
		PlayerPrefs.SetString(key, value ? "TRUE" : "FALSE");
	}

	public void set_local_x(GameObject obj, float x) {
		Vector3 pos = obj.transform.localPosition;
		pos.x = x;
		obj.transform.localPosition = pos;
	}
}
