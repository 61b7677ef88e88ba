/*
 * Runs a whole knockout bracket. Each round pairs the current teams, simulates them and passes its
 * winners on as the next round's teams, halving the field (16, 8, 4, 2, 1) until one team is left
 * as winner.
 */
using UnityEngine;

public class Tournament_Manager : MonoBehaviour {
    public Team_manager winner;
    public Tournament_round_manager[] Set_all_tournaments(Team_manager[] qualified_team, bool is_twoMatch_inTournament, bool is_random_tournament = false)
    {
        int round_count = 0;

        // Only 32, 16, 8 or 4 teams are handled; any other count gives zero rounds, an empty array
        // and an unchanged winner.
        if (qualified_team.Length == 32)
        {
            round_count = 5;
        }
        if (qualified_team.Length == 16)
        {
            round_count = 4;
        }
        if (qualified_team.Length == 8)
        {
            round_count = 3;
        }
        if (qualified_team.Length == 4)
        {
            round_count = 2;
        }

        Tournament_round_manager[] result = new Tournament_round_manager[round_count];
        for (int i = 0; i < round_count; i++)
        {
            if (is_random_tournament == true && i > 0)
            {
                JRandom randomer = new JRandom();
                int[] mixed = randomer.getRandoms(qualified_team.Length, qualified_team.Length);
                Team_manager[] temp_manager = new Team_manager[qualified_team.Length];
                for (int j = 0; j < mixed.Length; j++)
                {
                    // Team j moves to slot mixed[j], so every slot is filled only when mixed holds
                    // each index once; the first round keeps the qualifier's order.
                    temp_manager[mixed[j]] = qualified_team[j];
                }
                qualified_team = temp_manager;
            }

            if (i == round_count - 1) // 마지막 라운드는 두 판 대결일 수 없슈
                is_twoMatch_inTournament = false;
            result[i] = new Tournament_round_manager();
            result[i].set_initialize(qualified_team, is_twoMatch_inTournament);

            qualified_team = result[i].go_simulation();
            if (i == round_count - 1)
                winner = qualified_team[0];
        }

        return result;
    }
}
