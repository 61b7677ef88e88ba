/*
 * Drives the knockout tournament screen. Initialize must finish before the other coroutines run.
 * It plays the simulation music, builds one panel per match of the current round plus a top-scorer
 * table when a squad folder is set, then slides the panels in. IEnum_setSimulation replays a leg
 * minute by minute from each match's per-minute goal flags, with goal effects, sounds and winner
 * marks. IEnum_move_to_nextScene slides everything out before loading another scene, and
 * choose_resultCase maps the rounds left and the bet mode to a result mode.
 */
using UnityEngine;
using System.Collections;

public class detailFunc_tournament : MonoBehaviour 
{
	private sceneManager_tournament sceneManager;
	private ss_user	user;
	private Tournament_round_manager[] tournament_rounds;
	
	
	public IEnumerator Initialize() 
	{	
		sceneManager = GetComponent<sceneManager_tournament>();
		user = GameObject.Find( "0_user" ).GetComponent<ss_user>();
		
		yield return null;
			
		GameObject musicCam = GameObject.Find("musicCamera");
		// The clip is swapped and restarted only when a different clip is set, so music already
		// playing the simulation clip continues uninterrupted.
		if( musicCam != null &&
			musicCam.GetComponent<AudioSource>().clip != user.clip_simul )
		{
			musicCam.GetComponent<AudioSource>().clip = user.clip_simul;
			musicCam.GetComponent<AudioSource>().Play();
		}
		
		
		// Set_tournament fills tournament_rounds, which is then indexed by user.tournament_index
		// as the round currently shown.
		user.target_simManager.Set_tournament();
		tournament_rounds = user.target_simManager.tournament_rounds;
		int tourna_index = user.tournament_index;
		
		bool is_having_scorerTable = false;
		
		// A blank or whitespace-only squad folder means no scorer data, so no top-scorer table is
		// added.
		if( user.target_simManager.squard_txt_folder.Trim() != string.Empty )
		{	
			is_having_scorerTable = true;
		}
		
		//	Tournament Rounds Info
		Match_manager[] match_round1 = tournament_rounds[tourna_index].get_round_matchs1();
		sceneManager.tourn_matchParent.tourn_matchOBJs = 
			new GameObject[ match_round1.Length ];
		
		// The table takes one extra slot at the end of tourn_matchOBJs, so match panels keep the
		// same indices as match_round1.
		if( is_having_scorerTable )
		{
			sceneManager.tourn_matchParent.tourn_matchOBJs = 
				new GameObject[ match_round1.Length + 1 ];
		}
		
		int matchOBj_length = sceneManager.tourn_matchParent.tourn_matchOBJs.Length;
			
		for(int i=0; i<matchOBj_length; i++)
		{
			GameObject newObj = (GameObject)Instantiate(sceneManager.prefab_tourn_matchObj);
			newObj.transform.parent = sceneManager.prefab_tourn_matchObj.transform.parent;
			newObj.transform.localScale = Vector3.one;
			
			Vector3 newLocalPos;
			Vector3 sourLocalPos = sceneManager.prefab_tourn_matchObj.transform.localPosition;
			newObj.transform.localPosition = sourLocalPos;
			newLocalPos = sourLocalPos;
			// Panels are spaced 300 apart going down. With at most 2 matches the first panel sits
			// at 190. With exactly 2 matches and a table it sits at 300 so all three fit, giving
			// 300, 0 and -300, with the table then moved to -320. Otherwise the first panel keeps
			// the template's y.
			if(match_round1.Length <= 2)
			{
				newLocalPos.y = 190f;
			}
			
			if(match_round1.Length == 2 && is_having_scorerTable)
			{
				newLocalPos.y = 300f;
			}
			
			newLocalPos.y -= (i*300);
			newObj.transform.localPosition = newLocalPos;
			
			if( is_having_scorerTable &&
				i == matchOBj_length-1)
			{
				// The table panel keeps only its top-scorer root; match panels destroy that root
				// instead.
				DestroyImmediate( newObj.GetComponent<tourn_matchOBJ_manager>().root_matchObj );
				
				newObj.GetComponent<tourn_matchOBJ_manager>().is_topSCorer_table = true;
				newObj.GetComponent<tourn_matchOBJ_manager>().root_topScorers.SetActive(true);
				newObj.GetComponent<tourn_matchOBJ_manager>().root_topScorers.GetComponent<ScoreRank_table_manager>().initialize();
				
				sceneManager.tourn_matchParent.tourn_matchOBJs[i] = newObj;
				
				//	GAP
				newLocalPos = newObj.transform.localPosition;
				newLocalPos.y -= 20f;
				newObj.transform.localPosition = newLocalPos;
			}
			
			else
			{
				DestroyImmediate( newObj.GetComponent<tourn_matchOBJ_manager>().root_topScorers );
				
				string add_name = string.Empty;
				if(user.target_simManager.is_wc2018)
				{	add_name = "_wc";
				}
				
				newObj.GetComponent<tourn_matchOBJ_manager>().sprite_teamA.spriteName = match_round1[i].teamHome.team_name + add_name;
				newObj.GetComponent<tourn_matchOBJ_manager>().sprite_teamB.spriteName = match_round1[i].teamAway.team_name + add_name;
				
				newObj.GetComponent<tourn_matchOBJ_manager>().sprite_teamA.width = (int)user.target_simManager.flagSize.x;
				newObj.GetComponent<tourn_matchOBJ_manager>().sprite_teamA.height = (int)user.target_simManager.flagSize.y;
				newObj.GetComponent<tourn_matchOBJ_manager>().sprite_teamB.width = (int)user.target_simManager.flagSize.x;
				newObj.GetComponent<tourn_matchOBJ_manager>().sprite_teamB.height = (int)user.target_simManager.flagSize.y;


				
				newObj.GetComponent<tourn_matchOBJ_manager>().label_teamA.text = match_round1[i].teamHome.team_name;
				newObj.GetComponent<tourn_matchOBJ_manager>().label_teamB.text = match_round1[i].teamAway.team_name;
				
				newObj.GetComponent<tourn_matchOBJ_manager>().label_scorer1.text = string.Empty;
				newObj.GetComponent<tourn_matchOBJ_manager>().label_scorer2.text = string.Empty;
				
				
				
				if(user.target_simManager.is_wc2018 == true)
				{
					GameObject labelObj = newObj.GetComponent<tourn_matchOBJ_manager>().label_teamA.gameObject;
					GameObject labelObj2 = newObj.GetComponent<tourn_matchOBJ_manager>().label_teamB.gameObject;
					set_local_y(labelObj, -47f);
					set_local_y(labelObj2, -47f);	
					
					new MakeEffects().make_shadow( newObj.GetComponent<tourn_matchOBJ_manager>().sprite_teamA );
					new MakeEffects().make_shadow( newObj.GetComponent<tourn_matchOBJ_manager>().sprite_teamB );	
					
				}
				
				//-------
				int	round_num = match_round1.Length;
				string match_name = string.Empty;
				
				// The round name follows the match count, with 1 for the final, 2 for the
				// semi-final and so on; any other count leaves the label empty.
				if(round_num == 1) match_name = "FINAL";
				else if(round_num == 2) match_name = "SEMI-FINAL";
				else if(round_num == 4) match_name = "QUARTER-FINAL";
				else if(round_num == 8) match_name = "ROUND OF 16";
				else if(round_num == 16) match_name = "ROUND OF 32";
				
				newObj.GetComponent<tourn_matchOBJ_manager>().label_matchName.text = match_name;
				//-------
				
				newObj.GetComponent<tourn_matchOBJ_manager>().labelTime.text = string.Empty;
			
				sceneManager.tourn_matchParent.tourn_matchOBJs[i] = newObj;
			}
			
			
		} //	For End
		
		// The template is removed once cloned, so the panels can be built only once per scene.
		DestroyImmediate( sceneManager.prefab_tourn_matchObj.gameObject );
	
		
		for(int k=0; k<matchOBj_length; k++)
		{	LeanTweenJ.Move_local_x(sceneManager.tourn_matchParent.tourn_matchOBJs[k], 0, 0.65f, LeanTweenType.easeOutSine);
			yield return new WaitForSeconds(0.1f);
		}
		
		float targetY = -460f;
		LeanTweenJ.Move_local_y(sceneManager.btnNext, targetY, 0.4f, LeanTweenType.easeOutSine);
	
		yield return null;
	}
	
	
	void set_local_y(GameObject obj, float y)
	{
		Vector3 pos = obj.transform.localPosition;
		pos.y = y;
		obj.transform.localPosition = pos;
	}
	
	public IEnumerator IEnum_setSimulation(bool is_round1, int aniSec, bool show_result)
	{
		if(is_round1 == false)
		{
			yield return StartCoroutine( IEnum_score1_move_animation(0.5f) );
		}
		
		
		// Each simulated minute lasts aniSec/90 seconds, so aniSec 9 gives 0.1 s per regular
		// minute. Extra-time minutes use half that.
		float	gap = (float)aniSec / 90;
			

		
		GameObject[] tourn_match_objs = sceneManager.tourn_matchParent.tourn_matchOBJs;
		int matchNum = tourn_match_objs.Length;
		
		Match_manager[] targetMatchs = null;
		if(is_round1 == true)
		{
			targetMatchs = tournament_rounds[user.tournament_index].get_round_matchs1();
		}
		else
		{
			targetMatchs = tournament_rounds[user.tournament_index].get_round_matchs2();
		}
			
		// 122 ticks cover 90 regular and 30 extra-time minutes. A match without extra time shows
		// END from tick 90 and one with extra time from tick 120, and no goals are read after
		// that. home_goal and away_goal therefore need entries up to index 89, or 119 for
		// extra-time matches.
		for(int i=0; i<122; i++)	//	연장전 마칠때 까지
		{
			for(int j=0; j<matchNum; j++)
			{	
				bool is_end = false;
				
				tourn_matchOBJ_manager tourMatch_manager = tourn_match_objs[j].GetComponent<tourn_matchOBJ_manager>();
				
				// Checked before targetMatchs is indexed, so the table's extra last slot never
				// reaches the match array.
				if(tourMatch_manager.is_topSCorer_table)
				{	continue;
				}
				
				// Goal counters are reset on the first tick, so each leg counts from 0-0.
				if(i == 0)
				{	tourMatch_manager.teamA_goal = 0;
					tourMatch_manager.teamB_goal = 0;
				}
				
				if(targetMatchs[j].is_overTime &&
					i >= 120)
				{	tourMatch_manager.labelTime.text = "END";
					is_end = true;
				}
				else if(targetMatchs[j].is_overTime &&
					i >= 90)
				{	tourMatch_manager.labelTime.text = (i+1) + "'";
				}
				else if(targetMatchs[j].is_overTime == false &&
					i >= 90)
				{	tourMatch_manager.labelTime.text = "END";
					is_end = true;
				}
				
				else
				{	tourMatch_manager.labelTime.text = (i+1) + "'";	//	Time			
				}
				
				if(is_end == false)
				{
					
					if( targetMatchs[j].home_goal[i] == true )
					{	
						tourMatch_manager.teamA_goal++;
						StartCoroutine( IEnum_set_goalSound( 0.3f ) );
						StartCoroutine( IEnum_Show_goalEffect(tourMatch_manager.sprite_teamA.gameObject) );
						
						// Both scorer labels get the same text: an arrow on the left marks a home
						// scorer and one on the right an away scorer. An empty name leaves the
						// previous scorer shown.
						string scorer_name = targetMatchs[j].teamHome.gameObject.GetComponent<Team_squard>().get_random_scorer();
						if(scorer_name != string.Empty)
						{	tourMatch_manager.label_scorer1.text = "<  " + scorer_name;
							tourMatch_manager.label_scorer2.text = "<  " + scorer_name;
						}
					}
					
					if( targetMatchs[j].away_goal[i] == true )
					{	
						tourMatch_manager.teamB_goal++;
						StartCoroutine( IEnum_set_goalSound( 0.3f ) );
						StartCoroutine( IEnum_Show_goalEffect(tourMatch_manager.sprite_teamB.gameObject) );
						
						string scorer_name = targetMatchs[j].teamAway.gameObject.GetComponent<Team_squard>().get_random_scorer();
						if(scorer_name != string.Empty)
						{	tourMatch_manager.label_scorer1.text = scorer_name + "  >";
							tourMatch_manager.label_scorer2.text = scorer_name + "  >";
						}
					}
				}
				
				string t1g = tourMatch_manager.teamA_goal.ToString();
				string t2g = tourMatch_manager.teamB_goal.ToString();
				// First-leg scores go to label_vs1 and second-leg scores to label_vs2, so the
				// first leg stays visible after IEnum_score1_move_animation.
				if(is_round1)
				{
					tourMatch_manager.label_vs1.text = t1g + "     -     " + t2g;
				}
				else
				{
					tourMatch_manager.label_vs2.text = t1g + "     -     " + t2g;
				}
			}
			
			if(i < 90)
			{
				yield return new WaitForSeconds(gap);
			}
			else
			{
				yield return new WaitForSeconds(gap / 2);
			}
		}
		
		
		// Once the clock stops, finished matches are marked 0.1 s apart. The point goes to the
		// home side when ultimate_winner is teamHome and to the away side otherwise, with is_pso
		// passed along. A victory sound plays for each marked match.
		for(int i=0; i<matchNum; i++)
		{
			yield return new WaitForSeconds(0.1f);
			tourn_matchOBJ_manager tourMatch_manager = tourn_match_objs[i].GetComponent<tourn_matchOBJ_manager>();
			
			if(tourMatch_manager.labelTime.text == "END" &&
				show_result == true)
			{
				bool is_pso = targetMatchs[i].is_pso;
				if(targetMatchs[i].ultimate_winner == targetMatchs[i].teamHome)
				{	
					tourMatch_manager.winPoint_manager.set_point_on(true, is_pso);
					set_victory_sound();
				}
				else
				{	
					tourMatch_manager.winPoint_manager.set_point_on(false, is_pso);
					set_victory_sound();
				}
			}
		} //	오버 팀 for End
		
		
		yield return null;
	}
	
	public IEnumerator IEnum_move_to_nextScene(string next_scene)
	{
		// References are looked up again here, so this coroutine does not depend on Initialize
		// having run on this component.
		sceneManager = GetComponent<sceneManager_tournament>();
		user = GameObject.Find( "0_user" ).GetComponent<ss_user>();
		
		GameObject[] tourn_matchObjs = sceneManager.tourn_matchParent.tourn_matchOBJs;
		for(int i=0; i<tourn_matchObjs.Length; i++)
		{	LeanTweenJ.Move_local_x(tourn_matchObjs[i], -800, 0.3f, LeanTweenType.easeInSine);
		}
	
		LeanTweenJ.Move_local_x(sceneManager.popup_betResult, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_y(sceneManager.btnNext, -748, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(sceneManager.resultObj_manager.gameObject, 900, 0.3f, LeanTweenType.easeInSine);
		
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_pause();
		// The wait matches the 0.3 s slide-out, so the tweens finish before the scene is unloaded.
		yield return new WaitForSeconds(0.3f);
		
		Resources.UnloadUnusedAssets();
		Application.LoadLevel(next_scene);
		yield return null;
	}
	
	public IEnumerator IEnum_score1_move_animation(float any_time)
	{
		GameObject[] tourn_matchObjs = sceneManager.tourn_matchParent.tourn_matchOBJs;
		
		int match_num = tourn_matchObjs.Length;
		for(int i=0; i<match_num; i++)
		{
			GameObject obj1 = tourn_matchObjs[i].GetComponent<tourn_matchOBJ_manager>().label_vs1.gameObject;
			// The first-leg score is lifted to y 30 and its colour tween started. After the same
			// delay, the second-leg label is placed at y -20 and shown below it.
			LeanTweenJ.Move_local_y(obj1, 30, any_time, LeanTweenType.easeInOutSine);
			obj1.GetComponent<TweenColor>().enabled = true;
		}
		
		yield return new WaitForSeconds(any_time);
		
		for(int i=0; i<match_num; i++)
		{
			GameObject obj = tourn_matchObjs[i].GetComponent<tourn_matchOBJ_manager>().label_vs2.gameObject;
			Vector3 pos = obj.transform.localPosition;
			pos.y = -20f;
			obj.transform.localPosition = pos;
			
			obj.SetActive(true);
		}
	}
	
	private IEnumerator IEnum_Show_goalEffect(GameObject flagObj)
	{
		LeanTweenJ.Rotate_y(flagObj, 180, 0.25f, LeanTweenType.easeOutSine);
		LeanTween.scale(flagObj, new Vector3(1.2f, 1.2f, 1.2f), 0.25f);
		
		// Waiting 0.26 s lets the 0.25 s flip and grow finish before the reverse tweens start.
		yield return new WaitForSeconds(0.26f);
		
		LeanTweenJ.Rotate_y(flagObj, 0, 0.25f, LeanTweenType.easeInSine);
		LeanTween.scale(flagObj, new Vector3(1.0f, 1.0f, 1.0f), 0.25f);
	}
	
	private IEnumerator IEnum_set_goalSound(float delay)
	{	yield return new WaitForSeconds(delay);
		// A disabled AudioSource on this object mutes goal sounds, checked after the delay.
		if(gameObject.GetComponent<AudioSource>().enabled == false)
		{	yield break;
		}
		else
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot( user.clip_goal );
		}
	}
	
	public sceneManager_tournament.RESULT_MODE choose_resultCase(int nowRound_index, int roundCount)
	{
		print(nowRound_index);
		print(roundCount);
		
		ss_user_betManager user_bet = user.gameObject.GetComponent<ss_user_betManager>();
		
		
		// After_stage is roundCount minus nowRound_index. For example, 4 and 1 give 3, so a loss
		// still allows continuing. At 1, a WINNER bet ends as LOST_OUT, and any other case returns
		// NOTHING without touching nextScene_afterTournament.
		int After_stage = roundCount - nowRound_index;
		
		if(After_stage >= 2)
		{
			user.nextScene_afterTournament = "1_ss_main";
			return sceneManager_tournament.RESULT_MODE.LOST_OUT_OR_CONTINUE;
		}
		
		if(After_stage == 1 &&
			user_bet.betMODE == ss_user_betManager.BET_MODE.WINNER)
		{
			user.nextScene_afterTournament = "1_ss_main";
			return sceneManager_tournament.RESULT_MODE.LOST_OUT;
		}
		
		return sceneManager_tournament.RESULT_MODE.NOTHING;
	}
	
	private void set_victory_sound()
	{
		ss_user user = GameObject.Find("0_user").GetComponent<ss_user>();
		
		GetComponent<AudioSource>().PlayOneShot(user.clip_victory);
	}
}
