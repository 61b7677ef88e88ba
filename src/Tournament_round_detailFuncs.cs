/*
 * Helpers for knockout ties: one simulates extra time between two teams as a new match, and the
 * other folds that match into an existing one.
 */
using UnityEngine;

public class Tournament_round_detailFuncs
{
    public Match_manager merge_match (Match_manager match1, Match_manager overTime_match) {
        // match1 is changed in place and also returned. Its result and penalty flag come from the
        // extra-time match, goals are added, and winners are copied only when the extra-time match
        // set them.
        match1.result = overTime_match.result;
        match1.is_overTime = true;
        match1.is_pso = overTime_match.is_pso;

        match1.homeTeam_goal += overTime_match.homeTeam_goal;
        match1.awayTeam_goal += overTime_match.awayTeam_goal;

        if (overTime_match.pso_winner != null)
        {
            match1.pso_winner = overTime_match.pso_winner;
        }

        if (overTime_match.normal_winner != null)
        {
            match1.normal_winner = overTime_match.normal_winner;
        }

        bool[] home_goal = new bool[120];
        bool[] away_goal = new bool[120];

        // The goal timelines become 120 entries: minutes 0 to 89 from match1, then the extra-time
        // match's first 30 entries as minutes 90 to 119.
        for (int i = 0; i < 90; i++)
        {
            home_goal[i] = match1.home_goal[i];
            away_goal[i] = match1.away_goal[i];
        }

        for (int i = 0; i < 30; i++)
        {
            home_goal[i+90] = overTime_match.home_goal[i];
            away_goal[i+90] = overTime_match.away_goal[i];
        }
        match1.home_goal = home_goal;
        match1.away_goal = away_goal;

        return match1;
    }

    public Match_manager simulate_overTime_match (Team_manager teamHome, Team_manager teamAway) {
        Match_manager result = new Match_manager();
        One_Match_Simulator simulator = new One_Match_Simulator();

        result.teamHome = teamHome;
        result.teamAway = teamAway;
        result = simulator.go_simulation(result, true, true);
        return result;
    }

}
