using UnityEngine;

/// <summary>
/// One match: its teams, goals, one goal flag a minute for each side (90, or 120 once extra time
/// is merged in) and how it was decided.
/// </summary>
public class Match_manager
{
	public enum RESULT { HOMETEAM_WIN, HOMETEAM_DRAW, HOMETEAM_LOSE }

	public Team_manager teamHome;
	public Team_manager teamAway;
	public int homeTeam_goal;
	public int awayTeam_goal;
	public bool[] home_goal;
	public bool[] away_goal;
	public RESULT result;

	public bool is_overTime;
	public bool is_pso;
	public Team_manager normal_winner; // null on a draw
	public Team_manager pso_winner;
	public Team_manager point_winner; // set by the round on a two-leg aggregate
	public Team_manager ultimate_winner;

	public int homeTeam_pointTournament;
	public int awayTeam_pointTournament;

	/// <summary>
	/// Points of one leg of a two-leg tie: 100 a goal, plus 1 a goal scored away, so the two legs'
	/// sums compare the aggregate first and the away goals second. The return leg keeps the first
	/// leg's teamHome, who plays away in it.
	/// </summary>
	public void calculate_point_for_tournament(bool is_second_leg)
	{
		homeTeam_pointTournament = homeTeam_goal * 100;
		awayTeam_pointTournament = awayTeam_goal * 100;
		if (is_second_leg)
			homeTeam_pointTournament += homeTeam_goal;
		else
			awayTeam_pointTournament += awayTeam_goal;
	}

	public void calculate_ultimate_winner()
	{
		if (point_winner != null)
			ultimate_winner = point_winner;
		else if (is_pso)
			ultimate_winner = pso_winner;
		else
			ultimate_winner = normal_winner;
	}
}
