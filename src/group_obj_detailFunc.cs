/*
 * Fills the standings rows of one group panel. initialize writes zeroed rows in the group's stored
 * team order and parks the qualified banners at x=800. set_table_refresh rewrites the rows in
 * current ranking order from Get_result_untilNow. IEnum_show_qualified slides in the banners of
 * flagged rows. Row i is indexed by team i, so group_itemObjs needs at least as many entries as
 * the group has teams.
 */
using UnityEngine;
using System.Collections;

public class group_obj_detailFunc : MonoBehaviour
{
    /// <summary>
    /// Overwritten by each set_table_refresh with the ranking it draws.
    /// </summary>
    private Team_manager[] teams; //group_obj_manager에 의해 값이 assign되는 배열. 이 배열에는 group_obj_manager에 넣어진 group_information에서 team 배열이 담겨짐.

    //group_obj_manager에게 해야할 명령 1 //
    public void initialize()
    {
        group_obj_manager manager = GetComponent<group_obj_manager>();

        
        //qualified를 알려주는 배너를 off 2016.08.09
        Group_Manager groupManager = manager.groupManager;
        for (int i = 0; i < groupManager.teams.Length; i++)
        {
            // Banners are optional per row, so rows without one are skipped here.
            if (manager.group_itemObjs[i].sprite_qualifed != null)
            {
                manager.group_itemObjs[i].sprite_qualifed.SetActive(false);

                Vector3 localPos = manager.group_itemObjs[i].sprite_qualifed.transform.localPosition;
                // Parking the banner at x=800 lets IEnum_show_qualified's tween to x=1 slide it in
                // from the right.
                localPos.x = 800f;

                manager.group_itemObjs[i].sprite_qualifed.transform.localPosition = localPos;
            }
        }

        ss_user userManager = GameObject.Find("0_user").GetComponent<ss_user>();
        for (int i = 0; i < groupManager.teams.Length; i++)
        {

            string postFix_wc = string.Empty;
            if(userManager.target_simManager.is_wc2018)
                postFix_wc = "_wc";

            // In WC2018 mode the logo sprite is team_name followed by "_wc".
            manager.group_itemObjs[i].sprite_teamLogo.spriteName = groupManager.teams[i].team_name + postFix_wc;
            manager.group_itemObjs[i].label_teamCode.text = groupManager.teams[i].team_name;


            // The rank stays blank until the first refresh, since no ranking exists yet.
            manager.group_itemObjs[i].label_ranking.text = string.Empty;
            
                manager.group_itemObjs[i].label_win_count.text = "0";
            manager.group_itemObjs[i].label_draw_count.text = "0";
            manager.group_itemObjs[i].label_lost_count.text = "0";
            manager.group_itemObjs[i].label_goal_maden.text = "0";
            manager.group_itemObjs[i].label_goal_taken.text = "0";
            manager.group_itemObjs[i].label_goal_gap.text = "0";
            manager.group_itemObjs[i].label_point.text = "0";
        }
    }

    /// <summary>
    /// qualified must be in ranking order, one entry per team, as built by the caller from
    /// Get_result_untilNow.
    /// </summary>
    public IEnumerator IEnum_show_qualified(bool[] qualified, float ani_gap)
    {
        group_obj_manager thisGroup_obj = this.GetComponent<group_obj_manager>();
        Group_Manager group_infos = thisGroup_obj.groupManager;
        // For each flagged row the banner is shown and slides in, and the next flagged row waits
        // ani_gap seconds. qualified needs at least one entry per team.
        for (int i = 0; i < group_infos.teams.Length; i++)
        {
            if (qualified[i])
            {
                thisGroup_obj.group_itemObjs[i].sprite_qualifed.SetActive(true);
                LeanTweenJ.Move_local_x(thisGroup_obj.group_itemObjs[i].sprite_qualifed, 1f, 0.7f, LeanTweenType.easeOutSine);
                yield return new WaitForSeconds(ani_gap);
            }
        }
    }

    public void set_table_refresh()
    {
        group_obj_manager manager = this.GetComponent<group_obj_manager>();
        Group_Manager groupManager = manager.groupManager;
        // Rows are redrawn in this ranking order, so row i shows rank i+1 whatever the team's
        // original position in the group.
        this.teams = groupManager.Get_result_untilNow();

        ss_user userManager = GameObject.Find("0_user").GetComponent<ss_user>();

        for (int i = 0; i < groupManager.teams.Length; i++)
        {
            string postFix_wc = string.Empty;
            if (userManager.target_simManager.is_wc2018)
                postFix_wc = "_wc";


            manager.group_itemObjs[i].sprite_teamLogo.spriteName = teams[i].team_name + postFix_wc;
            manager.group_itemObjs[i].label_teamCode.text = teams[i].team_name;
            manager.group_itemObjs[i].label_ranking.text = (i + 1).ToString();

            manager.group_itemObjs[i].label_win_count.text = teams[i].teamRecord.win_count.ToString();
            manager.group_itemObjs[i].label_draw_count.text = teams[i].teamRecord.draw_count.ToString();
            manager.group_itemObjs[i].label_lost_count.text = teams[i].teamRecord.lose_count.ToString();
            manager.group_itemObjs[i].label_goal_maden.text = teams[i].teamRecord.goal_made.ToString();
            manager.group_itemObjs[i].label_goal_taken.text = teams[i].teamRecord.goal_taken.ToString();
            // The goal gap is made minus taken. For example, 5 made and 2 taken show 3.
            manager.group_itemObjs[i].label_goal_gap.text = (teams[i].teamRecord.goal_made - teams[i].teamRecord.goal_taken).ToString();
            manager.group_itemObjs[i].label_point.text = teams[i].teamRecord.point_gained.ToString();
        }

    }
}
