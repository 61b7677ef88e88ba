using UnityEngine;

/// <summary>
/// The odds run's user: counts, over repeated runs of one competition, each team's titles,
/// semifinals, group first places and qualifications, then prints the odds. Kept across the
/// reloads between runs. Teams are indexed in the order the callers pass them (all teams in
/// group order, or qualified_team for a tournament-only competition).
/// </summary>
public class test_user : MonoBehaviour {

	public int tournament_test_index;
	public int tournament_test_count;

	int[] winner_count;
	int[] semiFinal_count;
	int[] firstGroup_count;
	int[] qualify_count;
	string[] team_names;

	void Awake () {
		DontDestroyOnLoad (this.gameObject);
	}

	public void initialize (int team_count, int test_count) {
		winner_count = new int[team_count];
		semiFinal_count = new int[team_count];
		firstGroup_count = new int[team_count];
		qualify_count = new int[team_count];
		team_names = new string[team_count];
		tournament_test_index = 0;
		tournament_test_count = test_count;
	}

	public void Vote_round (Simulation_Manager simulation_manager) {
		Team_manager[] all_team = simulation_manager.get_allTeams ();
		for (int i = 0; i < simulation_manager.all_group.Length; i++) {
			firstGroup_count[System.Array.IndexOf (all_team, simulation_manager.all_group[i].ranking[0])]++;
		}
		for (int i = 0; i < simulation_manager.qualified_team.Length; i++) {
			qualify_count[System.Array.IndexOf (all_team, simulation_manager.qualified_team[i])]++;
		}
	}

	/// <summary>
	/// Counts the winner and the four semifinalists, and moves on to the next run. True while runs remain.
	/// </summary>
	public bool Vote_tournament (Team_manager[] teams, Team_manager winner, Simulation_Manager simulation_manager) {
		for (int i = 0; i < teams.Length; i++) {
			team_names[i] = teams[i].team_name;
		}
		winner_count[System.Array.IndexOf (teams, winner)]++;
		Match_manager[] semiFinal = simulation_manager.tournament_rounds[simulation_manager.tournament_rounds.Length - 2].get_round_matchs1 ();
		for (int i = 0; i < semiFinal.Length; i++) {
			semiFinal_count[System.Array.IndexOf (teams, semiFinal[i].teamHome)]++;
			semiFinal_count[System.Array.IndexOf (teams, semiFinal[i].teamAway)]++;
		}
		tournament_test_index++;
		return tournament_test_index < tournament_test_count;
	}

	// Odds are runs divided by counts: a team that never did it gets Infinity.
	public void calculate_odds (int test_count) {
		for (int i = 0; i < winner_count.Length; i++) {
			print (team_names[i] + "  winner " + (float)test_count / winner_count[i]
				+ "  semifinal " + (float)test_count / semiFinal_count[i]
				+ "  1st in group " + (float)test_count / firstGroup_count[i]
				+ "  qualify " + (float)test_count / qualify_count[i]);
		}
	}
}
