/*
 * Fills in and shows the popup for a won bet, reading odd, team and stake from the user's bet
 * manager. The two public entry points only choose which buttons are visible: OK alone for a
 * result, quit and continue for a qualify. Both then share setInformation, which credits the
 * winnings to the user's gold and starts the popup with a 0.6 delay.
 */
using UnityEngine;

/** 우승 or 아웃 or 게임계속 : 유저에게 마지막 경기 결과 물어봄. **/
public class Popup_betContinue_manager : Popup_base_manager {
	public UILabel label_ODD;
	public UISprite spriteTeam;
	public GameObject btn_quit, btn_continue, btn_ok;

	public void setInfo_result_and_show(bool is_finalResult=false) {
		btn_quit.SetActiveRecursively(false);
		btn_continue.SetActiveRecursively(false);
		btn_ok.SetActiveRecursively(true);
		setInformation(is_finalResult);
	}
	public void setInfo_qualify_and_show() {
		btn_quit.SetActiveRecursively(true);
		btn_continue.SetActiveRecursively(true);
		btn_ok.SetActiveRecursively(false);
		setInformation(false);
	}

	void setInformation(bool is_finalResult) {
		ss_user_betManager  userbetManager = GameObject.Find("0_user").GetComponent<ss_user_betManager>();
		ss_user user = GameObject.Find("0_user").GetComponent<ss_user>();

		label_ODD.text = "X " + userbetManager.target_odd.ToString();
		spriteTeam.spriteName = userbetManager.bet_team.team_name;
		if(user.target_simManager.is_wc2018) {
			new MakeEffects().make_shadow(spriteTeam);
			spriteTeam.spriteName = userbetManager.bet_team.team_name+"_wc";
		}

		// Stake times odd is rounded by adding 0.5 before the int cast truncates. For example, 30
		// at 1.85 gives 55.5, plus 0.5 is 56.0, so 56.
		int winMoney = (int)(userbetManager.bet_money * userbetManager.target_odd  + 0.5f); // 딸 돈을 계산. 0.5더한건 반올림 실수값 오류 방지.
		string winMoneyStr = winMoney.ToString();

		string tempStr = "You won $ xxx. You can quit or continue tournament game.";
		tempStr = tempStr.Replace("xxx", winMoneyStr);
		// The final-result text replaces the whole message, so the quit-or-continue wording is
		// dropped.
		if(is_finalResult == true) {
			tempStr = "You won $ xxx. Congratulations!";
			tempStr = tempStr.Replace("xxx", winMoneyStr);
		}
		
		user.plusGold(winMoney); // 이기면 딸 돈을 더해줌.
		
		StartCoroutine(IEnum_show_popup(0.6f, tempStr));
	}
	
}
