/*
 * Carries out the ranking scene's steps for SceneManager_ranking on the same object.
 * IEnum_initialize must run first, because it caches the scene manager and user that the other
 * methods use. A first visit or a nationality change slides the flag selector and OK popup in,
 * while a joined user gets the rankings instead. Nationality clicks open the YN popup, and joining
 * replaces the flag selector with the join popup.
 */
using UnityEngine;
using System.Collections;

public class detailFunc_ranking : MonoBehaviour {

	SceneManager_ranking sceneManager;

	ss_user user;

	/***** -------------------- 세부 동작 -------------------- *****/

	public IEnumerator IEnum_initialize(){ 
		sceneManager = GetComponent<SceneManager_ranking>();
		user = GameObject.Find("0_user").GetComponent<ss_user>(); // 유저 정보.		
		yield return null;
		
		// 씬 초기화
		string msg = "Please choose your nationality.";
		sceneManager.popup_ok.GetComponent<PopupOK_manager>().label_msg.text = msg;
		LeanTweenJ.Move_local_x( sceneManager.flag_selector, 910, 0.05f, LeanTweenType.easeOutSine);
		LeanTweenJ.Move_local_x( sceneManager.popup_ok, 910, 0.05f, LeanTweenType.easeOutSine);
		// The 0.06-second wait outlasts the 0.05-second tweens, so both objects are parked
		// off-screen before the branch.
		yield return new WaitForSeconds(0.06f); // 프레임 넘김.

		// 팝업 체크
		if (user.id == string.Empty || sceneManager.mode == SceneManager_ranking.MODE.ONLY_ADD_NATIONALITY) { // 최초 진입시 또는 국가 재선택시.
			sceneManager.flag_selector.GetComponent<nation_popup_manager>().makeList();
			yield return null;		
			LeanTweenJ.Move_local_x( sceneManager.flag_selector, 0, 0.7f, LeanTweenType.easeOutSine);
			LeanTweenJ.Move_local_x( sceneManager.popup_ok, 0, 0.8f, LeanTweenType.easeOutSine);
		}else{ // 이미 가입된 유저라면.
			yield return null;
			sceneManager.popup_ok.SetActiveRecursively(false);			
			yield return StartCoroutine(sceneManager.ranking_viewr.GetComponent<Ranking_popupManager>().IEnum_show_ranking(0));
		}
		yield return new WaitForSeconds(0.9f);
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_resume();
	}



	/* 1. Nationality box */
	public IEnumerator IEnum_click_nationality(GameObject btnObj)
	{
		GameObject parentObj = btnObj.transform.parent.gameObject;
		string nationality = string.Empty;
		// SKIP calls the YN popup's OK directly without showing that popup. In NORMAL mode this
		// records the popup's current label as selected nationality and starts joining. In
		// ONLY_ADD_NATIONALITY mode the scene is reloaded instead.
		if(btnObj.name == "ButtonSKIP") {

			/** ONLY_CHANGE Mode에서의 skip버튼은 재로딩이 들어가게된다. **/
			if(sceneManager.mode == SceneManager_ranking.MODE.ONLY_ADD_NATIONALITY) {
				sceneManager.reLoad_thisScene();
				yield break;
			}
			
			sceneManager.popup_yn.GetComponent<PopupYN_manager>().onClick_ok();
			yield break;
		}
		nationality = parentObj.transform.Find("Label").GetComponent<UILabel>().text;
		StartCoroutine(sceneManager.popup_yn.GetComponent<PopupYN_manager>().IEnum_show( nationality) );
		yield return null;
	}


	/* 2. Joining box */
	public IEnumerator IEnum_ready_join()
	{
		yield return new WaitForSeconds(0.1f);
		LeanTweenJ.Move_local_x(sceneManager.flag_selector, 900, 0.4f, LeanTweenType.easeInSine);				
		yield return new WaitForSeconds(0.41f); // 프레임 넘김.
		// The selector is destroyed only after its 0.4-second slide, and it cannot come back in
		// this scene load.
		DestroyImmediate(sceneManager.flag_selector.gameObject);		
		yield return null;
		LeanTweenJ.Move_local_x(sceneManager.popup_join, 0, 0.4f, LeanTweenType.easeOutSine);		
	}


	/* 3. list click -> 기록 보유자에게 국가변경 요청 */
	public IEnumerator IEnum_ask_changeNationality(){
		PopupYN_manager popupYN = sceneManager.popup_yn.GetComponent<PopupYN_manager>();
		
		// 국가 레이블 텍스트 y 포지션 최상단으로 변경해줌.
		Vector3 pos = popupYN.label_name.gameObject.transform.localPosition; pos.y = 70;
		popupYN.label_name.gameObject.transform.localPosition = pos; 
		
		// ok 버튼 외부 함수 오버라이딩.
		popupYN.okBtn.GetComponent<UIButtonMessage>().target = gameObject;
		// From now on the YN OK button sends IEnum_backTo_chooseNationality to this object instead
		// of its usual handler, so confirming reloads the scene.
		popupYN.okBtn.GetComponent<UIButtonMessage>().functionName = "IEnum_backTo_chooseNationality";

		StartCoroutine(popupYN.IEnum_show("Would you like to change your nationality?") ); // popup
		
		yield return null;
	}
}
