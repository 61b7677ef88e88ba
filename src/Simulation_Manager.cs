/*
 * Holds the competition's settings and groups, advances the group stage and runs the knockout
 * bracket once. Go_round_all steps every group. Set_tournament picks qualifiers by competition,
 * hands them to Tournament_Manager and stores the rounds and winner. The two get_ methods flatten
 * groups into teams and teams into players. The qualifier and Tournament_Manager components must
 * sit on the same GameObject, since GetComponent is called on it.
 */
using UnityEngine;
using System.Collections;

public class Simulation_Manager : MonoBehaviour
{
    public bool is_betting_mode = false;
    public string simulation_title;
    public string showing_title; // 유저들에게 보여질 대회 이름. 가끔 다르다..
    public string simulation_infos;
    public bool is_wc2018 = false;
    public MODE mode;
    public enum MODE
    {
        NORMAL,
        TOURNAMENT_ONLY,
        ROUND_ONLY
    }
    public BET_MODE betMode;
    public enum BET_MODE
    {
        WITH_SEMIFINAL,
        WITHOUTH_SEMIFINAL
    }
    public Vector2 flagSize = new Vector2(100, 100);

    public int round_number;
    public bool is_twoMatch_inTournament;
    public bool is_random_tournament;
    public string[] round_schedule;
    public Group_Manager[] all_group;
    public Team_manager[] qualified_team;
    public string squard_txt_folder;

    public Tournament_round_manager[] tournament_rounds; 
    public Team_manager winner_team;

    /// <summary>
    /// Set once Set_tournament runs and never cleared, so a second call on the same instance does
    /// nothing; SceneManager_test and total_testManager reload the scene, which brings a fresh
    /// instance.
    /// </summary>
    private bool is_already_simulated = false;

    public bool Go_round_all()
    {
        bool is_finished = false;
        for (int i = 0; i < all_group.Length; i++)
        {
            if (all_group[i].go_round() == false)
            {
                is_finished = true;
                // Setting i past any group count ends the loop, so groups after the first one
                // reporting false are not played this call, while earlier groups already were.
                i = 99999;
            }
            else {
                all_group[i].Get_result_untilNow();
            }
        }

        if (is_finished == true) {
            print("round finish!");
            return false;
        }
        return true;
    }

    public void Set_tournament() {
        if (is_already_simulated)
            return;
        is_already_simulated = true;

        // Titles are matched exactly, and when no branch applies, qualified_team keeps whatever it
        // already held. is_wc2018 is checked last, so it overrides a title match.
        if (simulation_title == "EURO 2016" || simulation_title == "EURO 2016 Betting")
        {
            qualified_team = GetComponent<Qualifeid_manager_forEURO2016>().choose_qualifiedTeam(this, 16);
        }

        if (simulation_title == "Copa América 2016")
        {
            qualified_team = GetComponent<Qualified_manager_COPA2016>().choose_qualifiedTeam(this, 8);
        }

        if (is_wc2018)
        {
            qualified_team = GetComponent<Qualified_manager_WC>().choose_qualifiedTeam(this, 16);
        }

        tournament_rounds = GetComponent<Tournament_Manager>().Set_all_tournaments(qualified_team, is_twoMatch_inTournament, is_random_tournament);
        winner_team = GetComponent<Tournament_Manager>().winner;
        GetComponent<Tournament_Manager>().winner.win_count++;
    }

    public Team_manager[] get_allTeams () {
        int groupNum = all_group.Length;
        int teamNum = all_group[0].teams.Length;
        Team_manager[] allteams = new Team_manager[groupNum * teamNum];

        int index = 0;

        for (int i = 0; i < all_group.Length; i++)
        {
            for (int j = 0; j < teamNum; j++)
            {
                allteams[index] = all_group[i].teams[j];
                index++;
            }
        }
        return allteams;
    }
    public System.Collections.ArrayList get_allPlayers (Team_manager[] allTeams) {
        System.Collections.ArrayList player_list = new System.Collections.ArrayList() ;
        for (int i = 0; i < allTeams.Length; i++) {    
            string teamName = allTeams[i].team_name;
            one_player_manager[] bestPlayers = allTeams[i].gameObject.GetComponent<Team_squard>().best_eleven;
            for (int j = 0; j < bestPlayers.Length; j++) {
                // Each player in a team's best_eleven is stamped with that team's name before
                // being added. Team_squard must be on the team, which Team_manager.Start adds.
                bestPlayers[j].teamName = teamName;
                player_list.Add(bestPlayers[j]);
            }
        }
        return player_list;
    }
}
