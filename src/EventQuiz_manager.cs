/*
 * Runs the daily quiz: onClick_StartGame reveals the quiz panel and starts IEnum_startGame, which
 * plays quiz_all_count rounds on randomly chosen groups. Each round sets up sprites through
 * EventQuiz_DetailFuncs, starts the timer coroutine, waits for a timeout or an onClick_answer
 * call, then awaits the result animation. The flags is_end_time, is_made_answer and is_right link
 * the button handlers, the timer coroutine and this loop. At the end the panel slides away and the
 * winnings go to the ss_user found as 0_user.
 */
using UnityEngine;
using System.Collections;

public class EventQuiz_manager : MonoBehaviour {

	public enum STATE{ READY,DO_QUIZ,SHOW_RESULT,ENDING}

	public GameObject QuizOBj;
	public GameObject firstObj;
	public int quiz_all_count;
	public int quiz_time;
	public int quiz_time_minus_Gap; 
	public Simulation_Manager sim_manager;
	public GameObject rootObj;
	public UISprite[] sprite_uniform;
	public UISprite[] sprite_Exs;
	public UILabel label_time;
	public UILabel label_group;
	public UILabel label_result;
	private EventQuiz_DetailFuncs detailFuncs;
	public UILabel label_resultPopup;

	[HideInInspector]
	public float time_Remained;
	public STATE state;
	[HideInInspector]
	public bool is_end_time;
	[HideInInspector]
	public bool is_made_answer;
	[HideInInspector]
	public bool is_right;

	private Team_manager answer_Team;

	void Start(){
		detailFuncs = this.GetComponent<EventQuiz_DetailFuncs> ();
	}

	IEnumerator IEnum_startGame(){

		JRandom jrandom = new JRandom ();
		int[] quiz_group_index = jrandom.getRandoms (sim_manager.all_group.Length,quiz_all_count);

		STATICS.right_answer_count = 0; STATICS.made_money_by_quiz  =0;

		for (int i=0; i<quiz_all_count; i++) {
			
			state = STATE.READY;
			// Flags must be cleared before each round, or the wait loop below and the timer
			// coroutine would stop at once on the last round's values.
			is_end_time = is_made_answer = is_right = false;
			
			int group_index = quiz_group_index [i];
			Group_Manager target_group = sim_manager.all_group [group_index];
			int quiz_uniform_index = Random.Range (0, 4);
			detailFuncs.setIni_uniformSprite(sprite_uniform,target_group,quiz_uniform_index);
			label_group.text = target_group.groupName;
			answer_Team = target_group.teams [quiz_uniform_index];
			detailFuncs.set_uniform_Exs(sprite_Exs,sim_manager,target_group,answer_Team);
			// ready --------------------

			state = STATE.DO_QUIZ;
			// Each round gets less time: with quiz_time 10 and quiz_time_minus_Gap 2, rounds get
			// 10, 8 and 6 seconds.
			time_Remained = quiz_time - i*quiz_time_minus_Gap;
			StartCoroutine(detailFuncs.IEnum_checkTime());
			while (true) {
				yield return null;
				if(is_end_time || is_made_answer){
					break;
				}
			}
			//do quiz --------------------
			state = STATE.SHOW_RESULT;
			GameObject question_mark_uniform = sprite_uniform[quiz_uniform_index].gameObject;
			yield return StartCoroutine(detailFuncs.IEnum_showResult(question_mark_uniform,answer_Team.team_name.ToLower()));
			// show result
			if(i == quiz_all_count-1){break;}
			yield return null;
		}

		state = STATE.ENDING;
		LeanTweenJ.Move_local_y (this.gameObject, -1046f,0.7f,LeanTweenType.easeInOutSine);
		ss_user user = GameObject.Find ("0_user").gameObject.GetComponent<ss_user> ();
		string money_str ="$"+ user.get_myMoney_inFormat (STATICS.made_money_by_quiz);
		print (money_str);
		string msg = "You won "+money_str+" through the everyday event. Try again tomorrow!"; 
		if (STATICS.made_money_by_quiz == 0) {
			msg = "Try again tomorrow!";
		}
		label_resultPopup.text = msg;
		user.plusGold (STATICS.made_money_by_quiz);
		yield return null;
	}

	// btn -------------------------------
	void onClick_answer(GameObject btnObj){
		// Compares the pressed choice's sprite name with the answer team's lowercase name, the
		// same names set_uniform_Exs assigned.
		if (btnObj.GetComponent<UISprite> ().spriteName == answer_Team.team_name.ToLower ()) {
			is_right = true;
		}else{
			is_right = false;
		}
		is_made_answer = true;
	}

	void onClick_StartGame(){
		firstObj.SetActive (false);
		rootObj.SetActive (true);
		StartCoroutine (IEnum_startGame ());
		new Unity_gameObj_manager ().save_playerprefs_bool (STATICS.timeSTamp_key + "_played", true);
		// save whether did play
	}

	public void showTime(){
		// Truncates to tenths: 7.46 becomes 74, then 7.4; a whole value such as 3 prints as 3 and
		// gets .0 appended, while 10 stays 10.
		int tenths = (int)(time_Remained * 10);
		float time_res = tenths / 10.0f;
		string time_str = time_res.ToString ();
		if (time_str.Length == 1) {
			time_str+=".0";
		}
		label_time.text = "TIME: "+ time_str;
	}

	void onClick_ok_from_resultPopup(){
		DestroyImmediate (QuizOBj);
		Resources.UnloadUnusedAssets ();
	}
	void onClick_close_all(){
		DestroyImmediate (QuizOBj);
	}
}
