/*
 * Prepares the bet prompt from the user's bet manager. It clears the amount input, sets the team
 * logo, using the _wc sprite at 80x80 for the 2018 mode, and writes the bet type with its odd into
 * the label.
 */
using UnityEngine;

public class Popup_bet_manager : MonoBehaviour { /** 베팅하겠냐고 물어보는 팝업, 베팅 금액 입력 **/

	public UISprite srpite_logo;
	public UILabel label_odd;
	public UIInput input;
	bool is_made_shadow;

	public void setInfo() {
		input.value = string.Empty;
		ss_user_betManager userbetManager = GameObject.Find("0_user").GetComponent<ss_user_betManager>();
		srpite_logo.spriteName = userbetManager.bet_team.team_name;
		if(userbetManager.gameObject.GetComponent<ss_user>().target_simManager.is_wc2018 == true) {
			srpite_logo.spriteName = userbetManager.bet_team.team_name+"_wc";
			new MakeEffects().make_sprite_size(80, 80, srpite_logo);
			// is_made_shadow keeps the shadow from being added a second time when setInfo runs
			// again on this instance.
			if(is_made_shadow == false) {
				new MakeEffects().make_shadow(srpite_logo);
				is_made_shadow = true;
			}
		}
		string tempStr = string.Empty;
		// The four checks are independent, and a mode matching none leaves the label empty. For
		// example, WINNER at 3.5 shows "Winner   x 3.5".
		if(userbetManager.betMODE == ss_user_betManager.BET_MODE.WINNER) { tempStr = "Winner   x "; tempStr += userbetManager.target_odd; }
		if(userbetManager.betMODE == ss_user_betManager.BET_MODE.SEMIFINAL) { tempStr = "Semifinal   x "; tempStr += userbetManager.target_odd; }
		if(userbetManager.betMODE == ss_user_betManager.BET_MODE.QUALIFY) { tempStr = "To qualify   x "; tempStr += userbetManager.target_odd; }		
		if(userbetManager.betMODE == ss_user_betManager.BET_MODE.WINNER_INGROUP) { tempStr = "1st in group  x "; tempStr += userbetManager.target_odd; }		
		label_odd.text = tempStr;

	}

}
