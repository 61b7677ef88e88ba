using UnityEngine;
using System.Collections;

/// <summary>
/// Slides a message popup in from the side while the dimmer blocks input behind it.
/// </summary>
public class Popup_base_manager : MonoBehaviour {

	public UILabel label_msg;
	public GameObject dimd_obj;

	public IEnumerator IEnum_show_popup(float aniTime, string msg) {
		label_msg.text = msg;
		dimd_obj.GetComponent<BoxCollider>().enabled = true;
		LeanTweenJ.Move_local_x(gameObject, 0, aniTime, LeanTweenType.easeOutSine);		
		yield return new WaitForSeconds(aniTime);
	}
}
