/*
 * Stores the player's current bet and answers whether the bet team reached a goal: first place in
 * any group, membership in a list of qualified teams, or the winner of a match in a given
 * tournament round. is_myteam_win_inTournament reads ss_user from this same GameObject, whereas
 * is_myteam_1st_inGroup looks up the object named 0_user.
 */
using UnityEngine;

public class ss_user_betManager : MonoBehaviour {

	public enum BET_MODE{NOTHING,WINNER,SEMIFINAL, QUALIFY, WINNER_INGROUP}
	public enum BET_SHOWING_MODE{QUALIFY_N_1ST_GROUP,SEMIFINAL_N_WINNER,SEMIFINAL_N_WINNER_AFTER_GROUPGAMES,ONLY_RESULT}

	public BET_SHOWING_MODE bet_showingMode;
	public BET_MODE betMODE;
	public Team_manager bet_team;
	public int bet_money;
	public float target_odd;

	public bool is_myteam_1st_inGroup(){
		ss_user user =  GameObject.Find ("0_user").GetComponent<ss_user> ();
		Simulation_Manager sim_manager = user.target_simManager;
		bool returnvalue = false;
		for (int i=0; i<sim_manager.all_group.Length; i++) {
			if(sim_manager.all_group[i].ranking[0] ==bet_team){
				returnvalue = true;
			}
		}
		return returnvalue;
	}

	public bool is_myteam_qualified(Team_manager[] qualified_team){
		bool returnvalue = false;
		for (int i=0; i<qualified_team.Length; i++) {
			if(qualified_team[i] == bet_team){
				returnvalue = true;
			}
		}
		return returnvalue;
	}

	public bool is_myteam_win_inTournament(int tournament_index){
		ss_user user =  gameObject.GetComponent<ss_user> ();
		Tournament_round_manager[] rounds = user.target_simManager.tournament_rounds;
		Match_manager[] round_matchs = null;

		// Two-match rounds use the second list of matches, except the final round, which uses the
		// first.
		if (!user.target_simManager.is_twoMatch_inTournament) {
			round_matchs = rounds [tournament_index].get_round_matchs1 ();
		}else{
			round_matchs = rounds [tournament_index].get_round_matchs2 ();
			if(tournament_index == rounds.Length-1){
				round_matchs = rounds [tournament_index].get_round_matchs1 ();
			}
		}


		bool returnValue = false;
		// The bet team need only win one match of the round.
		for (int i=0; i<round_matchs.Length; i++) {
			if(round_matchs[i].ultimate_winner==bet_team){
				returnValue = true;
			}
		}

		return returnValue;
	}

}
