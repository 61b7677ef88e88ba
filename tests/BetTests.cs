/*
 * Tests for the betting scene. Most tests start a competition with Play, act through Driver clicks
 * and typed amounts, then check the labels, the gold in User and in PlayerPrefs, the fields of
 * Bet, and which scene is loaded. LoadPayout fills Bet directly and reloads 5_ss_bet, so the
 * payout screen runs without any matches being played. The last test builds a club competition
 * from its prefab instead of going through the menu.
 */
using System.Linq;
using UnityEngine;
using UnityStub;
using Xunit;

/// <summary>The bet scene, 5_ss_bet.</summary>
public class BetTests : GameTest {

	/// <summary>Loads 5_ss_bet as the group and knockout scenes do after a won bet.</summary>
	static void LoadPayout(ss_user_betManager.BET_SHOWING_MODE mode, string team, float odd) {
		// Every bet here is 100 gold, so the odd sets the payout directly: 2.35 pays 235 and 1.01
		// pays 101. The showing mode decides which payout screen the scene opens.
		Bet.bet_showingMode = mode;
		Bet.bet_team = User.target_simManager.get_allTeams().First(t => t.team_name == team);
		Bet.betMODE = ss_user_betManager.BET_MODE.QUALIFY;
		Bet.bet_money = 100;
		Bet.target_odd = odd;
		// The second of waiting lets the loaded scene run its frames before the tests read its
		// popups and gold.
		Engine.LoadLevelNow("5_ss_bet");
		Driver.Wait(1f);
	}

	[Fact]
	public void QualifyBetIsTakenFromTheGoldAndTheGroupStageFollows() {
		Play("EURO 2016 Betting");
		Assert.Equal("5_ss_bet", Application.loadedLevelName);
		// Counts the competition's teams that have a row under "rows/". All 24 EURO 2016 teams
		// must be listed.
		Assert.Equal(24, User.target_simManager.get_allTeams().Count(t => Driver.Find("rows/" + t.team_name) != null));
		// btn_odd1 holds the winner odd, and btn_odd0 the qualify odd (x 1.03 below), or the
		// semifinal odd in the knockout test.
		Assert.Equal("x 1.86", Text("Germany/btn_odd1/label_odd"));

		Driver.Click("Germany/btn_odd0");
		Assert.Equal("To qualify   x 1.03", Text("popup_bet/label_odd"));
		Driver.Type("input_money", "100");
		Driver.Click("btn_confirm");

		// The starting 500 minus the 100 staked gives 400. The new total must also be saved to
		// PlayerPrefs at once.
		Assert.Equal(400, User.gold);
		Assert.Equal(400, PlayerPrefs.GetInt("gold"));
		Assert.Equal(100, Bet.bet_money);
		Assert.Equal("Germany", Bet.bet_team.team_name);
		Assert.Equal(ss_user_betManager.BET_MODE.QUALIFY, Bet.betMODE);
		Assert.Equal("2_ss_group", Application.loadedLevelName);
	}

	[Fact]
	public void EmptyWrongOrTooLargeAmountsAreRefused() {
		Play("EURO 2016 Betting");
		Driver.Click("France/btn_odd1");
		// An empty amount, a non-number, more than the 500 gold held, and zero all hit the same
		// range message. Gold and scene stay unchanged, and OK closes the popup before the next
		// try.
		foreach (string amount in new[] { "", "12a", "501", "0" }) {
			Driver.Type("input_money", amount);
			Driver.Click("btn_confirm");
			Assert.Equal("Please enter an amount from $ 1 to $ 500.", Text("popup_ok/label_msg"));
			Assert.Equal(500, User.gold);
			Assert.Equal("5_ss_bet", Application.loadedLevelName);
			Driver.Click("popup_ok/btn_ok");
		}
		Driver.Click("btn_back");
		Assert.Equal("1_ss_main", Application.loadedLevelName);
	}

	[Fact]
	public void FinalResultPaysTheRoundedWinAndOkReturnsToTheMenu() {
		Play("EURO 2016 Betting");
		LoadPayout(ss_user_betManager.BET_SHOWING_MODE.ONLY_RESULT, "Spain", 2.35f);

		Assert.Equal("You won $ 235. Congratulations!", Text("popup_betContinue/label_msg"));
		Assert.Equal(735, User.gold);
		Assert.False(Driver.Find("btn_continue").activeInHierarchy);
		Driver.Click("popup_betContinue/btn_ok");
		Assert.Equal("1_ss_main", Application.loadedLevelName);
	}

	[Fact]
	public void WonGroupBetPaysThenContinueBetsOnTheQualifiedTeams() {
		Play("EURO 2016 Betting");
		// Three calls play all three group rounds, so qualified teams exist when Continue is
		// pressed.
		for (int i = 0; i < 3; i++) User.target_simManager.Go_round_all();
		User.continue_evenTough_lost = true;
		LoadPayout(ss_user_betManager.BET_SHOWING_MODE.SEMIFINAL_N_WINNER_AFTER_GROUPGAMES, "Germany", 1.01f);

		// 500 + 100 × 1.01 = 601. Because continue_evenTough_lost is set, the scene shows Quit and
		// Continue instead of the OK button.
		Assert.Equal(601, User.gold);
		Assert.True(Driver.Find("btn_quit").activeInHierarchy);
		Assert.False(Driver.Find("popup_betContinue/btn_ok").activeInHierarchy);
		Driver.Click("btn_continue");

		Simulation_Manager sim = User.target_simManager;
		// The qualifier is asked again for its 16 teams, and exactly these must get rows.
		Team_manager[] qualified = sim.GetComponent<Qualifeid_manager_forEURO2016>().choose_qualifiedTeam(sim, 16);
		Assert.Equal(16, sim.get_allTeams().Count(t => Driver.Find("rows/" + t.team_name) != null));
		Assert.All(qualified, t => Assert.NotNull(Driver.Find("rows/" + t.team_name)));
		Team_manager team = qualified[0];
		Assert.Equal("x " + team.semiFinal_odd, Text(team.team_name + "/btn_odd0/label_odd"));

		Driver.Click(team.team_name + "/btn_odd1");
		Assert.Equal(ss_user_betManager.BET_MODE.WINNER, Bet.betMODE);
		Assert.Equal(team.winner_odd, Bet.target_odd);
		Driver.Type("input_money", "50");
		Driver.Click("btn_confirm");
		// 601 − 50 = 551. Placing the new bet also clears continue_evenTough_lost.
		Assert.Equal(551, User.gold);
		Assert.False(User.continue_evenTough_lost);
		Assert.Equal("3_ss_tournament", Application.loadedLevelName);
	}

	[Fact]
	public void TournamentOnlyCompetitionWithoutSemifinalBetsOffersTheWinnerOddOnly() {
		// Skips the menu: the ChampsLeagu 1516 prefab is cloned under 0_user and made the target,
		// and its bet mode is set before 5_ss_bet loads.
		Driver.Start();
		GameObject clone = Object.Instantiate(Prefabs.Competitions.First(c => c.name == "ChampsLeagu 1516")) as GameObject;
		clone.transform.parent = GameObject.Find("0_user").transform;
		User.target_simManager = clone.GetComponent<Simulation_Manager>();
		User.target_simManager.betMode = Simulation_Manager.BET_MODE.WITHOUTH_SEMIFINAL;
		Bet.bet_showingMode = ss_user_betManager.BET_SHOWING_MODE.SEMIFINAL_N_WINNER;
		Driver.Wait(0.1f);
		Engine.LoadLevelNow("5_ss_bet");
		Driver.Wait(1f);

		Team_manager[] teams = User.target_simManager.qualified_team;
		Assert.Equal(16, teams.Length);
		// In WITHOUTH_SEMIFINAL mode, none of the 16 qualified teams shows the semifinal button.
		// Only the winner odd can be chosen.
		Assert.All(teams, t => Assert.False(Driver.Find(t.team_name + "/btn_odd0").activeInHierarchy));
		Driver.Click(teams[3].team_name + "/btn_odd1");
		Assert.Equal(ss_user_betManager.BET_MODE.WINNER, Bet.betMODE);
		Assert.Equal("Winner   x " + teams[3].winner_odd, Text("popup_bet/label_odd"));
	}
}
