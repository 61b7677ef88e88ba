/*
 * Holds and plays one knockout round. set_initialize pairs the incoming teams. go_simulation then
 * plays each pair, settles draws with extra time and returns the winners in pair order, so winner
 * i feeds slot i of the next round. In two-match mode each pair has a second match, and the tie's
 * outcome is recorded on that second match.
 */
using UnityEngine;

public class Tournament_round_manager
{
    public bool is_twoMatch_inTournament;

    private Match_manager[] this_round_matchs1; //for first match or one match only
    private Match_manager[] this_round_matchs2; //for two match only
    /// <summary>
    /// An entry stays null unless that tie needed extra time.
    /// </summary>
    private Match_manager[] this_overtime_match;

    public Tournament_round_manager()
    {
    }

    public void set_initialize(Team_manager[] qualified_team, bool in_is_twoMatch_inTournament)
    {
        this.is_twoMatch_inTournament = in_is_twoMatch_inTournament;
        // Teams are paired as slots 0 and 1, 2 and 3 and so on; with an odd count the last team
        // gets no match.
        int array_size = qualified_team.Length / 2;
        this_round_matchs1 = new Match_manager[array_size];

        this_round_matchs2 = new Match_manager[array_size];

        this_overtime_match = new Match_manager[array_size];

        int j = 0;

        for (int i = 0; i < array_size; i++)
        {
            this_round_matchs1[i] = new Match_manager();
            this_round_matchs1[i].teamHome = qualified_team[j];
            j++;
            this_round_matchs1[i].teamAway = qualified_team[j];
            j++;
            if (this.is_twoMatch_inTournament)
            {
                this_round_matchs2[i] = new Match_manager();
                this_round_matchs2[i].teamHome = this_round_matchs1[i].teamHome;
                this_round_matchs2[i].teamAway = this_round_matchs1[i].teamAway;
            }
        }
    }

    public Team_manager[] go_simulation()
    {
        Team_manager[] result = new Team_manager[this_round_matchs1.Length];
        One_Match_Simulator simulator;
        for (int i = 0; i < this_round_matchs1.Length; i++)
        {
            if (is_twoMatch_inTournament == false) // 단판승부
            {
                simulator = new One_Match_Simulator();
                simulator.go_simulation(this_round_matchs1[i], true, false);
            }

            if (is_twoMatch_inTournament == true) // 2판 승부
            {
                simulator = new One_Match_Simulator();
                simulator.go_simulation(this_round_matchs1[i], true, false);
                simulator = new One_Match_Simulator();
                simulator.go_simulation(this_round_matchs2[i], true, false);
            }

            // Must come after the matches are simulated, because it reads their results to decide
            // on extra time and sets ultimate_winner.
            this.set_overTime_matches_n_mergeIt(i);
            if (is_twoMatch_inTournament == false)                       // 단판 승부
            {
                result[i] = this_round_matchs1[i].ultimate_winner;
            }
            else // 2판 승부
            {
                // In two-match mode the decision is stored on the second match, so its
                // ultimate_winner is the one to read.
                result[i] = this_round_matchs2[i].ultimate_winner;
            }
        }
        return result;
    }

    void set_overTime_matches_n_mergeIt(int i)
    {
        Tournament_round_detailFuncs detail_sim = new Tournament_round_detailFuncs();

        if (is_twoMatch_inTournament == false)
        {
            // Only HOMETEAM_DRAW triggers extra time in a single match, and the extra-time result
            // is merged into the same match before its winner is worked out.
            if (this_round_matchs1[i].result == Match_manager.RESULT.HOMETEAM_DRAW) //연장 필요
            {
                this_overtime_match[i] = detail_sim.simulate_overTime_match(this_round_matchs1[i].teamHome, this_round_matchs1[i].teamAway);
                this_round_matchs1[i] = detail_sim.merge_match(this_round_matchs1[i], this_overtime_match[i]);
            }
            this_round_matchs1[i].calculate_ultimate_winner();
        }
        if (is_twoMatch_inTournament == true)
        {
            this_round_matchs1[i].calculate_point_for_tournament(false);
            this_round_matchs2[i].calculate_point_for_tournament(true);

            // The points from both matches, computed with false for the first and true for the
            // second, are summed per team. A higher home sum, for example 3 against 1, makes the
            // first match's home team point_winner.
            int homeSum = this_round_matchs1[i].homeTeam_pointTournament + this_round_matchs2[i].homeTeam_pointTournament;
            int awaySum = this_round_matchs1[i].awayTeam_pointTournament + this_round_matchs2[i].awayTeam_pointTournament;

            if (homeSum > awaySum) {
                this_round_matchs2[i].point_winner = this_round_matchs1[i].teamHome;
            }
            else if (homeSum < awaySum)
            {
                this_round_matchs2[i].point_winner = this_round_matchs1[i].teamAway;
            }
            else
            {
                // Equal sums send the tie to extra time, merged into the second match so that its
                // ultimate_winner covers the whole tie.
                this_overtime_match[i] = detail_sim.simulate_overTime_match(this_round_matchs1[i].teamHome, this_round_matchs1[i].teamAway); // 1경기 장소에서 연장전!
                this_round_matchs2[i] = detail_sim.merge_match(this_round_matchs2[i], this_overtime_match[i]);
            }
            this_round_matchs2[i].calculate_ultimate_winner();
         }
    }


    public Match_manager[] get_round_matchs1()
    {
        return this_round_matchs1;
    }

    public Match_manager[] get_round_matchs2()
    {
        // In single-match mode the array exists but holds only nulls, since set_initialize fills
        // it only for two-match ties.
        if (is_twoMatch_inTournament == false)
        {
            MonoBehaviour.print("juje, it seems to be a wrong calling!!!!!!!!!!!!!!!!!!!!!!!!!");
        }
        return this_round_matchs2;
    }

    public void test()
    {
        for(int i =0; i < this_round_matchs1.Length; i ++)
        {
            MonoBehaviour.print(this_round_matchs1[i].teamHome.team_name);
            MonoBehaviour.print(this_round_matchs1[i].teamAway.team_name);
        }
    }
}
