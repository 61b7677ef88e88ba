/*
 * Builds the 16-slot opening bracket for a six-group event from the group tables. Each group's
 * winner and runner-up go to fixed slots, and four slots are kept for third-placed teams. The
 * third-placed teams are scored with Team_record.set_point_for_ranking and put in order through
 * JRanking. The groups of the best four are packed into a six-digit number, which picks one of
 * fifteen fixed layouts. Tournament_round_manager.set_initialize pairs the returned array as slots
 * 0 and 1, 2 and 3 and so on, so each slot index decides an opponent.
 */
using UnityEngine;

public class Qualifeid_manager_forEURO2016 : MonoBehaviour {
    /// <summary>
    /// Expects qualified_number of at least 16 and at least six groups whose ranking arrays hold
    /// three or more teams; a smaller array or fewer groups throws IndexOutOfRangeException. It
    /// writes point_for_ranking on the third-placed teams' records.
    /// </summary>
    public Team_manager[] choose_qualifiedTeam(Simulation_Manager simulation_manager, int qualified_number)
    {
        Team_manager[] result = new Team_manager[qualified_number];

        //step1. 각조 1, 2위 16강 확정 12팀
        result[ 0] = simulation_manager.all_group[0].ranking[1];
        result[ 1] = simulation_manager.all_group[2].ranking[1];
        result[ 2] = simulation_manager.all_group[3].ranking[0];
        result[ 4] = simulation_manager.all_group[1].ranking[0];
        result[ 6] = simulation_manager.all_group[5].ranking[0];
        result[ 7] = simulation_manager.all_group[4].ranking[1];
        result[ 8] = simulation_manager.all_group[2].ranking[0];
        result[10] = simulation_manager.all_group[4].ranking[0];
        result[11] = simulation_manager.all_group[3].ranking[1];
        result[12] = simulation_manager.all_group[0].ranking[0];
        result[14] = simulation_manager.all_group[1].ranking[1];
        result[15] = simulation_manager.all_group[5].ranking[1];

        //step2. 각조 3위 팀 가져오기
        int selected_number = simulation_manager.all_group.Length;
        Team_manager[] selected_for_ranking = new Team_manager[selected_number];
        for (int i = 0; i < selected_number; i++)
        {
            selected_for_ranking[i] = simulation_manager.all_group[i].ranking[2];
        }

        //step2.5 win_rate div 100
        for (int i = 0; i < selected_number; i++)
        {
            selected_for_ranking[i].teamRecord.point_for_ranking = selected_for_ranking[i].teamRecord.point_for_ranking / 100 * 100;
        }
        //step3 소팅 알고리즘1
        Team_manager[] ranked = new Team_manager[selected_number];
        {
            JRanking indexer = new JRanking();
            indexer.initialize();

            for (int i = 0; i < selected_number; i++) // ranking후 index 찾기 
            {
                // The composite score ends in the loop index i, so two teams with identical
                // records still get different values.
                selected_for_ranking[i].teamRecord.set_point_for_ranking(i);
                indexer.addValue(selected_for_ranking[i].teamRecord.point_for_ranking);
            }

            for (int i = 0; i < selected_number; i++) // ranking후 index 찾기 
            {
                // The rank reported for a score is used directly as the slot in ranked, so it must
                // be a distinct index from 0 to selected_number - 1 for each team; a repeated rank
                // would overwrite one team and leave another slot null.
                int idx = indexer.getRanking(selected_for_ranking[i].teamRecord.point_for_ranking);
                ranked[idx] = selected_for_ranking[i];
            }
        }

        //step4. 상위 3위팀 4개의 조 조합에 따라 배치
        int rankedNum = 0;
        // Only ranked[0] to ranked[3] are read, so the order JRanking produces decides which four
        // third-placed teams go through.
        for (int i = 0; i < 4; i++) {
            // Each qualifying group sets its own decimal digit, from 100000 for group 0 down to 1
            // for group 5. With the top four from groups 0, 2, 3 and 5, rankedNum is 100000 + 1000
            // + 100 + 1 = 101101.
            if (ranked[i].myGroup == simulation_manager.all_group[0])
            {
                rankedNum += 100000;
            }
            if (ranked[i].myGroup == simulation_manager.all_group[1])
            {
                rankedNum += 10000;
            }
            if (ranked[i].myGroup == simulation_manager.all_group[2])
            {
                rankedNum += 1000;
            }
            if (ranked[i].myGroup == simulation_manager.all_group[3])
            {
                rankedNum += 100;
            }
            if (ranked[i].myGroup == simulation_manager.all_group[4])
            {
                rankedNum += 10;
            }
            if (ranked[i].myGroup == simulation_manager.all_group[5])
            {
                rankedNum += 1;
            }
        }
        // The fifteen branches cover every way of choosing four of six groups, so exactly one
        // matches when the four teams come from different groups. For 111100 (groups 0 to 3), slot
        // 13 gets group 2's third team to face group 0's winner in slot 12, and slot 3 gets group
        // 1's third team to face group 3's winner in slot 2.
        if (rankedNum == 111100) {
            result[13] = simulation_manager.all_group[2].ranking[2];
            result[ 5] = simulation_manager.all_group[3].ranking[2];
            result[ 9] = simulation_manager.all_group[0].ranking[2];
            result[ 3] = simulation_manager.all_group[1].ranking[2];
        }
        if (rankedNum == 111010) {
            result[13] = simulation_manager.all_group[2].ranking[2];
            result[ 5] = simulation_manager.all_group[0].ranking[2];
            result[ 9] = simulation_manager.all_group[1].ranking[2];
            result[ 3] = simulation_manager.all_group[4].ranking[2];
        }
        if (rankedNum == 111001) {
            result[13] = simulation_manager.all_group[2].ranking[2];
            result[ 5] = simulation_manager.all_group[0].ranking[2];
            result[ 9] = simulation_manager.all_group[1].ranking[2];
            result[ 3] = simulation_manager.all_group[5].ranking[2];
        }
        if (rankedNum == 110110) {
            result[13] = simulation_manager.all_group[3].ranking[2];
            result[ 5] = simulation_manager.all_group[0].ranking[2];
            result[ 9] = simulation_manager.all_group[1].ranking[2];
            result[ 3] = simulation_manager.all_group[4].ranking[2];
        }
        if (rankedNum == 110101) {
            result[13] = simulation_manager.all_group[3].ranking[2];
            result[ 5] = simulation_manager.all_group[0].ranking[2];
            result[ 9] = simulation_manager.all_group[1].ranking[2];
            result[ 3] = simulation_manager.all_group[5].ranking[2];
        }
        if (rankedNum == 110011) {
            result[13] = simulation_manager.all_group[4].ranking[2];
            result[ 5] = simulation_manager.all_group[0].ranking[2];
            result[ 9] = simulation_manager.all_group[1].ranking[2];
            result[ 3] = simulation_manager.all_group[5].ranking[2];
        }
        if (rankedNum == 101110) {
            result[13] = simulation_manager.all_group[2].ranking[2];
            result[ 5] = simulation_manager.all_group[3].ranking[2];
            result[ 9] = simulation_manager.all_group[0].ranking[2];
            result[ 3] = simulation_manager.all_group[4].ranking[2];
        }
        if (rankedNum == 101101) {
            result[13] = simulation_manager.all_group[2].ranking[2];
            result[ 5] = simulation_manager.all_group[3].ranking[2];
            result[ 9] = simulation_manager.all_group[0].ranking[2];
            result[ 3] = simulation_manager.all_group[5].ranking[2];
        }
        if (rankedNum == 101011) {
            result[13] = simulation_manager.all_group[2].ranking[2];
            result[ 5] = simulation_manager.all_group[0].ranking[2];
            result[ 9] = simulation_manager.all_group[5].ranking[2];
            result[ 3] = simulation_manager.all_group[4].ranking[2];
        }
        if (rankedNum == 100111) {
            result[13] = simulation_manager.all_group[3].ranking[2];
            result[ 5] = simulation_manager.all_group[0].ranking[2];
            result[ 9] = simulation_manager.all_group[5].ranking[2];
            result[ 3] = simulation_manager.all_group[4].ranking[2];
        }
        // C# has no octal literals, so 011110 is the decimal 11110 that groups 1 to 4 produce; the
        // leading zero only keeps the six digits lined up.
        if (rankedNum == 011110) {
            result[13] = simulation_manager.all_group[2].ranking[2];
            result[ 5] = simulation_manager.all_group[3].ranking[2];
            result[ 9] = simulation_manager.all_group[1].ranking[2];
            result[ 3] = simulation_manager.all_group[4].ranking[2];
        }
        if (rankedNum == 011101) {
            result[13] = simulation_manager.all_group[2].ranking[2];
            result[ 5] = simulation_manager.all_group[3].ranking[2];
            result[ 9] = simulation_manager.all_group[1].ranking[2];
            result[ 3] = simulation_manager.all_group[5].ranking[2];
        }
        if (rankedNum == 011011) {
            result[13] = simulation_manager.all_group[4].ranking[2];
            result[ 5] = simulation_manager.all_group[2].ranking[2];
            result[ 9] = simulation_manager.all_group[1].ranking[2];
            result[ 3] = simulation_manager.all_group[5].ranking[2];
        }
        if (rankedNum == 010111) {
            result[13] = simulation_manager.all_group[4].ranking[2];
            result[ 5] = simulation_manager.all_group[3].ranking[2];
            result[ 9] = simulation_manager.all_group[1].ranking[2];
            result[ 3] = simulation_manager.all_group[5].ranking[2];
        }
        if (rankedNum == 001111) {
            result[13] = simulation_manager.all_group[2].ranking[2];
            result[ 5] = simulation_manager.all_group[3].ranking[2];
            result[ 9] = simulation_manager.all_group[5].ranking[2];
            result[ 3] = simulation_manager.all_group[4].ranking[2];
        }
        // If rankedNum matches no branch, slots 3, 5, 9 and 13 are still null when the array is
        // returned.
        return result;
    }
}
