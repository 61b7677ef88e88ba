/*
 * Tests for the group stage, reached by Play from the menu. Press clicks play and waits until the
 * step's UIButtonMessage is enabled again. PlayRounds presses three times per round, checking the
 * match list, then the scores against each Match_manager's goals, then each table's order against
 * the rules. The theories cover World Cup and Copa América groups and the bet outcomes after the
 * last round. The Copa América top-scorer table and the back and Escape routes have their own
 * tests.
 */
using System.Linq;
using UnityEngine;
using UnityStub;
using Xunit;

/// <summary>The group stage, 2_ss_group, started from the main menu as a player does.</summary>
public class GroupTests : GameTest {

	/// <summary>
	/// Looked up on every use, so it finds the scene manager of whichever scene is currently
	/// loaded.
	/// </summary>
	static sceneManager_ssGroup Scene { get { return GameObject.Find("0_SceneManager").GetComponent<sceneManager_ssGroup>(); } }

	/// <summary>One press of play, then until the step ends (the button is enabled again) and the last labels are set.</summary>
	static void Press() {
		UIButtonMessage play = Scene.btn_play.GetComponent<UIButtonMessage>();
		Driver.Click("btn_play");
		// Polls in steps of 0.25 seconds for at most 40 steps, ten seconds in all. If the button
		// never comes back, Press returns anyway and the caller's asserts fail instead of the test
		// hanging.
		for (int i = 0; i < 40 && !play.enabled; i++) Driver.Wait(0.25f);
		Driver.Wait(1f);
	}

	/// <summary>
	/// The top-scorer table is a group_obj too, so it is left out here.
	/// </summary>
	static group_obj_manager[] Groups { get { return Scene.group_objs.Where(g => !g.is_topScore_table).ToArray(); } }

	/// <summary>Plays every round: matches, replay (scores shown = goals), tables (ranked by the rules).</summary>
	static void PlayRounds() {
		for (int round = 0; round < User.target_simManager.round_number; round++) {
			Press();
			Assert.Equal(sceneManager_ssGroup.MODE.SHOWING_MATCH, Scene.mode);
			Assert.Equal(0f, Groups[0].matchOBJs.transform.localPosition.x);
			Press();
			Assert.Equal(sceneManager_ssGroup.MODE.SHOWING_SIMULATION, Scene.mode);
			foreach (group_obj_manager g in Groups) {
				for (int j = 0; j < 2; j++) {
					// Each group has two matches per round, indexed [round, match].
					Match_manager m = g.groupManager.matchs[round, j];
					Assert.Equal(m.homeTeam_goal + "    -    " + m.awayTeam_goal, g.group_matchObjs[j].label_vs.text);
					// Logo sprite names carry a _wc suffix, which is removed before comparing with
					// the team name.
					Assert.Equal(m.teamHome.team_name, g.group_matchObjs[j].sprite_team1_logo.spriteName.Replace("_wc", ""));
				}
			}
			Press();
			foreach (group_obj_manager g in Groups) {
				var keys = g.group_itemObjs.Select(row => {
					Team_record r = g.groupManager.teams.Single(t => t.team_name == row.label_teamCode.text).teamRecord;
					Assert.Equal(r.point_gained.ToString(), row.label_point.text);
					// The key per row is points, then goal difference, then goals scored, then
					// away goals minus home goals. Tuples compare element by element, so (6, 3, 5,
					// 1) ranks above (6, 2, 7, 0): the difference decides before goals scored are
					// looked at.
					return (r.point_gained, r.goal_made - r.goal_taken, r.goal_made, r.goal_away_made - r.goal_home_made);
				}).ToArray();
				for (int i = 1; i < keys.Length; i++) Assert.True(keys[i - 1].CompareTo(keys[i]) >= 0, g.groupManager.groupName);
			}
		}
		// After the last round the scene is in FINAL, and one more press finishes the stage.
		Assert.Equal(sceneManager_ssGroup.MODE.FINAL, Scene.mode);
		Press();
	}

	[Theory]
	[InlineData("World Cup 2018", 8)]
	[InlineData("Copa América 2016", 4)]
	public void Group_stage_plays_every_round_marks_the_qualified_and_goes_to_the_knockout(string title, int groups) {
		Play(title);
		Assert.Equal("2_ss_group", Application.loadedLevelName);
		Assert.Equal(groups, Groups.Length);
		Assert.Equal(sceneManager_ssGroup.MODE.SHOWING_TABLE, Scene.mode);
		Assert.Equal(0f, Groups[0].tableOBJs.transform.localPosition.x);
		PlayRounds();
		Team_manager[] qualified = GameObject.Find("0_SceneManager").GetComponent<detailFunc_ssGroup>().qualified_teams;
		foreach (group_obj_manager g in Groups) {
			// Both qualifiers send on each group's first two.
			bool[] banners = g.group_itemObjs.Select(row => row.sprite_qualifed.activeSelf && row.sprite_qualifed.transform.localPosition.x == 1f).ToArray();
			Assert.Equal(new[] { true, true, false, false }, banners);
			// Each group's runner-up, ranking[1], must be among the teams passed to the knockout.
			Assert.Contains(g.groupManager.ranking[1], qualified);
		}
		Press();
		Assert.Equal("3_ss_tournament", Application.loadedLevelName);
	}

	[Fact]
	public void Copa_America_shows_its_top_scorers_table_most_goals_first() {
		Play("Copa América 2016");
		// The top-scorer table is the last group_obj. Before any match, row0 is hidden and all its
		// rows are empty.
		group_obj_manager top = Scene.group_objs.Last();
		Assert.True(top.is_topScore_table);
		Assert.True(top.topScore_TableL.activeInHierarchy);
		Assert.Equal(0f, top.tableOBJs.transform.localPosition.x);
		Assert.False(top.tableOBJs.transform.Find("row0").gameObject.activeSelf);
		ScoreRank_table_manager table = top.topScore_TableL.GetComponent<ScoreRank_table_manager>();
		Assert.All(table.label_rows, l => Assert.Equal("", l.text));

		// Two presses show the matches and then the simulation, which fills the table.
		Press(); Press();
		Simulation_Manager sim = User.target_simManager;
		int[] best = sim.get_allPlayers(sim.get_allTeams()).Cast<one_player_manager>()
			.Select(p => p.scores_in_thisGame).Where(n => n > 0).OrderByDescending(n => n).Take(5).ToArray();
		Assert.NotEmpty(best);
		// The last word of each row is parsed as the goal count. For example, a row ending in "3"
		// must match the third-highest score when that is 3.
		Assert.Equal(best, table.label_rows.Take(best.Length).Select(l => int.Parse(l.text.Split(' ').Last())));
	}

	[Theory]
	[InlineData(ss_user_betManager.BET_MODE.QUALIFY, 3, "is eliminated at the group stage.")]
	[InlineData(ss_user_betManager.BET_MODE.WINNER_INGROUP, 1, "didn't finish the group stage in the first place.")]
	[InlineData(ss_user_betManager.BET_MODE.QUALIFY, 0, "5_ss_bet")]
	[InlineData(ss_user_betManager.BET_MODE.WINNER_INGROUP, 0, "5_ss_bet")]
	[InlineData(ss_user_betManager.BET_MODE.WINNER, 3, "3_ss_tournament")]
	public void Betting_after_the_group_stage(ss_user_betManager.BET_MODE mode, int place, string outcome) {
		Play("EURO 2016 Betting");
		Assert.Equal("5_ss_bet", Application.loadedLevelName);
		ss_user_betManager bet = User.GetComponent<ss_user_betManager>();
		bet.betMODE = mode; bet.bet_money = 100; bet.target_odd = 1.5f;
		// nextScene_afterBetting is the scene a confirmed bet would open, loaded here without
		// going through the bet popup.
		Application.LoadLevel(User.nextScene_afterBetting);
		Driver.Wait(2f);
		PlayRounds();
		// The team is chosen by its final place, so the outcome is known.
		bet.bet_team = User.target_simManager.all_group[2].ranking[place];
		Press();
		if (outcome.EndsWith(".")) {
			Assert.Equal("2_ss_group", Application.loadedLevelName);
			Assert.Equal("You lost! " + bet.bet_team.team_name + " " + outcome, Scene.ok_popupManager.label_msg.text);
			// The loss popup slides in to x 0 and, after OK, back out to x 900.
			Assert.Equal(0f, Scene.ok_popupManager.transform.localPosition.x);
			Driver.Click("btn_ok");
			Driver.Wait(1f);
			Assert.Equal(900f, Scene.ok_popupManager.transform.localPosition.x);
		}
		else {
			Assert.Equal(outcome, Application.loadedLevelName);
			Assert.Equal(outcome == "5_ss_bet", User.did_win_justBefore);
		}
	}

	[Fact]
	public void Back_button_and_Escape_return_to_the_menu() {
		Play("World Cup 2018");
		Driver.Click("btn_back");
		Driver.Wait(1f);
		Assert.Equal("1_ss_main", Application.loadedLevelName);
		Assert.True(User.target_simManager == null);
		Driver.Click("btn_play");
		Driver.Wait(2f);
		Assert.Equal("2_ss_group", Application.loadedLevelName);
		Driver.Escape();
		Driver.Wait(1f);
		Assert.Equal("1_ss_main", Application.loadedLevelName);
	}
}
