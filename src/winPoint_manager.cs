/*
 * Start hides the win marker and the pso marker. A win turns the point on, adds the pso marker
 * when is_pso is set, and moves the marker to local x -243 for team A.
 */
using UnityEngine;

public class winPoint_manager : MonoBehaviour {

	public GameObject pointObj, pso_Obj;

	void Start(){
		pointObj.SetActive(false);
		pso_Obj.SetActive(false);
	}
	public void set_point_on(bool is_teamA_win, bool is_pso){
		pointObj.SetActive(true);
		if(is_pso) pso_Obj.SetActive(true);
		if(is_teamA_win) {
			Vector3 pos = gameObject.transform.localPosition;
			pos.x = -243f;
			gameObject.transform.localPosition = pos;
		}
	}

}
