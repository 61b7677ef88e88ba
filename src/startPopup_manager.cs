/*
 * Switches the start popup between its simulation and betting object groups, activating one tree
 * with its children and deactivating the other.
 */
using UnityEngine;


public class startPopup_manager : MonoBehaviour {
	
	public GameObject objs_simulations;
	public GameObject objs_betting;

	public void set_sim_mode (){
		objs_simulations.SetActiveRecursively (true);
		objs_betting.SetActiveRecursively (false);
	}

	public void set_bet_mode () {
		objs_simulations.SetActiveRecursively (false);
		objs_betting.SetActiveRecursively (true);
	}
	
}
