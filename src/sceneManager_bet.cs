using UnityEngine;
using System.Collections;

/// <summary>
/// Bet scene: by bet_showingMode it lists the teams with two odds each, or pays a won bet first.
/// A chosen odd opens the bet popup; a confirmed amount is taken from the gold and the game goes
/// on to nextScene_afterBetting.
/// </summary>
public class sceneManager_bet : MonoBehaviour {

	public GameObject prefab_teamRow;
	public UILabel[] label_oddTitles;
	public Popup_bet_manager popup_bet;
	public Popup_betContinue_manager popup_betContinue;
	public PopupOK_manager popup_ok;

	private ss_user user;
	private ss_user_betManager user_bet;
	private Team_manager[] teams;
	private ss_user_betManager.BET_MODE[] modes;

	void Start () {
		user = GameObject.Find("0_user").GetComponent<ss_user>();
		user_bet = user.gameObject.GetComponent<ss_user_betManager>();
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_resume();

		if(user_bet.bet_showingMode == ss_user_betManager.BET_SHOWING_MODE.QUALIFY_N_1ST_GROUP) {
			make_rows(user.target_simManager.get_allTeams(), ss_user_betManager.BET_MODE.QUALIFY, ss_user_betManager.BET_MODE.WINNER_INGROUP, "To qualify", "1st in group");
		}
		if(user_bet.bet_showingMode == ss_user_betManager.BET_SHOWING_MODE.SEMIFINAL_N_WINNER) {
			make_tournament_rows();
		}
		if(user_bet.bet_showingMode == ss_user_betManager.BET_SHOWING_MODE.SEMIFINAL_N_WINNER_AFTER_GROUPGAMES) {
			popup_betContinue.setInfo_qualify_and_show();
		}
		if(user_bet.bet_showingMode == ss_user_betManager.BET_SHOWING_MODE.ONLY_RESULT) {
			popup_betContinue.setInfo_result_and_show(true);
		}
	}

	/// <summary>
	/// Set_tournament picks the qualified teams (with the competition's qualifier after a group
	/// stage) and plays the knockout once; the tournament scene then shows that same run.
	/// </summary>
	void make_tournament_rows() {
		user.target_simManager.Set_tournament();
		make_rows(user.target_simManager.qualified_team, ss_user_betManager.BET_MODE.SEMIFINAL, ss_user_betManager.BET_MODE.WINNER, "Semifinal", "Winner");
	}

	/// <summary>
	/// One row a team, named after it, with an odd button for each of the two modes.
	/// </summary>
	void make_rows(Team_manager[] row_teams, ss_user_betManager.BET_MODE mode0, ss_user_betManager.BET_MODE mode1, string title0, string title1) {
		teams = row_teams;
		modes = new ss_user_betManager.BET_MODE[] { mode0, mode1 };
		// The semifinal odd is offered only by competitions that bet on the semifinal.
		bool is_showing_odd0 = mode0 != ss_user_betManager.BET_MODE.SEMIFINAL || user.target_simManager.betMode == Simulation_Manager.BET_MODE.WITH_SEMIFINAL;
		label_oddTitles[0].text = title0;
		label_oddTitles[0].gameObject.SetActive(is_showing_odd0);
		label_oddTitles[1].text = title1;

		for(int i = 0; i < teams.Length; i++) {
			GameObject row = Instantiate(prefab_teamRow) as GameObject;
			row.transform.parent = prefab_teamRow.transform.parent;
			row.transform.localScale = Vector3.one;
			Vector3 pos = prefab_teamRow.transform.localPosition;
			pos.y -= 60f * i;
			row.transform.localPosition = pos;
			row.name = teams[i].team_name;
			row.SetActive(true);

			row.transform.Find("sprite_flag").GetComponent<UISprite>().spriteName = teams[i].team_name;
			row.transform.Find("label_name").GetComponent<UILabel>().text = teams[i].team_name;
			row.transform.Find("btn_odd0/label_odd").GetComponent<UILabel>().text = "x " + get_odd(teams[i], mode0);
			row.transform.Find("btn_odd1/label_odd").GetComponent<UILabel>().text = "x " + get_odd(teams[i], mode1);
			row.transform.Find("btn_odd0").gameObject.SetActive(is_showing_odd0);
		}
	}

	float get_odd(Team_manager team, ss_user_betManager.BET_MODE mode) {
		if(mode == ss_user_betManager.BET_MODE.QUALIFY) return team.qualify_odd;
		if(mode == ss_user_betManager.BET_MODE.WINNER_INGROUP) return team.firstGorup_odd;
		if(mode == ss_user_betManager.BET_MODE.SEMIFINAL) return team.semiFinal_odd;
		return team.winner_odd;
	}

	void onClick_odd(GameObject btnObj) {
		for(int i = 0; i < teams.Length; i++) {
			if(teams[i].team_name == btnObj.transform.parent.name) user_bet.bet_team = teams[i];
		}
		user_bet.betMODE = modes[1];
		if(btnObj.name == "btn_odd0") user_bet.betMODE = modes[0];
		user_bet.target_odd = get_odd(user_bet.bet_team, user_bet.betMODE);

		popup_bet.setInfo();
		LeanTweenJ.Move_local_x(popup_bet.gameObject, 0, 0.5f, LeanTweenType.easeOutSine);
	}

	/// <summary>
	/// Takes a whole amount from 1 to the gold; anything else is refused and nothing changes.
	/// </summary>
	IEnumerator onClick_confirm(GameObject btnObj) {
		int money;
		if(int.TryParse(popup_bet.input.value, out money) == false || money < 1 || money > user.gold) {
			StartCoroutine(popup_ok.IEnum_show_popup(0.5f, "Please enter an amount from $ 1 to $ " + user.get_myMoney_inFormat(user.gold) + "."));
			yield break;
		}
		btnObj.GetComponent<UIButtonMessage>().enabled = false;

		user.plusGold(-money);
		user_bet.bet_money = money;
		user.continue_evenTough_lost = false;

		yield return StartCoroutine(IEnum_move_to_nextScene(user.nextScene_afterBetting));
	}

	void onClick_continue() {
		LeanTweenJ.Move_local_x(popup_betContinue.gameObject, 900, 0.5f, LeanTweenType.easeInSine);
		popup_betContinue.dimd_obj.GetComponent<BoxCollider>().enabled = false;
		user.nextScene_afterBetting = "3_ss_tournament";
		make_tournament_rows();
	}

	/// <summary>
	/// Quit and ok of the payout popup: the bet is settled, back to the menu.
	/// </summary>
	void onClick_quit() {
		StartCoroutine(IEnum_move_to_nextScene("1_ss_main"));
	}

	/// <summary>
	/// Drops the competition clone, as the group scene's back does.
	/// </summary>
	IEnumerator onClick_back(GameObject btnObj) {
		btnObj.GetComponent<UIButtonMessage>().enabled = false;
		DestroyImmediate(user.target_simManager.gameObject);
		yield return StartCoroutine(IEnum_move_to_nextScene("1_ss_main"));
	}

	IEnumerator IEnum_move_to_nextScene(string next_scene) {
		LeanTweenJ.Move_local_x(popup_bet.gameObject, 900, 0.3f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(popup_betContinue.gameObject, 900, 0.3f, LeanTweenType.easeInSine);
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_pause();
		yield return new WaitForSeconds(0.3f);

		Resources.UnloadUnusedAssets();
		Application.LoadLevel(next_scene);
	}
}
