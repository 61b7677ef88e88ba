/*
 * Holds the widgets of one standings row: team code, rank, logo, qualified banner and the result,
 * goal and point labels that group_obj_detailFunc fills.
 */
using UnityEngine;

public class group_itemObj_manager : MonoBehaviour
{
    public UILabel label_teamCode;
    public UILabel label_ranking;

    public UITexture tex_teamLogo;
    public UISprite sprite_teamLogo;

    public GameObject sprite_qualifed;

    //기록 정리
    public UILabel label_win_count;
    public UILabel label_draw_count;
    public UILabel label_lost_count;
    public UILabel label_goal_maden;
    public UILabel label_goal_taken;
    public UILabel label_goal_gap;
    public UILabel label_point;
}
