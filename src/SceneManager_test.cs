/*
 * Drives repeated test runs of a simulation, one run per scene load, and records results through a
 * test_user object found by the name "0_user". On the first load, Start creates and sizes that
 * object and starts no run. On later loads it waits a frame and launches onClick_go while the
 * user's tournament_test_index is below tournament_test_count. onClick_go plays the groups, or
 * only the bracket, depending on mode and passes the results to the user's voting methods. When
 * Vote_tournament returns true, it reloads the scene and the cycle starts again.
 */
using UnityEngine;
using System.Collections;

public class SceneManager_test : MonoBehaviour {
	public Simulation_Manager simulation_manager;
	public GameObject prefab_testUser;
	public int test_count;
	test_user user;
	// Use this for initialization
	IEnumerator Start () {
		GameObject userObj = GameObject.Find("0_user");
        if (userObj == null)
        {
			
            userObj = Instantiate(prefab_testUser) as GameObject;
            // Later Start calls look the object up by this name, so they take the else branch
            // instead of creating another.
            userObj.name = "0_user";

			// The user is sized by the number of teams it will be given: the qualified teams in
			// TOURNAMENT_ONLY mode, otherwise every team of every group.
			if (simulation_manager.mode == Simulation_Manager.MODE.TOURNAMENT_ONLY)
			{
				userObj.GetComponent<test_user>().initialize(simulation_manager.qualified_team.Length, test_count);
			}
			else {
				Team_manager[] all_team = getAll_team_of_simulation(simulation_manager);
				userObj.GetComponent<test_user>().initialize(all_team.Length, test_count);
			}
        }
        else
        {
			user = userObj.GetComponent<test_user>();
            
			if (user.tournament_test_index < user.tournament_test_count) {
				yield return null;
				StartCoroutine(onClick_go());
                
            }
        }
		user = userObj.GetComponent<test_user>();

		yield return null;
	}

	IEnumerator onClick_go()
	{
		if (simulation_manager.mode == Simulation_Manager.MODE.TOURNAMENT_ONLY) {
			simulation_manager.Set_tournament();
			if (user.Vote_tournament(simulation_manager.qualified_team, simulation_manager.winner_team, simulation_manager) == true) //repeat over!
			{
				print(user.tournament_test_index);
				Resources.UnloadUnusedAssets();
				Application.LoadLevel(Application.loadedLevelName);
			}
        }
		else {
            // Each call runs go_round once on every group; three calls are made before the
            // qualifiers are chosen.
            simulation_manager.Go_round_all();
			simulation_manager.Go_round_all();
			simulation_manager.Go_round_all();

			if (simulation_manager.GetComponent<Qualified_manager_COPA2016>() != null)
			{
				simulation_manager.qualified_team = simulation_manager.GetComponent<Qualified_manager_COPA2016>().choose_qualifiedTeam(simulation_manager, 8);
				// Set_tournament acts only once per Simulation_Manager, and for the titles it
				// recognises it picks qualifiers again itself.
				simulation_manager.Set_tournament();
			}

			else if (simulation_manager.GetComponent<Qualifeid_manager_forEURO2016>() != null)
			{
				simulation_manager.qualified_team = simulation_manager.GetComponent<Qualifeid_manager_forEURO2016>().choose_qualifiedTeam(simulation_manager, 16);
				simulation_manager.Set_tournament();
			}
			
			else if (simulation_manager.GetComponent<Qualified_manager_WC>() != null)
			{
				simulation_manager.qualified_team = simulation_manager.GetComponent<Qualified_manager_WC>().choose_qualifiedTeam(simulation_manager, 16);
				simulation_manager.Set_tournament();
			}

			else {
				print("Warning! no qualifier");
			}

            
            user.Vote_round(simulation_manager);


			Team_manager[] all_team = getAll_team_of_simulation(simulation_manager);
			if (user.Vote_tournament(all_team, simulation_manager.winner_team, simulation_manager) == true) //repeat over!
			{
				print(user.tournament_test_index);
				Resources.UnloadUnusedAssets();
				Application.LoadLevel(Application.loadedLevelName);
			} else {
				user.calculate_odds (test_count);
            }
        }
		yield return null;
	}

	Team_manager[] getAll_team_of_simulation(Simulation_Manager simManager) {
		// Assumes every group has as many teams as group 0; with 6 groups of 4 the array holds 24
		// teams, with group i's team j at index i * 4 + j.
		int num_of_team = simManager.all_group.Length * simManager.all_group[0].teams.Length;
		Team_manager[] result = new Team_manager[num_of_team];
		int index = 0;
		for (int i = 0; i < simManager.all_group.Length; i++) {
			for (int j = 0; j < simManager.all_group[0].teams.Length; j++) {
				result[index] = simManager.all_group[i].teams[j];
				index++;
			}
		}
		return result;
	}
}
