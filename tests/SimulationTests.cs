/*
 * Builds teams, groups and competitions directly as components, without loading a scene, and
 * checks the simulation rules. Team and Groups make Team_manager objects with fresh records. Tests
 * fill in records or call the round, qualifier and tournament methods, then compare team names
 * joined by Names. Each test calls Engine.Reset first, so objects left by earlier tests do not
 * affect it. Several tests repeat random matches many times and then require every outcome to have
 * appeared at least once.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStub;
using Xunit;

public class SimulationTests : GameTest
{
	/// <summary>
	/// Power defaults to 80. Each team gets a new Team_record, so all counters start at their
	/// defaults.
	/// </summary>
	static Team_manager Team(string name, int power = 80, Transform parent = null)
	{
		GameObject obj = new GameObject(name);
		if (parent != null)
			obj.transform.parent = parent;
		Team_manager team = obj.AddComponent<Team_manager>();
		team.team_name = name;
		team.teamPW = power;
		team.teamRecord = new Team_record();
		return team;
	}

	static string Names(IEnumerable<Team_manager> teams)
	{
		// Joins names with spaces so a whole order can be compared as one string, such as "A1 B2".
		return string.Join(" ", teams.Select(t => t.team_name));
	}

	// Groups "A", "B"... of teams "A1".."A4", ranked in that order.
	static Simulation_Manager Groups(int count)
	{
		Simulation_Manager sim = new GameObject("Cup").AddComponent<Simulation_Manager>();
		sim.all_group = new Group_Manager[count];
		for (int i = 0; i < count; i++)
		{
			// The letter for group i is 'A' + i, so group 0 is "A" and group 5 is "F".
			GameObject obj = new GameObject(((char)('A' + i)).ToString());
			obj.transform.parent = sim.transform;
			Group_Manager group = obj.AddComponent<Group_Manager>();
			group.groupName = obj.name;
			group.teams = Enumerable.Range(1, 4).Select(n => Team(obj.name + n, 80, obj.transform)).ToArray();
			foreach (Team_manager team in group.teams)
				team.myGroup = group;
			// The ranking is the same array object as teams, not a copy, so both list A1..A4 in
			// the same order.
			group.ranking = group.teams;
			sim.all_group[i] = group;
		}
		return sim;
	}

	[Fact]
	public void Competitions_are_built_in_menu_order_and_a_Copa_clone_plays_to_a_champion()
	{
		Engine.Reset();
		// The flag is on only while Build runs, so the roots are created in prefab-building mode
		// and later tests build ordinary objects.
		Engine.BuildingPrefabs = true;
		GameObject[] roots = CompetitionData.Build();
		Engine.BuildingPrefabs = false;
		Simulation_Manager[] sims = roots.Select(r => r.GetComponent<Simulation_Manager>()).ToArray();
		Assert.Equal("World Cup 2018|EURO 2016|EURO 2016 Betting|Copa América 2016|ChampsLeagu 1516|EUROPA LEAGUE 15-16|RANKING",
			string.Join("|", roots.Select(r => r.name)));
		Assert.Equal(new[] { 8, 6, 6, 4, 0, 0, 0 }, sims.Select(s => s.all_group.Length));
		// Only the two club competitions start from a qualified list, of 16 and 32 teams. The
		// others start from groups.
		Assert.Equal(new[] { 0, 0, 0, 0, 16, 32, 0 }, sims.Select(s => s.qualified_team.Length));
		Assert.All(sims.SelectMany(s => s.all_group), g => Assert.Equal(4, g.teams.Length));

		// Index 3 is the Copa root. Its clone runs one frame before the test reads squads and
		// plays rounds.
		Simulation_Manager copa = ((GameObject)Object.Instantiate(roots[3])).GetComponent<Simulation_Manager>();
		Engine.Frame();
		// 4 groups of 4 teams give 16 teams, each fielding 11 players.
		Assert.Equal(16 * 11, copa.get_allPlayers(copa.get_allTeams()).Count);
		for (int i = 0; i < 3; i++)
			Assert.True(copa.Go_round_all());
		// Each group of four plays three rounds, so a fourth call reports that nothing is left to
		// play.
		Assert.False(copa.Go_round_all());
		copa.Set_tournament();
		Assert.Equal(8, copa.qualified_team.Distinct().Count());
		// 8 qualifiers need three knockout rounds: 8 to 4, 4 to 2, 2 to 1.
		Assert.Equal(3, copa.tournament_rounds.Length);
		Assert.Contains(copa.winner_team, copa.get_allTeams());
	}

	[Fact]
	public void Group_ranks_by_points_then_goal_difference_goals_and_away_goals()
	{
		Engine.Reset();
		Group_Manager group = new GameObject("Group").AddComponent<Group_Manager>();
		Team_manager Record(string name, int points, int made, int taken, int home, int away)
		{
			Team_manager team = Team(name);
			team.teamRecord.point_gained = points;
			team.teamRecord.goal_made = made;
			team.teamRecord.goal_taken = taken;
			team.teamRecord.goal_home_made = home;
			team.teamRecord.goal_away_made = away;
			return team;
		}
		// Worked order: P has 4 points and leads despite conceding more. D has the best
		// difference, +2. G, W and H are all +1, and G scored most with 6. W and H are equal at
		// 5-4, and W has more away goals, 3 against 1.
		Team_manager most_points = Record("P", 4, 1, 3, 1, 0);
		Team_manager best_difference = Record("D", 3, 2, 0, 2, 0);
		Team_manager most_goals = Record("G", 3, 6, 5, 3, 3);
		Team_manager more_away = Record("W", 3, 5, 4, 2, 3);
		Team_manager fewer_away = Record("H", 3, 5, 4, 4, 1);
		// The teams are listed worst first, so the expected order cannot come from the input
		// order.
		group.teams = new[] { fewer_away, more_away, most_goals, best_difference, most_points };

		Assert.Equal("P D G W H", Names(group.Get_result_untilNow()));
		Assert.Equal(new[] { 4, 3, 2, 1, 0 }, group.teams.Select(t => t.teamRecord.ranking_inGroup));
	}

	[Fact]
	public void Group_plays_its_schedule_once_and_books_every_match()
	{
		Engine.Reset();
		Simulation_Manager sim = Groups(1);
		// Each entry is one round of two matches, given as index pairs. The three rounds cover all
		// six pairings of four teams.
		sim.round_schedule = new[] { "0-1 2-3", "0-2 3-1", "3-0 1-2" };
		Group_Manager group = sim.all_group[0];
		for (int i = 0; i < 3; i++)
			Assert.True(group.go_round());
		Assert.False(group.go_round());

		List<Match_manager> matchs = new List<Match_manager>();
		for (int i = 0; i < 3; i++)
			matchs.AddRange(new[] { group.matchs[i, 0], group.matchs[i, 1] });
		// Sorting each pair's names makes home and away irrelevant, so six distinct pairs means no
		// pairing was played twice.
		Assert.Equal(6, matchs.Select(m => string.Join("", new[] { m.teamHome.team_name, m.teamAway.team_name }.OrderBy(n => n))).Distinct().Count());
		foreach (Team_manager team in group.teams)
		{
			var home = matchs.Where(m => m.teamHome == team).ToList();
			var away = matchs.Where(m => m.teamAway == team).ToList();
			int made_home = home.Sum(m => m.homeTeam_goal), made_away = away.Sum(m => m.awayTeam_goal);
			int wins = home.Count(m => m.homeTeam_goal > m.awayTeam_goal) + away.Count(m => m.awayTeam_goal > m.homeTeam_goal);
			int draws = matchs.Count(m => (m.teamHome == team || m.teamAway == team) && m.homeTeam_goal == m.awayTeam_goal);
			Team_record r = team.teamRecord;
			// Each team plays three matches, so losses are 3 - wins - draws. Points are 3 per win
			// and 1 per draw.
			Assert.Equal((wins, draws, 3 - wins - draws, 3 * wins + draws), (r.win_count, r.draw_count, r.lose_count, r.point_gained));
			Assert.Equal((made_home, made_away, made_home + made_away), (r.goal_home_made, r.goal_away_made, r.goal_made));
			Assert.Equal(home.Sum(m => m.awayTeam_goal) + away.Sum(m => m.homeTeam_goal), r.goal_taken);
		}
	}

	[Fact]
	public void World_Cup_and_Copa_pair_winners_with_runners_up()
	{
		Engine.Reset();
		Simulation_Manager wc = Groups(8);
		// Pairs are adjacent names: the winner of A meets the runner-up of B, C's winner meets D's
		// runner-up, and so on, then the same with each pair of groups swapped.
		Assert.Equal("A1 B2 C1 D2 E1 F2 G1 H2 B1 A2 D1 C2 F1 E2 H1 G2",
			Names(wc.gameObject.AddComponent<Qualified_manager_WC>().choose_qualifiedTeam(wc, 16)));
		Simulation_Manager copa = Groups(4);
		Assert.Equal("A1 B2 D1 C2 B1 A2 C1 D2",
			Names(copa.gameObject.AddComponent<Qualified_manager_COPA2016>().choose_qualifiedTeam(copa, 8)));
	}

	[Fact]
	public void EURO_places_the_four_best_thirds_as_UEFA_table_says()
	{
		Engine.Reset();
		// The groups whose thirds go through, then the thirds that meet the winners of A, B, C, D.
		string[] table = { "ABCD CDAB", "ABCE CABE", "ABCF CABF", "ABDE DABE", "ABDF DABF", "ABEF EABF",
			"ACDE CDAE", "ACDF CDAF", "ACEF CAFE", "ADEF DAFE", "BCDE CDBE", "BCDF CDBF", "BCEF ECBF",
			"BDEF EDBF", "CDEF CDFE" };
		foreach (string row in table)
		{
			Simulation_Manager sim = Groups(6);
			foreach (Group_Manager group in sim.all_group)
			{
				Team_record third = group.ranking[2].teamRecord;
				third.point_gained = 3;
				// All six thirds get 3 points. The four listed groups' thirds score 2 goals
				// instead of 1, so they are the best four.
				third.goal_made = row.Substring(0, 4).Contains(group.groupName) ? 2 : 1;
			}
			Team_manager[] bracket = sim.gameObject.AddComponent<Qualifeid_manager_forEURO2016>().choose_qualifiedTeam(sim, 16);
			// Characters 5 to 8 of a row are the thirds facing A1, B1, C1 and D1. For "ABCD CDAB"
			// that means A1-C3, B1-D3, C1-A3 and D1-B3.
			Assert.Equal($"A2 C2 D1 {row[8]}3 B1 {row[6]}3 F1 E2 C1 {row[7]}3 E1 D2 A1 {row[5]}3 B2 F2", Names(bracket));
		}
	}

	[Fact]
	public void Single_knockout_is_decided_in_regular_time_extra_time_or_on_penalties()
	{
		Engine.Reset();
		Team_manager home = Team("Home"), away = Team("Away");
		int regular = 0, extra = 0, penalties = 0;
		for (int i = 0; i < 300; i++)
		{
			Tournament_round_manager round = new Tournament_round_manager();
			round.set_initialize(new[] { home, away }, false);
			Team_manager winner = round.go_simulation()[0];
			Match_manager m = round.get_round_matchs1()[0];
			// Goals are stored as one flag per minute, so counting the true entries must give the
			// same totals as the score fields.
			int h = m.home_goal.Count(g => g), a = m.away_goal.Count(g => g);
			Assert.Equal((h, a), (m.homeTeam_goal, m.awayTeam_goal));
			Assert.Same(winner, m.ultimate_winner);
			if (h != a)
				Assert.Same(h > a ? home : away, winner);
			if (!m.is_overTime)
			{
				regular++;
				Assert.Equal(90, m.home_goal.Length);
				Assert.NotEqual(h, a);
				continue;
			}
			Assert.Equal(120, m.home_goal.Length);
			// Extra time only comes after a level 90 minutes. If the score is still level after
			// 120 minutes, the penalty winner decides.
			Assert.Equal(m.home_goal.Take(90).Count(g => g), m.away_goal.Take(90).Count(g => g));
			if (m.is_pso)
			{
				penalties++;
				Assert.Equal(h, a);
				Assert.Same(m.pso_winner, winner);
			}
			else
			{
				extra++;
				Assert.NotEqual(h, a);
			}
		}
		// The match is random, so the loop runs 300 times and requires all three outcomes to
		// appear.
		Assert.True(regular > 0 && extra > 0 && penalties > 0, $"{regular} {extra} {penalties}");
	}

	[Fact]
	public void Two_leg_tie_goes_on_aggregate_then_away_goals_then_extra_time()
	{
		Engine.Reset();
		Team_manager first_home = Team("A"), first_away = Team("B");
		int aggregate = 0, away_goals = 0, extra = 0;
		for (int i = 0; i < 400; i++)
		{
			Tournament_round_manager round = new Tournament_round_manager();
			round.set_initialize(new[] { first_home, first_away }, true);
			Team_manager winner = round.go_simulation()[0];
			Match_manager leg1 = round.get_round_matchs1()[0], leg2 = round.get_round_matchs2()[0];
			Assert.Same(winner, leg2.ultimate_winner);
			// leg 2 keeps leg 1's sides: its teamHome (A) plays away.
			int a_away = leg2.home_goal.Take(90).Count(g => g), b_away = leg1.awayTeam_goal;
			int a_total = leg1.homeTeam_goal + a_away, b_total = b_away + leg2.away_goal.Take(90).Count(g => g);
			if (a_total != b_total)
			{
				aggregate++;
				Assert.Same(a_total > b_total ? first_home : first_away, winner);
			}
			else if (a_away != b_away)
			{
				away_goals++;
				Assert.Same(a_away > b_away ? first_home : first_away, winner);
			}
			else
			{
				extra++;
				Assert.NotNull(winner);
			}
			// Leg 2 goes to extra time exactly when both the aggregate and the away goals are
			// level.
			Assert.Equal(a_total == b_total && a_away == b_away, leg2.is_overTime);
		}
		Assert.True(aggregate > 0 && away_goals > 0 && extra > 0, $"{aggregate} {away_goals} {extra}");
	}

	[Fact]
	public void Tournament_of_32_16_8_or_4_teams_plays_every_round_down_to_the_winner()
	{
		Engine.Reset();
		foreach (int count in new[] { 32, 16, 8, 4 })
		{
			// Strength rises with the index (60 + i), so the teams are not all equal.
			Team_manager[] field = Enumerable.Range(0, count).Select(i => Team("T" + i, 60 + i)).ToArray();
			Tournament_Manager manager = new GameObject("Cup").AddComponent<Tournament_Manager>();
			Tournament_round_manager[] rounds = manager.Set_all_tournaments(field, false);
			// Each round halves the field: 32 teams need 5 rounds, 4 teams need 2.
			Assert.Equal((int)System.Math.Log2(count), rounds.Length);
			foreach (Tournament_round_manager round in rounds)
			{
				Match_manager[] matchs = round.get_round_matchs1();
				// Without a redraw, each round pairs the previous winners in order: T0-T1, T2-T3,
				// and so on.
				Assert.Equal(Names(field), Names(matchs.SelectMany(m => new[] { m.teamHome, m.teamAway })));
				field = matchs.Select(m => m.ultimate_winner).ToArray();
			}
			Assert.Same(field.Single(), manager.winner);
		}
	}

	[Fact]
	public void Redrawn_two_leg_tournament_keeps_every_team_through_each_round()
	{
		Engine.Reset();
		bool redrawn = false;
		for (int run = 0; run < 10; run++)
		{
			Team_manager[] field = Enumerable.Range(0, 16).Select(i => Team("T" + i)).ToArray();
			Tournament_round_manager[] rounds = new GameObject("Cup").AddComponent<Tournament_Manager>().Set_all_tournaments(field, true, true);
			Assert.Equal(4, rounds.Length);
			for (int i = 0; i < rounds.Length; i++)
			{
				Match_manager[] matchs = rounds[i].get_round_matchs1();
				Team_manager[] drawn = matchs.SelectMany(m => new[] { m.teamHome, m.teamAway }).ToArray();
				// Sorted comparison: a redraw may reorder the teams but must keep exactly the
				// previous winners.
				Assert.Equal(Names(field.OrderBy(t => t.team_name)), Names(drawn.OrderBy(t => t.team_name)));
				redrawn |= Names(field) != Names(drawn);
				bool last = i == rounds.Length - 1;
				// The final is a single match, so its winners come from the first set of matches.
				// Earlier rounds are decided on the second leg.
				field = (last ? matchs : rounds[i].get_round_matchs2()).Select(m => m.ultimate_winner).ToArray();
			}
		}
		// Over ten runs of four rounds, at least one draw must differ from the plain winners'
		// order.
		Assert.True(redrawn);
	}

	[Fact]
	public void Team_squard_reads_the_competition_squad_and_draws_outfield_scorers()
	{
		Engine.Reset();
		Simulation_Manager sim = new GameObject("Copa").AddComponent<Simulation_Manager>();
		sim.squard_txt_folder = "squad_copa2016";
		GameObject group = new GameObject("Group B");
		group.transform.parent = sim.transform;
		// The team sits under a group object under the simulation manager, the same nesting that
		// Groups builds.
		Team_squard squad = Team("Brazil", 85, group.transform).gameObject.AddComponent<Team_squard>();
		Assert.Equal(11, squad.best_eleven.Length);
		for (int i = 0; i < 50; i++)
			squad.get_random_scorer();
		Assert.Equal(50, squad.best_eleven.Sum(p => p.scores_in_thisGame));
		// Fifty draws give exactly fifty goals, and none of them goes to the goalkeeper.
		Assert.Equal(0, squad.best_eleven.Single(p => p.position == "GK").scores_in_thisGame);

		sim.squard_txt_folder = "";
		// With no squad folder set, a draw gives back an empty scorer name.
		Assert.Equal("", Team("Haiti", 52, group.transform).gameObject.AddComponent<Team_squard>().get_random_scorer());
	}
}
