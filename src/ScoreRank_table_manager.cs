using UnityEngine;
using System.Collections;

/// <summary>
/// The top scorers table: one label a row, filled with the players of the competition who have
/// scored so far, most goals first (on equal goals, the one listed first); rows left over stay empty.
/// While active it refills its rows every frame, so goals credited during a replay show at once.
/// </summary>
public class ScoreRank_table_manager : MonoBehaviour {

	public UILabel[] label_rows;

	void Update(){
		initialize();
	}

	public void initialize(){
		Simulation_Manager simManager = GameObject.Find ("0_user").GetComponent<ss_user> ().target_simManager;
		ArrayList players = simManager.get_allPlayers (simManager.get_allTeams ());

		for (int i=0; i<label_rows.Length; i++) {
			one_player_manager best = null;
			for (int j=0; j<players.Count; j++) {
				one_player_manager player = (one_player_manager)players[j];
				if (player.scores_in_thisGame > 0 && (best == null || player.scores_in_thisGame > best.scores_in_thisGame))
					best = player;
			}

			label_rows[i].text = string.Empty;
			if (best == null) continue;

			players.Remove (best);
			label_rows[i].text = (i+1) + ". " + best.player_name + " (" + best.teamName + ")  " + best.scores_in_thisGame;
		}
	}
}
