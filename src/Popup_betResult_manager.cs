/*
 * Shows the bet-result popup at the end of a tournament round. show_popup reads the scene
 * manager's resultMode and picks the message and which buttons are visible. It also records on the
 * user object the scene to go to afterwards, then opens the popup after half a second. Quit and
 * continue both hand scene loading to detailFunc_tournament's coroutine: quit goes to the recorded
 * scene and continue reloads the current one. Start must have run before show_popup, since it
 * fills the three references used there.
 */
using UnityEngine;

public class Popup_betResult_manager : Popup_base_manager 
{
	public GameObject btnOk;
	public GameObject btnQuit;
	public GameObject btnContinue;
	
	private sceneManager_tournament sceneManager;
	private ss_user	user;
	private ss_user_betManager user_bet;
	//=================================================================
	void Start () 
	{
		sceneManager = GameObject.Find("0_SceneManager").GetComponent<sceneManager_tournament>();
		
		user = GameObject.Find("0_user").GetComponent<ss_user>();
		user_bet = user.gameObject.GetComponent<ss_user_betManager>();	
	}
	
	public void show_popup()
	{	
		string message = string.Empty;
		
		// All three buttons are hidden first, so a resultMode not matched below, such as NOTHING,
		// opens the popup with an empty message and no buttons.
		btnOk.SetActiveRecursively(false);
		btnQuit.SetActiveRecursively(false);
		btnContinue.SetActiveRecursively(false);
		
		
		if( sceneManager.resultMode == sceneManager_tournament.RESULT_MODE.LOST_OUT )
		{	
			message = "Your team ("+user_bet.bet_team.team_name+") is lost.";
			user.nextScene_afterTournament = "1_ss_main";
			btnOk.SetActiveRecursively(true);
		}
		
		if( sceneManager.resultMode == sceneManager_tournament.RESULT_MODE.LOST_OUT_OR_CONTINUE )
		{	
			message = "Your team ("+user_bet.bet_team.team_name+") is lost.";
			message += " You can quit or continue the tournament.";
			user.nextScene_afterTournament = "1_ss_main";
			btnQuit.SetActiveRecursively(true);
			btnContinue.SetActiveRecursively(true);
		}
		
		if( sceneManager.resultMode == sceneManager_tournament.RESULT_MODE.WIN_OUT_OR_CONTINUE )
		{	
			message = "Great! Your team ("+user_bet.bet_team.team_name+") reaches semifinal.";
			message += " You can quit or continue the tournament.";
		
			user.nextScene_afterTournament = "5_ss_bet";
			user_bet.bet_showingMode = ss_user_betManager.BET_SHOWING_MODE.ONLY_RESULT;
			btnQuit.SetActiveRecursively(true);
			btnContinue.SetActiveRecursively(true);
		}
		
		
		StartCoroutine( IEnum_show_popup(0.5f, message) );
	}
	
	void onClick_quit()
	{
		detailFunc_tournament detailFuncs = sceneManager.gameObject.GetComponent<detailFunc_tournament>();
		StartCoroutine( detailFuncs.IEnum_move_to_nextScene( user.nextScene_afterTournament ) );
	}
	
	void onClick_continue()
	{
		detailFunc_tournament detailFuncs = sceneManager.gameObject.GetComponent<detailFunc_tournament>();
		StartCoroutine( detailFuncs.IEnum_move_to_nextScene( Application.loadedLevelName ) );
	}
}
