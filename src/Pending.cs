// TEMPORARY: declarations of classes being written on other branches; each is removed from here
// when its branch is merged. Not part of the finished game.
using UnityEngine;
using System.Collections;

public class Group_Manager : MonoBehaviour {
	public string groupName;
	public Team_manager[] teams;
	public Team_manager[] ranking;
	public Match_manager[,] matchs;
	public bool go_round() { return false; }
	public Team_manager[] Get_result_untilNow() { return ranking; }
}
public class Match_manager {
	public enum RESULT { HOMETEAM_WIN, HOMETEAM_DRAW, HOMETEAM_LOSE }
	public Team_manager teamHome, teamAway, normal_winnner, pso_winner, point_winnner, ultimate_winner;
	public int homeTeam_goal, awayTeam_goal, homeTeam_pointTournament, awayTeam_pointTournament;
	public bool[] home_goal, away_goal;
	public RESULT result;
	public bool is_overTime, is_pso;
	public void calculate_point_for_tournament(bool second) { }
	public void caluculate_ultimate_winner() { }
}
public class One_Match_Simulator { public Match_manager go_simulation(Match_manager m, bool a, bool b) { return m; } }
public class JRandom { public int[] getRandoms(int range, int count) { return new int[count]; } }
public class JRanking { public void initialize() { } public void addValue(int v) { } public int getRanking(int v) { return 0; } }
public class Team_squard : MonoBehaviour { public one_player_manager[] best_eleven; public string get_random_scorer() { return string.Empty; } }
public class one_player_manager { public string player_name; public string teamName; public int scores_in_thisGame; }
public class ScoreRank_table_manager : MonoBehaviour { public void initialize() { } }
public class test_user : MonoBehaviour {
	public int tournament_test_index, tournament_test_count;
	public void initialize(int team_count, int test_count) { }
	public void Vote_round(Simulation_Manager s) { }
	public bool Vote_tournament(Team_manager[] teams, Team_manager winner, Simulation_Manager s) { return false; }
	public void calcurate_odds(int test_count) { }
}
