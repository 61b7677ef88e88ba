using UnityEngine;

/// <summary>
/// One group of a competition; its teams are Team_manager children. The rounds come from the
/// competition's Simulation_Manager.round_schedule, one entry a round holding its two matches as
/// home-away team indexes, e.g. "0-1 2-3".
/// </summary>
public class Group_Manager : MonoBehaviour
{
	public string groupName;
	public Team_manager[] teams;
	[HideInInspector]
	public Team_manager[] ranking;

	private Match_manager[,] round_matchs;
	private int next_round = 0;

	/// <summary>
	/// [round, 0 or 1]: built on first use, so a clone of the prefab builds its own.
	/// </summary>
	public Match_manager[,] matchs
	{
		get
		{
			if (round_matchs == null)
				make_matchs();
			return round_matchs;
		}
	}

	void make_matchs()
	{
		string[] schedule = transform.parent.gameObject.GetComponent<Simulation_Manager>().round_schedule;
		round_matchs = new Match_manager[schedule.Length, 2];
		for (int i = 0; i < schedule.Length; i++)
		{
			string[] pairs = schedule[i].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
			for (int j = 0; j < 2; j++)
			{
				string[] pair = pairs[j].Split('-');
				round_matchs[i, j] = new Match_manager();
				round_matchs[i, j].teamHome = teams[int.Parse(pair[0])];
				round_matchs[i, j].teamAway = teams[int.Parse(pair[1])];
			}
		}
	}

	/// <summary>
	/// Plays the next round's two matches and books them; false when no round is left.
	/// </summary>
	public bool go_round()
	{
		if (next_round >= matchs.GetLength(0))
			return false;

		for (int j = 0; j < 2; j++)
		{
			One_Match_Simulator simulator = new One_Match_Simulator();
			simulator.go_simulation(matchs[next_round, j], false, false);
			set_match_record(matchs[next_round, j]);
		}
		next_round++;
		return true;
	}

	/// <summary>
	/// Books a played match into both teams' records: 3 points a win, 1 a draw.
	/// </summary>
	void set_match_record(Match_manager match)
	{
		Team_record home = match.teamHome.teamRecord;
		Team_record away = match.teamAway.teamRecord;

		home.goal_made += match.homeTeam_goal;
		home.goal_taken += match.awayTeam_goal;
		home.goal_home_made += match.homeTeam_goal;
		away.goal_made += match.awayTeam_goal;
		away.goal_taken += match.homeTeam_goal;
		away.goal_away_made += match.awayTeam_goal;

		if (match.result == Match_manager.RESULT.HOMETEAM_WIN)
		{
			home.win_count++;
			home.point_gained += 3;
			away.lose_count++;
		}
		else if (match.result == Match_manager.RESULT.HOMETEAM_LOSE)
		{
			away.win_count++;
			away.point_gained += 3;
			home.lose_count++;
		}
		else
		{
			home.draw_count++;
			home.point_gained += 1;
			away.draw_count++;
			away.point_gained += 1;
		}
	}

	/// <summary>
	/// Ranks the teams by points, goal difference, goals and away goals (Team_record's key); on a
	/// full tie the team listed first goes first. Sets ranking, highest first, and each team's
	/// ranking_inGroup (0 for the first).
	/// </summary>
	public Team_manager[] Get_result_untilNow()
	{
		JRanking indexer = new JRanking();
		indexer.initialize();
		for (int i = 0; i < teams.Length; i++)
		{
			indexer.addValue(teams[i].teamRecord.set_point_for_ranking(teams.Length - 1 - i));
		}

		ranking = new Team_manager[teams.Length];
		for (int i = 0; i < teams.Length; i++)
		{
			int place = indexer.getRanking(teams[i].teamRecord.point_for_ranking);
			ranking[place] = teams[i];
			teams[i].teamRecord.ranking_inGroup = place;
		}
		return ranking;
	}
}
