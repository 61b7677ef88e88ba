/*
 * On OK, slides the popup to local x 900, with the dim collider enabled only during the 0.7-second
 * tween.
 */
using UnityEngine;
using System.Collections;

public class PopupOK_manager : Popup_base_manager {

	IEnumerator IEnum_onClick_ok(GameObject  btnObj){		
		dimd_obj.GetComponent<BoxCollider>().enabled = true;
		LeanTweenJ.Move_local_x(gameObject, 900, 0.7f, LeanTweenType.easeInSine);		
		yield return new WaitForSeconds(0.7f);
		dimd_obj.GetComponent<BoxCollider>().enabled = false;
	}
}
