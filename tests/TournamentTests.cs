/*
 * Plays Champions League 15-16 through the knockout scene and checks what is on screen at each
 * step. Next advances one step. Cards reads the match cards from the scene manager, and Score
 * formats a score the way a card shows it. The results are compared with the rounds stored in
 * User.target_simManager, whose first, second and final matches decide each tie. Betting tests set
 * Bet fields after Play and before stepping, because the scene reads them when results appear.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The knockout scene 3_ss_tournament, reached from the menu as a player does.</summary>
public class TournamentTests : GameTest {


	static void Next() {
		Driver.Click("btn_next");
		Driver.Wait(10f);
	}

	static tourn_matchOBJ_manager[] Cards() {
		return GameObject.Find("0_SceneManager").GetComponent<sceneManager_tournament>().tourn_matchParent.tourn_matchOBJs
			.Select(c => c.GetComponent<tourn_matchOBJ_manager>()).ToArray();
	}

	static string Score(Match_manager m) { return m.homeTeam_goal + "     -     " + m.awayTeam_goal; }

	static Team_manager Loser(Match_manager m) { return m.ultimate_winner == m.teamHome ? m.teamAway : m.teamHome; }

	[Fact]
	public void Every_round_shows_its_scores_and_winners_then_the_champion() {
		Play("Champions League 15-16");
		Simulation_Manager sim = User.target_simManager;
		foreach (Tournament_round_manager round in sim.tournament_rounds) {
			Next();
			// The first click of a round shows its leg 1 scores. A two-leg round needs a second
			// click for leg 2, and a further click moves on.
			Assert.Equal(round.get_round_matchs1().Select(Score), Cards().Select(c => c.label_vs1.text));
			Match_manager[] deciding = round.get_round_matchs1();
			if (round.is_twoMatch_inTournament) {
				Next();
				deciding = round.get_round_matchs2();
				Assert.Equal(deciding.Select(Score), Cards().Select(c => c.label_vs2.text));
			}
			// The win marker sits at x -243 when the home side wins and at 243 when the away side
			// wins. The penalty mark shows only for ties decided on penalties.
			Assert.Equal(deciding.Select(m => m.ultimate_winner == m.teamHome ? -243f : 243f), Cards().Select(c => c.winPoint_manager.transform.localPosition.x));
			Assert.Equal(deciding.Select(m => m.is_pso), Cards().Select(c => c.winPoint_manager.pso_Obj.activeSelf));
			Next();
		}
		Assert.Equal("Champions:  " + sim.winner_team.team_name, Driver.Find("label_winner").GetComponent<UILabel>().text);
		// Four rounds leave four history objects.
		Assert.Equal(4, UnityStub.Engine.Objects.Count(g => g.name == "historyObj(Clone)"));
		Next();
		Assert.Equal("1_ss_main", Application.loadedLevelName);
	}

	[Fact]
	public void A_lost_winner_bet_offers_quit_or_continue_and_a_won_semifinal_bet_the_payout() {
		Play("Champions League 15-16");
		User.is_betting_mode = true;
		Bet.betMODE = ss_user_betManager.BET_MODE.WINNER;
		Bet.bet_team = Loser(User.target_simManager.tournament_rounds[0].get_round_matchs2()[0]);
		// Three steps play the round of 16's two legs and its result, where the bet team goes out.
		Next(); Next(); Next();
		Assert.Contains("(" + Bet.bet_team.team_name + ") is lost", Driver.Find("popup_betResult/label_msg").GetComponent<UILabel>().text);
		// For a lost winner bet, btn_ok is hidden; the choice is continue or quit.
		Assert.False(Driver.Find("btn_ok").activeSelf);
		Driver.Click("btn_continue");
		Driver.Wait(2f);
		Assert.Equal("QUARTER-FINAL", Cards()[0].label_matchName.text);

		Play("Champions League 15-16");
		User.is_betting_mode = true;
		Bet.betMODE = ss_user_betManager.BET_MODE.SEMIFINAL;
		Bet.bet_team = User.target_simManager.tournament_rounds[1].get_round_matchs2()[0].ultimate_winner;
		// Six steps cover the round of 16 and the quarter-final, three each.
		for (int i = 0; i < 6; i++) Next();
		Assert.Contains("reaches semifinal", Driver.Find("popup_betResult/label_msg").GetComponent<UILabel>().text);
		Assert.True(Driver.Find("btn_quit").activeSelf);
		Assert.Equal("5_ss_bet", User.nextScene_afterTournament);
	}

	[Fact]
	public void Back_and_escape_return_to_the_menu_and_the_next_run_starts_at_the_first_round() {
		Play("Champions League 15-16");
		Next(); Next(); Next();
		Driver.Click("btn_back");
		Driver.Wait(1f);
		Assert.Equal("1_ss_main", Application.loadedLevelName);
		Driver.Click("btn_play");
		Driver.Wait(2f);
		// A fresh run opens at the first round, not where the last one stopped.
		Assert.Equal("ROUND OF 16", Cards()[0].label_matchName.text);
		Driver.Escape();
		Driver.Wait(1f);
		Assert.Equal("1_ss_main", Application.loadedLevelName);
	}

	[Fact]
	public void A_lost_bet_can_be_watched_on_until_the_final_where_a_winner_bet_just_ends() {
		Play("Champions League 15-16");
		detailFunc_tournament detail = GameObject.Find("0_SceneManager").GetComponent<detailFunc_tournament>();
		Bet.betMODE = ss_user_betManager.BET_MODE.WINNER;
		// With 4 rounds, index 3 is the final: a lost winner bet can be watched on before it, but
		// ends there. A semifinal bet gives no result at that point.
		Assert.Equal(sceneManager_tournament.RESULT_MODE.LOST_OUT_OR_CONTINUE, detail.choose_resultCase(2, 4));
		Assert.Equal(sceneManager_tournament.RESULT_MODE.LOST_OUT, detail.choose_resultCase(3, 4));
		Bet.betMODE = ss_user_betManager.BET_MODE.SEMIFINAL;
		Assert.Equal(sceneManager_tournament.RESULT_MODE.NOTHING, detail.choose_resultCase(3, 4));
	}

	[Fact]
	public void A_two_leg_tie_is_won_on_the_return_leg_and_the_final_on_its_single_match() {
		Play("Champions League 15-16");
		Tournament_round_manager[] rounds = User.target_simManager.tournament_rounds;
		Match_manager tie = rounds[0].get_round_matchs2()[0], final = rounds[3].get_round_matchs1()[0];
		Bet.bet_team = tie.ultimate_winner;
		// A two-leg tie is won by the ultimate winner of its second match; the final uses its
		// single match.
		Assert.True(Bet.is_myteam_win_inTournament(0));
		Bet.bet_team = Loser(tie);
		Assert.False(Bet.is_myteam_win_inTournament(0));
		Bet.bet_team = final.ultimate_winner;
		Assert.True(Bet.is_myteam_win_inTournament(3));
		Bet.bet_team = Loser(final);
		Assert.False(Bet.is_myteam_win_inTournament(3));
	}
}
