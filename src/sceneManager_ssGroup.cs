/*
 * Runs the group-stage screen as a state machine driven by the play button. Each press advances
 * mode from table to match list, then to simulation, then back to the table for the next round
 * until all rounds are played. After that comes a qualifying animation and finally a scene change
 * chosen from the user's bet. The work itself is done by detailFunc_ssGroup coroutines, and the
 * back button and Escape both leave for the main scene.
 */
using UnityEngine;
using System.Collections;

public class sceneManager_ssGroup : MonoBehaviour 
{
	public GameObject	prefab_group_obj;
	public GameObject	btn_back;
	public GameObject	btn_play;
	public PopupOK_manager ok_popupManager;
	/// <summary>
	/// Zero-based group round being shown; when it reaches round_number after a simulation, the
	/// mode becomes FINAL.
	/// </summary>
	[HideInInspector] public int	index_round = 0;
	
	private bool	is_outing = false;
	
	public group_obj_manager[] group_objs;
	
	//------------------------------------------
	public MODE mode;
	
	public enum MODE
	{SHOWING_TABLE, SHOWING_MATCH, SHOWING_SIMULATION, FINAL, READY_TO_NEXT};
	
	private detailFunc_ssGroup detailFuncs;
	//=================================================================
	void Update () 
	{
		// is_outing is set once and never cleared here, so a second Escape press cannot start
		// another scene change; while the back button is disabled (setup, or back pressed) Escape
		// waits too.
		if(Input.GetKeyDown(KeyCode.Escape) &&
			is_outing == false &&
			btn_back.GetComponent<UIButtonMessage>().enabled)
		{
			is_outing = true;
			StartCoroutine( onClick_back(null) );
		}
	}
	//------
	IEnumerator Start () 
	{	
		btn_back.GetComponent<UIButtonMessage>().enabled = false;
		
		detailFuncs = GetComponent<detailFunc_ssGroup>();
		
		yield return StartCoroutine( detailFuncs.IEnum_initialize() );
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_resume();
		
		btn_back.GetComponent<UIButtonMessage>().enabled = true;
		StartCoroutine(detailFuncs.IEnum_make_unshown_objs_disappear(this));

	}
	
	IEnumerator onClick_back(GameObject btnObj)
	{
		// Escape calls this with null, so only a real button press disables its own button.
		if(btnObj != null)
			btnObj.GetComponent<UIButtonMessage>().enabled = false;
		
		yield return StartCoroutine( detailFuncs.IEnum_move_to_nextScene( group_objs, true, btn_play, "1_ss_main" ) );
	}
	
	IEnumerator onClick_play(GameObject btnObj)
	{
		// The pressed button is off while a step runs and turned back on at the end, so presses
		// during an animation are ignored.
		btnObj.GetComponent<UIButtonMessage>().enabled = false;
		
		ss_user user = get_user();
	
		if( mode == sceneManager_ssGroup.MODE.SHOWING_TABLE )
		{
			mode = sceneManager_ssGroup.MODE.SHOWING_MATCH;
			
			detailFuncs.set_match_infos( this.index_round );
			
			yield return StartCoroutine( detailFuncs.IEnum_setAni_toMatch() );
		}
		
		else if(mode == sceneManager_ssGroup.MODE.SHOWING_MATCH)
		{
			LeanTweenJ.Move_local_y( btn_play, -800, 0.7f, LeanTweenType.easeInSine );
			mode = sceneManager_ssGroup.MODE.SHOWING_SIMULATION;
			
			yield return StartCoroutine( detailFuncs.IEnum_setSimulation(5, index_round) );
			
			float targetY = -460f;
			LeanTweenJ.Move_local_y(btn_play, targetY, 0.7f, LeanTweenType.easeOutSine);
		}
		
		else if(mode == sceneManager_ssGroup.MODE.SHOWING_SIMULATION)
		{
			mode = sceneManager_ssGroup.MODE.SHOWING_TABLE;
			
			index_round++;
			// With round_number 3, the third simulation raises index_round to 3, and the next
			// press runs the qualifying step instead of another round.
			if(index_round == user.target_simManager.round_number)
			{
				mode = sceneManager_ssGroup.MODE.FINAL;
			}
			
			detailFuncs.refresh_tableInfos();
			yield return StartCoroutine( detailFuncs.IEnum_setAni_toTable() );
		}
		
		else if(mode == sceneManager_ssGroup.MODE.FINAL)
		{
			mode = sceneManager_ssGroup.MODE.READY_TO_NEXT;
			// Kept off during the qualifying animation and re-enabled right after it.
			btn_play.GetComponent<UIButtonMessage>().enabled = false;
			
			yield return StartCoroutine( detailFuncs.IEnum_show_qualifyingAni() );
			
			btn_play.GetComponent<UIButtonMessage>().enabled = true;
		}
		
		else if(mode == sceneManager_ssGroup.MODE.READY_TO_NEXT)
		{
			GameObject betObj = GameObject.Find("0_user");
			ss_user_betManager user_bet = betObj.GetComponent<ss_user_betManager>();
			
			bool is_myTeam_qualified = user_bet.is_myteam_qualified(detailFuncs.qualified_teams);
			bool is_myTeam_1stGroup = user_bet.is_myteam_1st_inGroup();
		
			
			// A lost QUALIFY or WINNER_INGROUP bet shows a popup and stays in READY_TO_NEXT, so
			// another press shows the popup again. A won bet of either kind moves to the bet
			// scene. Other bet modes, and play without betting, go on to the tournament.
			if(user.is_betting_mode == true)
			{
				if(is_myTeam_qualified == false && user_bet.betMODE == ss_user_betManager.BET_MODE.QUALIFY)
				{
					yield return new WaitForSeconds(0.5f);
					StartCoroutine( ok_popupManager.IEnum_show_popup(0.8f, 
						"You lost! "+user_bet.bet_team.team_name+" is eliminated at the group stage.") );
				}
				
				else if(is_myTeam_1stGroup == false && user_bet.betMODE == ss_user_betManager.BET_MODE.WINNER_INGROUP)
				{
					yield return new WaitForSeconds(0.5f);
					StartCoroutine( ok_popupManager.IEnum_show_popup(0.8f, 
						"You lost! "+user_bet.bet_team.team_name+" didn't finish the group stage in the first place.") );
				}
				
				else if(user_bet.betMODE == ss_user_betManager.BET_MODE.QUALIFY ||
					user_bet.betMODE == ss_user_betManager.BET_MODE.WINNER_INGROUP)
				{	user.did_win_justBefore = true;
					user_bet.bet_showingMode = ss_user_betManager.BET_SHOWING_MODE.SEMIFINAL_N_WINNER_AFTER_GROUPGAMES;
					
					yield return StartCoroutine( detailFuncs.IEnum_move_to_nextScene( group_objs, false, btn_play, "5_ss_bet" ) );
				}
				
				else
				{	yield return StartCoroutine( detailFuncs.IEnum_move_to_nextScene( group_objs, false, btn_play, "3_ss_tournament" ) );
				}
			}
			
			else
			{
				yield return StartCoroutine( detailFuncs.IEnum_move_to_nextScene( group_objs, false, btn_play, "3_ss_tournament" ) );
			}
		}
		
		btnObj.GetComponent<UIButtonMessage>().enabled = true;
		yield return null;
	}
	
	private ss_user get_user()
	{
		return GameObject.Find("0_user").GetComponent<ss_user>();
	}
}
