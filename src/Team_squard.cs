using UnityEngine;

/// <summary>
/// The team's eleven, read from the text resource "squard_txt_folder/team_name" of the
/// competition above it, one player a line: position (GK, DF, MF, FW) and name. Empty when the
/// competition has no squad folder or the team no file.
/// </summary>
public class Team_squard : MonoBehaviour
{
	public one_player_manager[] best_eleven;

	void Awake()
	{
		best_eleven = new one_player_manager[0];

		string folder = string.Empty;
		Transform t = transform;
		while (t != null)
		{
			Simulation_Manager simManager = t.gameObject.GetComponent<Simulation_Manager>();
			if (simManager != null)
			{
				folder = simManager.squard_txt_folder.Trim();
				break;
			}
			t = t.parent;
		}
		if (folder == string.Empty)
			return;

		TextAsset squad_txt = Resources.Load<TextAsset>(folder + "/" + GetComponent<Team_manager>().team_name);
		if (squad_txt == null)
			return;

		System.Collections.Generic.List<one_player_manager> players = new System.Collections.Generic.List<one_player_manager>();
		string[] lines = squad_txt.text.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i].Trim();
			if (line == string.Empty)
				continue;
			one_player_manager player = new one_player_manager();
			player.position = line.Substring(0, 2);
			player.player_name = line.Substring(2).Trim();
			players.Add(player);
		}
		best_eleven = players.ToArray();
	}

	/// <summary>
	/// Draws the scorer of a goal, a forward six times as likely as a defender, a midfielder three
	/// times, never the goalkeeper; adds the goal to his count and returns his name.
	/// </summary>
	public string get_random_scorer()
	{
		int total = 0;
		for (int i = 0; i < best_eleven.Length; i++)
			total += get_scoring_weight(best_eleven[i]);
		if (total == 0)
			return string.Empty;

		int pick = Random.Range(0, total);
		for (int i = 0; i < best_eleven.Length; i++)
		{
			pick -= get_scoring_weight(best_eleven[i]);
			if (pick < 0)
			{
				best_eleven[i].scores_in_thisGame++;
				return best_eleven[i].player_name;
			}
		}
		return string.Empty;
	}

	private int get_scoring_weight(one_player_manager player)
	{
		if (player.position == "FW")
			return 6;
		if (player.position == "MF")
			return 3;
		if (player.position == "DF")
			return 1;
		return 0;
	}
}
