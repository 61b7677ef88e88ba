using UnityEngine;
using System.Collections;

public class group_obj_manager : MonoBehaviour
{
    //TopScore의 경우는 instantiate되지 않을 때가 있으니 이 변수를 만들어서 불림을 당했을 때 처리.
    public bool is_topScore_table;

    //GroupObj의 두 개 OBJ중 한개의 object에게만 ,match에게만 강제로 xOffset적용
    public GameObject matchOBJs;
    public GameObject tableOBJs;

    //group name
    public UILabel[] label_groupNames;
    //export할 수 때.	
    public int round_index;

    public int group_index;
    public GameObject root;

    [HideInInspector]
    public Group_Manager groupManager;
    private group_obj_detailFunc detailFuncs;

    //group_obj_manager에게 해야할 명령 1. Group_information 보고 row 맞춰주는 일. //
    public group_itemObj_manager[] group_itemObjs; //각 row(item1개당 1행)의 정보.

    //group_obj_manager에게 해야할 명령 2.  매치 정보를 위해 필히 해야할 일.  매치정보를 변경 2016.0508.
    public group_matchObj_manager[] group_matchObjs; //라운드 별 경기 정보 (두 라운드씩)

    //group_obj_manager에게 해야할 명령 3. 시뮬레이션하면서 진행 시간도 set해줘야 함. 진행time;
    public UILabel label_time_match;

    //Top scroer_table 
    public GameObject topScore_TableL;
    public GameObject topScore_TableR;

    //group_obj_manager가 활용하는 매소드 1// 
    public void initialize() //main class에서 관리한다.
    {
        detailFuncs = GetComponent<group_obj_detailFunc>();
        detailFuncs.initialize();

        set_flagSize();
    }
    public void set_table_refresh()
    {
        detailFuncs.set_table_refresh();
    }

    public IEnumerator IEnum_show_qualified(bool[] qualified, float ani_gap)
    {
        yield return StartCoroutine(detailFuncs.IEnum_show_qualified(qualified, ani_gap));
    }

    //국기를 user 값에 맞추어서 세팅.
    private void set_flagSize()
    {
        ss_user userManager = GameObject.Find("0_user").GetComponent<ss_user>();
        // Flag sizes come from the simulation manager as floats and are cut to whole pixels.
        Vector2 v = userManager.target_simManager.flagSize;
        bool is_wc2018 = false;
        if (userManager.target_simManager.is_wc2018)
            is_wc2018 = true;

        for (int i = 0; i < this.group_matchObjs.Length; i++)
        {
            group_matchObjs[i].sprite_team1_logo.width = (int)v.x;
            group_matchObjs[i].sprite_team1_logo.height = (int)v.y;

            group_matchObjs[i].sprite_team2_logo.width = (int)v.x;
            group_matchObjs[i].sprite_team2_logo.height = (int)v.y;


            //shadow넣어주기(wc2018)
            if (is_wc2018)
            {
                // Shadows are added every time this runs, so calling initialize again would stack
                // them.
                new MakeEffects().make_shadow(group_matchObjs[i].sprite_team1_logo);
                new MakeEffects().make_shadow(group_matchObjs[i].sprite_team2_logo);
            }
        }
    }
}
