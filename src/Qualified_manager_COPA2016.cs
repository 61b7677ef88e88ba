/*
 * Builds the 8-team bracket from four group tables by crossing winners with runners-up. Slots are
 * paired 0 and 1, 2 and 3 and so on, so group 0's winner meets group 1's runner-up. Needs
 * qualified_number of at least 8.
 */
using UnityEngine;

public class Qualified_manager_COPA2016 : MonoBehaviour {
    public Team_manager[] choose_qualifiedTeam(Simulation_Manager simulation_manager, int qualified_number)
    {
        Team_manager[] result = new Team_manager[qualified_number];

        result[0] = simulation_manager.all_group[0].ranking[0];
        result[1] = simulation_manager.all_group[1].ranking[1];
        result[2] = simulation_manager.all_group[3].ranking[0];
        result[3] = simulation_manager.all_group[2].ranking[1];
        result[4] = simulation_manager.all_group[1].ranking[0];
        result[5] = simulation_manager.all_group[0].ranking[1];
        result[6] = simulation_manager.all_group[2].ranking[0];
        result[7] = simulation_manager.all_group[3].ranking[1];
        return result;
    }
}
