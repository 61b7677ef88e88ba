// TEMPORARY: declarations of classes being written on other branches; each is removed from here
// when its branch is merged. Not part of the finished game.
using UnityEngine;
using System.Collections;

public class ScoreRank_table_manager : MonoBehaviour { public void initialize() { } }
public class test_user : MonoBehaviour {
	public int tournament_test_index, tournament_test_count;
	public void initialize(int team_count, int test_count) { }
	public void Vote_round(Simulation_Manager s) { }
	public bool Vote_tournament(Team_manager[] teams, Team_manager winner, Simulation_Manager s) { return false; }
	public void calcurate_odds(int test_count) { }
}
