using UnityEngine;

/// <summary>
/// Tells whether a competition belongs to this version of the game and, if so, which scene plays it.
/// </summary>
public class Version_checker : MonoBehaviour {

	[HideInInspector]
	public string next_sceneName;
	[HideInInspector]
	public string message_for_donwload;

	/// <summary>
	/// Compares the clone's name, without "(Clone)", with the prefabs of user.targetVersion.
	/// </summary>
	public bool version_check(Simulation_Manager simManager) {
		string sim_name = simManager.gameObject.name.Replace("(Clone)", string.Empty);
		GameObject[] available = GetComponent<ss_user>().targetVersion.available_simulations;
		for (int i = 0; i < available.Length; i++) {
			if (available[i].name == sim_name) {
				next_sceneName = "2_ss_group";
				if (simManager.mode == Simulation_Manager.MODE.TOURNAMENT_ONLY) {
					next_sceneName = "3_ss_tournament";
				}
				return true;
			}
		}
		message_for_donwload = simManager.showing_title + " is in another version of this game. Would you like to download it?";
		return false;
	}

	public bool is_sim_available(string showing_title) {
		GameObject[] available = GetComponent<ss_user>().targetVersion.available_simulations;
		for (int i = 0; i < available.Length; i++) {
			if (available[i].GetComponent<Simulation_Manager>().showing_title == showing_title) {
				return true;
			}
		}
		return false;
	}
}
