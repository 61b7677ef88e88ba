using UnityEngine;

/// <summary>
/// Turns the background slowly; scenes pause it while they change.
/// </summary>
public class bgManager : MonoBehaviour {

	public GameObject bg_obj;
	public float speed = 5f;
	bool is_paused;

	void Update() {
		if (is_paused) return;
		Vector3 rot = bg_obj.transform.localEulerAngles;
		rot.z += speed * Time.deltaTime;
		bg_obj.transform.localEulerAngles = rot;
	}

	public void bgAni_pause() { is_paused = true; }
	public void bgAni_resume() { is_paused = false; }
}
