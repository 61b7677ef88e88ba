/*
 * Drives the ranking scene. Start picks NORMAL or ONLY_ADD_NATIONALITY from the user's
 * is_change_flag, clears that flag, and hands setup to detailFunc_ranking; the click handlers also
 * delegate to that component. Both exits slide every popup to local x 900 over 0.3 seconds, then
 * unload unused assets and load a scene. Back goes to the main scene. The choose-nationality path
 * reloads this scene and first sets is_change_flag when a button object is passed, so the reload
 * starts in ONLY_ADD_NATIONALITY.
 */
using UnityEngine;
using System.Collections;

public class SceneManager_ranking : MonoBehaviour {

	public enum MODE { // 현재 해당 씬에서의 동작모드 (enum)
		NORMAL, ONLY_ADD_NATIONALITY
	};
	public MODE mode;

	public GameObject flag_selector;
	public GameObject ranking_viewr;
	public GameObject popup_ok;
	public GameObject popup_yn;
	public GameObject popup_join;
	public GameObject popup_loading;
	public GameObject btnSkip;

	detailFunc_ranking detailFuncs;

	ss_user user;
	/// <summary>
	/// is_outing lets Escape start the back transition only once per scene load.
	/// </summary>
	bool is_outing;

	IEnumerator Start(){
		detailFuncs = GetComponent<detailFunc_ranking>();
		user = GameObject.Find("0_user").GetComponent<ss_user>(); // 유저 정보.
		if(user.is_change_flag == true) { // 같은 씬이 여러번 로딩했을 때 반복되는 플래그. 국가에 적용.
			user.is_change_flag = false;
			mode = SceneManager_ranking.MODE.ONLY_ADD_NATIONALITY; // 처음 들어온 씬이아니라, 새로 플래그를 선택하러 들어온 씬이라는 것을 표시해줌.
		}else{  // 처음 들어온 씬일 경우.
			mode = SceneManager_ranking.MODE.NORMAL;
		}

		btnSkip.SetActiveRecursively(false);
		yield return StartCoroutine(detailFuncs.IEnum_initialize());
	}	
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)==true && !is_outing){
		is_outing = true;
			StartCoroutine(onClick_back());
		}
	}
	
	/*** 팝업에서 나와서 main으로 돌아감. ***/
	IEnumerator onClick_back(GameObject btnObj=null){
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_pause();
		if(btnObj != null) btnObj.GetComponent<UIButtonMessage>().enabled = false;
		// Tweens already running on the OK popup are cancelled first so they do not compete with
		// the slide-out.
		LeanTween.cancel(popup_ok);
		LeanTweenJ.Move_local_x(flag_selector, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(popup_ok, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(popup_yn, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(popup_loading, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(popup_join, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(ranking_viewr, 900, 0.3f, LeanTweenType.easeInSine);
		yield return new WaitForSeconds(0.3f);
		
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("1_ss_main");
	}

	void onClick_nationality(GameObject btnObj){ // 국가 버튼 클릭시 발동.
		StartCoroutine(detailFuncs.IEnum_click_nationality(btnObj));
	}

	// 가입 요청.
	public void ready_to_join() { StartCoroutine(detailFuncs.IEnum_ready_join()); }

	IEnumerator IEnum_show_nationality_box() { yield return null;}
	IEnumerator IEnum_show_loginBox() { yield return null;}
	IEnumerator IEnum_show_errorBox() { yield return null;}
	IEnumerator IEnum_show_finishBox() { yield return null;}
	
	/***** 다시 국가 선택으로 돌아감 *****/
	
	// 유저의 랭킹기록 버튼, 스스로의 랭킹 순위 버튼.
	void onClick_myRanking_item() { StartCoroutine(detailFuncs.IEnum_ask_changeNationality()); }
	/// <summary>
	/// Reached without an argument through reLoad_thisScene, or by name from the YN popup's OK
	/// button after IEnum_ask_changeNationality retargets it.
	/// </summary>
	IEnumerator IEnum_backTo_chooseNationality(GameObject btnObj=null){
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_pause();
		if(btnObj != null) btnObj.GetComponent<UIButtonMessage>().enabled = false;
		LeanTween.cancel(popup_ok);
		LeanTweenJ.Move_local_x(flag_selector, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(popup_ok, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(popup_yn, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(popup_loading, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(popup_join, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(ranking_viewr, 900, 0.3f, LeanTweenType.easeInSine);
		yield return new WaitForSeconds(0.3f);
		// Only a call that passes a button marks the next Start to enter ONLY_ADD_NATIONALITY.
		if(btnObj != null) user.is_change_flag = true;
		
		Resources.UnloadUnusedAssets();
		Application.LoadLevel(Application.loadedLevelName); // 같은 씬 다시 불러오기.
	}
	public void reLoad_thisScene(){
		StartCoroutine( IEnum_backTo_chooseNationality() );
	}
	
}
