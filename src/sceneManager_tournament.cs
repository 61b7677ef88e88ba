/*
 * Runs the tournament scene as a state machine advanced by the Next button. REVIEWING goes to
 * FINISH_ROUND, passing through SIMULATION_ONEMORE_ROUND when rounds have two matches.
 * FINISH_ROUND raises user.tournament_index, checks the bet outcome, and then either reloads this
 * scene or, after the last round, enters ENDING. ENDING leaves for the bet scene or main. Back or
 * Escape resets tournament_index to 0 and returns to main. While a step runs, Next is disabled and
 * slid to y -748; it comes back to -460 only when the step ends without an early break.
 */
using UnityEngine;
using System.Collections;

public class sceneManager_tournament : MonoBehaviour {

	public enum MODE {
		REVIEWING, SIMULATION_ONEMORE_ROUND, FINISH_ROUND, ENDING
	}
	public MODE mode;
	public GameObject prefab_tourn_matchObj;
	public GameObject btnBAck, btnNext;
	public ResultObj_manager resultObj_manager;
	public GameObject popup_betResult;

	public enum RESULT_MODE { // 베팅 결과.
		NOTHING, WIN_OUT_OR_CONTINUE, LOST_OUT_OR_CONTINUE, LOST_OUT
	};
	public RESULT_MODE resultMode;


	public tourn_matchOBJ_parent tourn_matchParent;

	ss_user user;
	detailFunc_tournament detailFunc;

	bool is_outing;


	IEnumerator Start(){
		// Back stays disabled until detailFunc.Initialize has finished.
		btnBAck.GetComponent<UIButtonMessage>().enabled = false;
		user = GameObject.Find("0_user").GetComponent<ss_user>();		
		detailFunc = GetComponent<detailFunc_tournament>();
		yield return StartCoroutine(detailFunc.Initialize());
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_resume();
		btnBAck.GetComponent<UIButtonMessage>().enabled = true;
	}	
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)==true && !is_outing){
			is_outing = true;
			StartCoroutine(IEnum_onClick_back());
		}
	}
	IEnumerator IEnum_onClick_back(GameObject  btnObj=null){
		if(btnObj != null) btnObj.GetComponent<UIButtonMessage>().enabled = false;
		user.tournament_index = 0;
		yield return StartCoroutine(detailFunc.IEnum_move_to_nextScene("1_ss_main"));		
	}
	
	
	IEnumerator IEnum_onClick_next(GameObject  btnObj){		
		btnObj.GetComponent<UIButtonMessage>().enabled = false;		
		LeanTweenJ.Move_local_y(btnNext, -748, 0.3f, LeanTweenType.easeInSine);

		int tournament_num = user.target_simManager.tournament_rounds.Length;
		bool is_final = false;
		// With 4 rounds, is_final is true when tournament_index is 3.
		if(tournament_num-1 == user.tournament_index) is_final = true; // 마지막 토너먼트전:우승.

		if(mode == MODE.REVIEWING){
			// The final round skips the extra simulation step even when two matches are played per
			// round.
			if(user.target_simManager.is_twoMatch_inTournament == true  &&  !is_final){ //2경기를 한 경우. 그리고 마지막이 아닐 때.
				yield return StartCoroutine(detailFunc.IEnum_setSimulation(true, 5, false));
				mode = MODE.SIMULATION_ONEMORE_ROUND;
			}else{
				yield return StartCoroutine(detailFunc.IEnum_setSimulation(true, 5, true));
				mode = MODE.FINISH_ROUND;
			}
		}else if(mode == MODE.SIMULATION_ONEMORE_ROUND){
			yield return StartCoroutine(detailFunc.IEnum_setSimulation(false, 5, true));
			mode = MODE.FINISH_ROUND;
		}
		
		//***** 토너먼트 라운드가 끝났을 때 (단판 2판 상관없이 하나의 라운드가 끝난 상태)
		else if(mode == MODE.FINISH_ROUND) { //  리뷰 후 승패 결정 신 완료. 다음 토너먼트 라운드로 이동.
			// 라운드를 하나 올림
			user.tournament_index ++ ;

			// 유저 베팅 정보 얻어오기.
			ss_user_betManager user_betManager = user.gameObject.GetComponent<ss_user_betManager>();

			// ***** 베팅 모드: 토너먼트 라운드가 끝났을 때
			if(user.is_betting_mode == true) { 
				// 베팅한 팀이 졌을 때
				if(user_betManager.is_myteam_win_inTournament(user.tournament_index-1) == false  && user.continue_evenTough_lost == false) {
					user.continue_evenTough_lost = true;

					resultMode = detailFunc.choose_resultCase(user.tournament_index-1, tournament_num);
					popup_betResult.GetComponent<Popup_betResult_manager>().show_popup();
					yield break;
				}
				
				// 준결승 베팅에서 승 했을 때
				if(tournament_num-2 == user.tournament_index 
					&& user.continue_evenTough_lost == false
					&& user_betManager.betMODE == ss_user_betManager.BET_MODE.SEMIFINAL 
					&& user_betManager.is_myteam_win_inTournament(user.tournament_index-1) == true  ) {
					user.continue_evenTough_lost = true;
					resultMode = RESULT_MODE.WIN_OUT_OR_CONTINUE; // 결승 확정
					popup_betResult.GetComponent<Popup_betResult_manager>().show_popup();
					yield break;
				}
			}
			
			// 마지막 라운드에 도착하였을 때
			if(tournament_num == user.tournament_index) { 
				mode = MODE.ENDING;
				print("end....");
				
				// 최종 우승했으면 베팅팝업으로 돌아가서 winner 베팅을 해야한다.
				if(user.is_betting_mode == true  &&  user_betManager.is_myteam_win_inTournament(user.tournament_index-1) == true ) {
					// Only a win by the bet team reroutes the ENDING exit to the bet scene;
					// otherwise nextScene_afterTournament keeps its earlier value.
					user.nextScene_afterTournament = "5_ss_bet";
					user_betManager.bet_showingMode = ss_user_betManager.BET_SHOWING_MODE.ONLY_RESULT; // 파이널 결과 보여줌.
				}
				
				// 결승의 결과를 보여주는 결과 테이블을 만든다.
				yield return StartCoroutine(resultObj_manager.IEnum_make_historyObjs(tourn_matchParent.gameObject));
			}
			// 진행 중인 경우, 새 라운드 보여줌.
			else{ 
				// This scene is reloaded with the raised tournament_index.
				yield return StartCoroutine(detailFunc.IEnum_move_to_nextScene(Application.loadedLevelName ));
			}
		}	
		
		//*** 결과 테이블을 보여준 다음
		else if(mode == MODE.ENDING) { 
			if(user.is_betting_mode) {
				yield return StartCoroutine(detailFunc.IEnum_move_to_nextScene(user.nextScene_afterTournament));
			}else{
				yield return StartCoroutine(detailFunc.IEnum_move_to_nextScene("1_ss_main"));
			}
		}
			
		btnObj.GetComponent<UIButtonMessage>().enabled = true;
		float targetY = -460;
		LeanTweenJ.Move_local_y(btnNext, targetY, 0.3f, LeanTweenType.easeOutSine);
		
		yield return null;
	}

}
