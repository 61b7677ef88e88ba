using UnityEngine;
using System.Collections;

/// <summary>
/// Yes/no popup confirming the chosen nationality.
/// </summary>
public class PopupYN_manager : MonoBehaviour {

	public UILabel label_name;
	public UISprite sprite_flag;
	public GameObject dimd_obj;
	/// <summary>
	/// The ok handler name on this button can be replaced at runtime, so a confirm after joining
	/// goes elsewhere and the join cannot run twice.
	/// </summary>
	public GameObject okBtn; // onclick_ok 함수는 씬 상황에 따라 오버라이드 되기때문에, 이미 붙어있는 함수명을 변경하는 방법으로 하여 2번 가입을 막음.

	SceneManager_ranking sceneManager;

	/***** only nationality mode:
	 	- btn ONLY_ADD_NATIONALITY 에서 벗어남.
	 	- btn NORMAL : popupYN(2번)에서 벗어남.
	 	- btn SKIP :   popupYN(2번)에서 벗어남.
	 *****/
	public void onClick_ok() { 
		sceneManager = GameObject.Find("0_sceneManager").GetComponent<SceneManager_ranking>();
		ss_user user = GameObject.Find("0_user").GetComponent<ss_user>();
		// Stored before branching because the join request later sends selected_nationality as the
		// hometown.
		user.selected_nationality = label_name.text; // 국적.
		
		// A user who already joined only changes nationality; others go on to the join box.
		if(sceneManager.mode == SceneManager_ranking.MODE.ONLY_ADD_NATIONALITY) {
			user.nationality = label_name.text;
			user.refresh();			
			GameObject rankingViewer = GameObject.Find("2_Ranking_viewer");
			StartCoroutine(rankingViewer.GetComponent<Ranking_popupManager>().IEnum_updateNationality_and_reload(label_name.text));			
			StartCoroutine(IEnum_disappear());
		}else{
			StartCoroutine(IEnum_disappear());			
			GameObject.Find("0_sceneManager").GetComponent<SceneManager_ranking>().ready_to_join();
		}
	}
	
	// NO 버튼.
	void onClick_no() { StartCoroutine(IEnum_disappear());	}

	// 국적 선택 후 화면 아래에 오는 YESNO 팝업.
	public IEnumerator IEnum_show(string country_name) { 		
		label_name.text = country_name;
		sprite_flag.spriteName = country_name;
		dimd_obj.GetComponent<BoxCollider>().enabled = true;

		LeanTweenJ.Move_local_x(gameObject, 0, 0.7f, LeanTweenType.easeOutSine);		
		yield return new WaitForSeconds(0.7f);
	}	
	IEnumerator IEnum_disappear() {
		// The dimmer stays on during the slide-out so input stays blocked until the popup has
		// left.
		dimd_obj.GetComponent<BoxCollider>().enabled = true;
		LeanTweenJ.Move_local_x(gameObject, 900, 0.7f, LeanTweenType.easeInSine);		
		yield return new WaitForSeconds(0.7f);
		dimd_obj.GetComponent<BoxCollider>().enabled = false;
	}
	
}
