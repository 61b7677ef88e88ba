/*
 * Helpers that EventQuiz_manager drives for each quiz round: filling a group's uniforms with one
 * hidden slot, building four answer choices, counting down the timer and animating the result.
 * They share state through the EventQuiz_manager on the same GameObject, reading and writing its
 * time_Remained and answer flags. The result step looks for the choice whose sprite name equals
 * the answer team's lowercase name, which set_uniform_Exs guarantees by inserting that team.
 */
using UnityEngine;
using System.Collections;

public class EventQuiz_DetailFuncs : MonoBehaviour {
	
	/// <summary>
	/// Every slot shows its team, then the quiz_index slot becomes a faded question mark; the group
	/// needs at least as many teams as there are slots.
	/// </summary>
	public void setIni_uniformSprite(UISprite[] sprite_uniform,Group_Manager groupManager,int quiz_index){
		for (int i=0; i<sprite_uniform.Length; i++) {
			sprite_uniform[i].spriteName = groupManager.teams[i].team_name.ToLower();
			sprite_uniform[i].alpha = 1f;
		}
		sprite_uniform [quiz_index].spriteName = "question mark";
		sprite_uniform [quiz_index].alpha = 0.4f;
	}

	public void set_uniform_Exs(UISprite[] sprite_exs, Simulation_Manager simManager ,Group_Manager target_groupManager,Team_manager answerTeam){

		Team_manager[] all_teams = simManager.get_allTeams ();

		JRandom jrandom = new JRandom ();
		Team_manager[] group_teams = target_groupManager.teams;
		Team_manager[] newTeams;
		// Redraws four indices until none of them points at a team of the target group, so the
		// distractors all come from other groups.
		while (true) {
			int[] rands = jrandom.getRandoms (all_teams.Length, 4);
			
			bool is_good = true;
			for (int i=0; i<group_teams.Length; i++) {
				for (int j=0; j<rands.Length; j++) {
					int rand_index = rands [j];
					if (group_teams [i] == all_teams [rand_index]) {
						is_good = false;
						i = j = 99999;
					}
				}
			}
			
			if (is_good) {
				newTeams = new Team_manager[4];
				for (int i=0; i<newTeams.Length; i++) {
					int rand_index = rands [i];
					newTeams [i] = all_teams [rand_index];
				}
				break;
			}
		}

		// Random.Range with int arguments excludes 4, so the answer replaces one of slots 0 to 3
		// of the drawn teams.
		int answerIndex = Random.Range (0,4);

		newTeams [answerIndex] = answerTeam;

		for (int i=0; i<newTeams.Length; i++) {
			sprite_exs[i].spriteName = newTeams[i].team_name.ToLower();
		}
	}

	public IEnumerator IEnum_checkTime(){

		EventQuiz_manager qzManager = GetComponent<EventQuiz_manager> ();

		while (true) {
			
			float timeGap = Time.deltaTime;
			qzManager.time_Remained = qzManager.time_Remained - timeGap;
			
			// Timeout is tested before the answer flag, so a timeout in the same frame as an
			// answer still sets is_end_time.
			if (qzManager.time_Remained <= 0) {
				qzManager.time_Remained =0f;
				qzManager.showTime();

				qzManager.is_end_time = true;
				break;
			}
			if(qzManager.is_made_answer){
				break;
			}
			qzManager.showTime();
			yield return null;
		}
	}

	public IEnumerator IEnum_showResult(GameObject question_mark_uniform, string answer_teamName){

		EventQuiz_manager qzManager = GetComponent<EventQuiz_manager> ();
		GameObject answerObj = null;

		// Disables scaling and click messages on every choice so no second answer can be given
		// during the animation.
		for (int i=0; i<qzManager.sprite_Exs.Length; i++) {
			qzManager.sprite_Exs[i].gameObject.GetComponent<UIButtonScale>().enabled = false;
			qzManager.sprite_Exs[i].gameObject.GetComponent<UIButtonMessage>().enabled = false;
			if(qzManager.sprite_Exs[i].spriteName == answer_teamName.ToLower()){
				answerObj  = qzManager.sprite_Exs[i].gameObject;
			}
		}

		Vector3 oriPos = answerObj.transform.localPosition;
		Vector3 oriScale = answerObj.transform.localScale;
		// The higher depth draws the moving choice above the others.
		answerObj.GetComponent<UIWidget> ().depth++;


		LeanTweenJ.Move_local_x (answerObj, question_mark_uniform.transform.localPosition.x,1f,LeanTweenType.easeInOutSine);
		LeanTweenJ.Move_local_y (answerObj, question_mark_uniform.transform.localPosition.y,1f,LeanTweenType.easeInOutSine);

		LeanTween.scaleX (answerObj, question_mark_uniform.transform.localScale.x , 1f);
		LeanTween.scaleY (answerObj, question_mark_uniform.transform.localScale.y , 1f);

		LeanTweenJ.Move_local_x (qzManager.label_result.gameObject, 0 , 0.5f,LeanTweenType.easeOutSine);

		// Rewards rise with the count of right answers: 1000, then 3000, then 6000, so three right
		// answers total 10000; a fourth right answer adds nothing.
		if (qzManager.is_right) {
			STATICS.right_answer_count ++;
			if(STATICS.right_answer_count ==  1){
				qzManager.label_result.text = "+$1,000";
				STATICS.made_money_by_quiz += 1000;
			}
			if(STATICS.right_answer_count ==  2){
				qzManager.label_result.text = "+$3,000";
				STATICS.made_money_by_quiz += 3000;
			}
			if(STATICS.right_answer_count ==  3){
				qzManager.label_result.text = "+$6,000";
				STATICS.made_money_by_quiz += 6000;
			}

			qzManager.label_result.gradientBottom = Color.green;
			yield return null;
			yield return new WaitForSeconds (1f);
		} else {
			qzManager.label_result.text = "WRONG!";
			qzManager.label_result.gradientBottom = Color.red;
			iTween.ShakeRotation(qzManager.rootObj , new Vector3(0,0,5),1f);
			yield return new WaitForSeconds (1f);
		}

		yield return new WaitForSeconds (0.5f);
		LeanTweenJ.Move_local_x (qzManager.label_result.gameObject, 850f , 0.5f,LeanTweenType.easeInSine);
		yield return new WaitForSeconds (0.5f);

		// Parks the label off the left edge so the next round can slide it in to x = 0 again.
		new Unity_gameObj_manager ().set_local_x (qzManager.label_result.gameObject, -850f);
		answerObj.transform.localPosition = oriPos;
		answerObj.transform.localScale = oriScale;
		
		for (int i=0; i<qzManager.sprite_Exs.Length; i++) {
			qzManager.sprite_Exs[i].gameObject.GetComponent<UIButtonScale>().enabled = true;
			qzManager.sprite_Exs[i].gameObject.GetComponent<UIButtonMessage>().enabled = true;
		}
	}
}
