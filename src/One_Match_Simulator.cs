using UnityEngine;

public class One_Match_Simulator
{
	/// <summary>
	/// Plays the match minute by minute: 90 minutes, or the 30 of extra time when is_overTime. In
	/// each minute a goal falls with a chance of 1 in 35 (about 2.6 a match), shared between the
	/// sides by their squared teamPW. A knockout (is_tournament) extra time that ends level goes
	/// to penalties, won in proportion to teamPW.
	/// </summary>
	public Match_manager go_simulation(Match_manager match, bool is_tournament, bool is_overTime)
	{
		int minutes = 90;
		if (is_overTime)
			minutes = 30;

		int home_pw = match.teamHome.teamPW * match.teamHome.teamPW;
		int away_pw = match.teamAway.teamPW * match.teamAway.teamPW;
		int chance_range = 35 * (home_pw + away_pw);

		match.home_goal = new bool[minutes];
		match.away_goal = new bool[minutes];
		for (int i = 0; i < minutes; i++)
		{
			match.home_goal[i] = Random.Range(0, chance_range) < home_pw;
			match.away_goal[i] = Random.Range(0, chance_range) < away_pw;
			if (match.home_goal[i])
				match.homeTeam_goal++;
			if (match.away_goal[i])
				match.awayTeam_goal++;
		}

		if (match.homeTeam_goal > match.awayTeam_goal)
		{
			match.result = Match_manager.RESULT.HOMETEAM_WIN;
			match.normal_winner = match.teamHome;
		}
		else if (match.homeTeam_goal < match.awayTeam_goal)
		{
			match.result = Match_manager.RESULT.HOMETEAM_LOSE;
			match.normal_winner = match.teamAway;
		}
		else
		{
			match.result = Match_manager.RESULT.HOMETEAM_DRAW;
			if (is_tournament && is_overTime)
			{
				match.is_pso = true;
				match.pso_winner = match.teamAway;
				if (Random.Range(0, match.teamHome.teamPW + match.teamAway.teamPW) < match.teamHome.teamPW)
					match.pso_winner = match.teamHome;
			}
		}
		return match;
	}
}
