/*
 * Runs the test scenes and checks what their scripts print to the console and what they store.
 * Printed redirects Console output around one action and returns it as lines. Odd finds one team's
 * line and reads one named value from it. The remaining checks read components found through
 * Driver or GameObject.Find.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TestScenesTests : GameTest
{
	// What the scripts print while run does its part.
	static string[] Printed(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The finally block restores the console even if the action throws, so later output is not
		// lost.
		try { run(); }
		finally { Console.SetOut(console); }
		return output.ToString().Split(Environment.NewLine);
	}

	static float Odd(string[] lines, string team, string kind)
	{
		// A team's line starts with its name and two spaces. Each field is "kind value", so
		// "qualify 0.5" gives 0.5, parsed with invariant culture.
		string[] words = lines.Single(l => l.StartsWith(team + "  ")).Split("  ");
		return float.Parse(words.Single(w => w.StartsWith(kind + " ")).Substring(kind.Length + 1), CultureInfo.InvariantCulture);
	}

	[Fact]
	public void Odds_run_plays_twenty_runs_then_prints_a_line_of_odds_a_team()
	{
		string[] odds = Printed(() =>
		{
			Driver.Start("test_odds");
			Driver.Click("btn_go");
			Driver.Wait(5f);
		}).Where(l => l.Contains("  winner ")).ToArray();

		Assert.Equal(20, Driver.Find("0_user").GetComponent<test_user>().tournament_test_index);
		Assert.Equal(16, odds.Select(l => l.Substring(0, l.IndexOf("  "))).Distinct().Count());
		// Sixteen lines with sixteen distinct names means one odds line per team.
		Assert.Equal(16, odds.Length);
		// The stronger side gets a smaller qualify value.
		Assert.True(Odd(odds, "Argentina", "qualify") < Odd(odds, "Haiti", "qualify"));
	}

	[Fact]
	public void Vote_tournament_counts_winner_and_semifinalists_and_is_false_on_the_last_run()
	{
		Driver.Start("test_odds");
		Simulation_Manager sim = Driver.Find("0_SceneManager").GetComponent<SceneManager_test>().simulation_manager;
		sim.Go_round_all();
		sim.Go_round_all();
		sim.Go_round_all();
		sim.Set_tournament();
		test_user user = Driver.Find("0_user").GetComponent<test_user>();
		// Two runs are set up, so the second Vote_tournament call is the last and returns false.
		user.initialize(16, 2);

		Assert.True(user.Vote_tournament(sim.get_allTeams(), sim.winner_team, sim));
		Assert.False(user.Vote_tournament(sim.get_allTeams(), sim.winner_team, sim));
		user.Vote_round(sim);
		user.Vote_round(sim);
		string[] odds = Printed(() => user.calculate_odds(2));

		// The same tournament was counted in both runs, so a result it had scores 1 for the team
		// that had it.
		Assert.Equal(1f, Odd(odds, sim.winner_team.team_name, "winner"));
		Assert.Equal(4, sim.get_allTeams().Count(t => Odd(odds, t.team_name, "semifinal") == 1f));
		Assert.Equal(4, sim.get_allTeams().Count(t => Odd(odds, t.team_name, "1st in group") == 1f));
		Assert.Equal(8, sim.get_allTeams().Count(t => Odd(odds, t.team_name, "qualify") == 1f));
		Assert.Equal(1f, Odd(odds, sim.all_group[2].ranking[0].team_name, "1st in group"));
	}

	[Fact]
	public void Winner_count_adds_each_runs_winner_to_its_team()
	{
		string[] printed = Printed(() =>
		{
			Driver.Start("test_winners");
			Driver.Wait(0.5f);
		});
		total_testManager manager = Driver.Find("total_testManager").GetComponent<total_testManager>();
		Team_manager[] teams = GameObject.Find("SimulationManager").GetComponent<Simulation_Manager>().get_allTeams();

		// A printed line counts as one run when it is exactly a team name. Each team's count must
		// match winCount at that team's index.
		int runs = printed.Count(l => teams.Any(t => t.team_name == l));
		Assert.True(runs > 10);
		Assert.Equal(runs, manager.winCount.Sum());
		for (int i = 0; i < teams.Length; i++)
			Assert.Equal(printed.Count(l => l == teams[i].team_name), manager.winCount[i]);
	}

	[Fact]
	public void Flag_list_shows_every_nation()
	{
		Driver.Start("test_flags");
		string[] nations = Resources.Load<TextAsset>("nations").text.Trim().Split('\n');
		string shown = Driver.Show("nation_popup");

		// Every nation in the resource list must appear in the popup with a flag sprite of the
		// same name.
		Assert.All(nations, n => Assert.Contains("nation_popup/" + n + "/Sprite_flag: sprite " + n + Environment.NewLine, shown));
	}
}
