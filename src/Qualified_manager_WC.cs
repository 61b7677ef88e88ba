/*
 * Builds the 16-team bracket from eight group tables, where consecutive slots become matches.
 * Slots 0 to 7 put each even group's winner against the next group's runner-up, and slots 8 to 15
 * swap the roles, as in group 1's winner against group 0's runner-up. Unless is_random_tournament
 * reshuffles later rounds, a group's winner and runner-up sit in opposite halves and can meet only
 * in the final.
 */
using UnityEngine;

public class Qualified_manager_WC : MonoBehaviour {
    public Team_manager[] choose_qualifiedTeam(Simulation_Manager simulation_manager, int qualified_number)
    {
        Team_manager[] result = new Team_manager[qualified_number];

        result[0] = simulation_manager.all_group[0].ranking[0];
        result[1] = simulation_manager.all_group[1].ranking[1];
        result[2] = simulation_manager.all_group[2].ranking[0];
        result[3] = simulation_manager.all_group[3].ranking[1];
        result[4] = simulation_manager.all_group[4].ranking[0];
        result[5] = simulation_manager.all_group[5].ranking[1];
        result[6] = simulation_manager.all_group[6].ranking[0];
        result[7] = simulation_manager.all_group[7].ranking[1];
        result[8] = simulation_manager.all_group[1].ranking[0];
        result[9] = simulation_manager.all_group[0].ranking[1];
        result[10] = simulation_manager.all_group[3].ranking[0];
        result[11] = simulation_manager.all_group[2].ranking[1];
        result[12] = simulation_manager.all_group[5].ranking[0];
        result[13] = simulation_manager.all_group[4].ranking[1];
        result[14] = simulation_manager.all_group[7].ranking[0];
        result[15] = simulation_manager.all_group[6].ranking[1];
        return result;
    }
}
