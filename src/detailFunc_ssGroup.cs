/*
 * Drives the group-stage screen. It clones a template panel once per group of the user's
 * simulation manager and can add one more panel for a top-scorer table. It then slides each panel
 * between a standings view and a match view. IEnum_initialize has to run first, because every
 * other method reads sceneManager.group_objs, which it fills. set_match_infos and
 * IEnum_setSimulation replay one round minute by minute from precomputed goal flags.
 * refresh_tableInfos redraws the standings, and IEnum_show_qualifyingAni marks the teams that
 * advanced. When the top-scorer panel exists, it is the last entry of group_objs and has no
 * groupManager, so the group loops skip it through is_topScore_table.
 */
using UnityEngine;
using System.Collections;

public class detailFunc_ssGroup : MonoBehaviour
{
    /// <summary>
    /// Cached ss_user, set by get_user. set_match_infos and IEnum_set_goalSound read it without
    /// looking it up again, so an earlier call must already have set it.
    /// </summary>
    private ss_user user;

    [HideInInspector]
    public Team_manager[] qualified_teams;

    /// <summary>
    /// Builds every panel, wires each one to its Group_Manager, fills the panels, deletes the
    /// template, and then plays the entry animation. The steps depend on each other in order:
    /// clones need the template, initialize needs groupManager, and the top-scorer panel is cloned
    /// from the template before that template is destroyed.
    /// </summary>
    public IEnumerator IEnum_initialize()
    {
        sceneManager_ssGroup sceneManager = GetComponent<sceneManager_ssGroup>();

        // The user must be set here, because the music check below reads clip_simul.
        user = get_user();

        //bgm변경//
        GameObject musicCam = GameObject.Find("musicCamera");
        // Playback restarts only when the clip differs, so music that is already on the simulation
        // track carries on without a restart.
        if (musicCam != null)
            if (musicCam.GetComponent<AudioSource>().clip != user.clip_simul)
            {
                musicCam.GetComponent<AudioSource>().clip = user.clip_simul;
                musicCam.GetComponent<AudioSource>().Play();
            }


        //prefab그룹개수만큼 instantiate한다.

        Simulation_Manager simManager = user.target_simManager; // mypage화면에 올라가있는 simManager
        int group_num = simManager.all_group.Length;
        string squad_txt_folder = user.target_simManager.squard_txt_folder.Trim();
        // The array is sized for the groups alone, then reallocated one slot larger when a squad
        // text folder is set. For example, 8 groups with a folder give length 9, and slot 8 is
        // later filled by the top-scorer panel.
        sceneManager.group_objs = new group_obj_manager[group_num];
        if (squad_txt_folder != string.Empty)
        {
            sceneManager.group_objs = new group_obj_manager[group_num + 1];
        }

        for (int i = 0; i < group_num; i++)
        {
            GameObject group_obj = (GameObject)Instantiate(sceneManager.prefab_group_obj);
            group_obj.GetComponent<group_obj_manager>().groupManager = simManager.all_group[i];


            sceneManager.group_objs[i] = group_obj.GetComponent<group_obj_manager>();
            sceneManager.group_objs[i].group_index = i;


            // Clones go under the template's parent, so their localPosition is measured in the
            // same UI space as the template.
            group_obj.transform.parent = sceneManager.prefab_group_obj.transform.parent;
            Vector3 vec = new Vector3(0f, 300F, 0f);
            // Panels stack downward 430 units apart from y=300. Group 0 sits at 300, group 1 at
            // -130 and group 2 at -560.
            vec.y -= 430 * i;

            group_obj.transform.localScale = new Vector3(1f, 1f, 1f);
            group_obj.transform.localPosition = vec;

            //그룹이름 설정.
            for (int j = 0; j < 2; j++) //두개 테이블에 대해
            {
                sceneManager.group_objs[i].label_groupNames[j].text = simManager.all_group[i].groupName;
            }

            // Only the clone's top-score tables are destroyed. The template keeps its own, which
            // create_topScorer_tableOnly relies on when it clones the template afterwards.
            DestroyImmediate(sceneManager.group_objs[i].topScore_TableL); //prefab에서 top score 테이블 항상 끔.(그룹에 따라 있을때도, 없을때도 있음.)
            DestroyImmediate(sceneManager.group_objs[i].topScore_TableR);
        }

        //group_obj안의 나머지 컴포넌트들 값 설정
        for (int i = 0; i < group_num; i++)
        {
            // Runs after every clone is placed and given its groupManager, since initialize reads
            // groupManager.teams.
            sceneManager.group_objs[i].initialize();
        }

        //squad에 txt파일 입력도 되어 있으면 topScore_table을 만든다.//
        if (squad_txt_folder != string.Empty)
        {
            // Must run before the template is destroyed below, because it clones that template. It
            // is placed in slot group_num, directly under the last group.
            GameObject topScore_tableOBJ = create_topScorer_tableOnly(group_num, sceneManager.prefab_group_obj);

            sceneManager.group_objs[group_num] = topScore_tableOBJ.GetComponent<group_obj_manager>();
            sceneManager.group_objs[group_num].is_topScore_table = true;

            // The top-scorer object has no groupManager, so it gets ScoreRank_table_manager setup
            // instead of initialize().
            sceneManager.group_objs[group_num].topScore_TableL.GetComponent<ScoreRank_table_manager>().initialize();
            // These two table managers are the only setup the top-scorer panel gets.
            sceneManager.group_objs[group_num].topScore_TableR.GetComponent<ScoreRank_table_manager>().initialize();
        }

        //사용하지 않는 prefab_toDuplicate삭제.
        DestroyImmediate(sceneManager.prefab_group_obj);

        //애니메이션 코드 , 하나씩 돌려가며 순서대로 켜기//
        yield return null;
        // Each panel's table slides to x=0 0.1 s after the previous one, so the 0.75 s tweens
        // overlap in a cascade. The top-scorer panel is included here.
        for (int i = 0; i < sceneManager.group_objs.Length; i++)
        {
            LeanTweenJ.Move_local_x(sceneManager.group_objs[i].tableOBJs, 0f,
                0.75f, LeanTweenType.easeOutSine);
            yield return new WaitForSeconds(0.1f);
        }
        // The play button rises to y=-460 over 0.6 s. The 0.7 s wait lets that tween finish before
        // the coroutine ends.
        float targetY = -460f;
        LeanTweenJ.Move_local_y(sceneManager.btn_play, targetY, 0.6f, LeanTweenType.easeOutSine);
        yield return new WaitForSeconds(0.7f);
    }

    /// <summary>
    /// Copies round index_round's fixtures into each group's two match widgets and resets the score
    /// and scorer labels. matchs is indexed as [round, slot], with slots 0 and 1 for the two games
    /// of the round. It reads the cached user field, so one of the coroutines must have set it
    /// first.
    /// </summary>
    public void set_match_infos(int index_round)
    {
        sceneManager_ssGroup sceneManager = this.GetComponent<sceneManager_ssGroup>();

        for (int i = 0; i < sceneManager.group_objs.Length; i++)
        {
            if (sceneManager.group_objs[i].is_topScore_table) //top score table인 경우는 skip.
                continue;

            for (int j = 0; j < 2; j++) //binding_matchOBJ2개  
            {
                Team_manager t1 = sceneManager.group_objs[i].groupManager.matchs[index_round, j].teamHome;
                Team_manager t2 = sceneManager.group_objs[i].groupManager.matchs[index_round, j].teamAway;

                sceneManager.group_objs[i].group_matchObjs[j].label_vs.text = "0    -    0";
                sceneManager.group_objs[i].group_matchObjs[j].label_scorer1.text = string.Empty;
                sceneManager.group_objs[i].group_matchObjs[j].label_scorer2.text = string.Empty;

                string wc_postFix = string.Empty;
                // In WC2018 mode, logo sprite names are team_name followed by "_wc". Otherwise
                // they are the plain team name.
                if (user.target_simManager.is_wc2018)
                    wc_postFix = "_wc";

                sceneManager.group_objs[i].group_matchObjs[j].sprite_team1_logo.spriteName = t1.team_name + wc_postFix;
                sceneManager.group_objs[i].group_matchObjs[j].sprite_team2_logo.spriteName = t2.team_name + wc_postFix;
               
                //WC2018에서 팀 명을 보여줄 것이면//
                sceneManager.group_objs[i].group_matchObjs[j].label_team1.text = string.Empty;
                // Team labels are blanked first, so outside WC2018 mode they stay empty even if an
                // earlier call filled them.
                sceneManager.group_objs[i].group_matchObjs[j].label_team2.text = string.Empty;

                // The widget keeps the two Team_manager references alongside the logos.
                sceneManager.group_objs[i].group_matchObjs[j].team1 = t1;
                sceneManager.group_objs[i].group_matchObjs[j].team2 = t2;
                if (user.target_simManager.is_wc2018)
                {
                    sceneManager.group_objs[i].group_matchObjs[j].label_team1.text = t1.team_name;
                    sceneManager.group_objs[i].group_matchObjs[j].label_team2.text = t2.team_name;

                    GameObject vs = sceneManager.group_objs[i].group_matchObjs[j].gameObject.transform.parent.gameObject;
                    // The match widget's parent is set to a fixed local position, not shifted, so
                    // repeated calls leave it at the same place.
                    vs.transform.localPosition = new Vector3(0f,18.5f, 0f);
                }


            }
        }

    }

    /// <summary>
    /// Clears each panel's minute label, slides tables left to x=-800 and match views in to x=0,
    /// starting 0.1 s apart. The -800 target equals the threshold IEnum_make_unshown_objs_disappear
    /// uses to deactivate a table once it is off-screen.
    /// </summary>
    public IEnumerator IEnum_setAni_toMatch()
    {
        sceneManager_ssGroup sceneManager = getSceneManager();
        user = get_user();

        yield return null;
        for (int i = 0; i < sceneManager.group_objs.Length; i++)
        {
            sceneManager.group_objs[i].label_time_match.text = string.Empty;
            LeanTweenJ.Move_local_x(sceneManager.group_objs[i].tableOBJs, -800f,
                0.75f, LeanTweenType.easeInSine);
            LeanTweenJ.Move_local_x(sceneManager.group_objs[i].matchOBJs, 0f,
                1.10f, LeanTweenType.easeOutSine);
            yield return new WaitForSeconds(0.1f);
        }
        // The last match tween started 0.1 s before this wait, so about 0.3 s of its 1.1 s slide
        // is still running when the coroutine returns.
        yield return new WaitForSeconds(0.7f);
    }

    /// <summary>
    /// The reverse of IEnum_setAni_toMatch: match views leave to x=800, the deactivation threshold
    /// for matches, and tables return to x=0.
    /// </summary>
    public IEnumerator IEnum_setAni_toTable()
    {
        sceneManager_ssGroup sceneManager = getSceneManager();
        user = get_user();
        yield return null;
        for (int i = 0; i < sceneManager.group_objs.Length; i++)
        {
            LeanTweenJ.Move_local_x(sceneManager.group_objs[i].matchOBJs, 800f,
                0.75f, LeanTweenType.easeInSine);
            LeanTweenJ.Move_local_x(sceneManager.group_objs[i].tableOBJs, 0f,
                1.10f, LeanTweenType.easeOutSine);
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.7f);
    }

    public void refresh_tableInfos()
    {
        sceneManager_ssGroup sceneManager = getSceneManager();
        user = get_user();
        // Loops over the simulation's group count instead of group_objs.Length, so the top-scorer
        // slot at index group_num is never refreshed.
        var group_num = user.target_simManager.all_group.Length;
        for (int i = 0; i < group_num; i++)
        {
            sceneManager.group_objs[i].set_table_refresh();
        }
    }

    /// <summary>
    /// Advances every group's round once, then plays 90 ticks, one per minute, spread over aniSec
    /// seconds. Goals come from the precomputed per-minute flags home_goal[t] and away_goal[t] of
    /// matchs[index_round, j], so those arrays need at least 90 entries.
    /// </summary>
    public IEnumerator IEnum_setSimulation(int aniSec, int index_round)
    {
        sceneManager_ssGroup sceneManager = getSceneManager();

        user = get_user();

        yield return null;

        // Multiplying by 1f forces float division. For example, aniSec 9 gives 0.1 s per minute,
        // and aniSec 45 gives 0.5 s, which integer division would turn into 0.
        float gap = (aniSec * 1f / 90f);

        for (int i = 0; i < sceneManager.group_objs.Length; i++)
        {
            if (sceneManager.group_objs[i].is_topScore_table) //top score table인 경우는 skip.
                continue;
            sceneManager.group_objs[i].groupManager.go_round(); //simManager의 라운드를 다음으로 넘기는 것.
        }
        for (int t = 0; t < 90; t++)
        {
            for (int i = 0; i < sceneManager.group_objs.Length; i++)
            {// i= 조 번호
                if (sceneManager.group_objs[i].is_topScore_table) //top score table인 경우는 skip.
                    continue;

                // Shows 1' through 89', and the final tick (t=89) shows END instead of 90'.
                sceneManager.group_objs[i].label_time_match.text = (t + 1).ToString() + "'";
                if (t == 89)
                    sceneManager.group_objs[i].label_time_match.text = "END";

                for (int j = 0; j < 2; j++) //matchObjs[2개]
                {
                    // Counters reset on the first tick, so replaying a round starts its score from
                    // 0-0.
                    if (t == 0)
                    {
                        sceneManager.group_objs[i].group_matchObjs[j].home_goal = 0;
                        sceneManager.group_objs[i].group_matchObjs[j].away_goal = 0;
                    }


                    string scorer = string.Empty;
                    if (sceneManager.group_objs[i].groupManager.matchs[index_round, j].home_goal[t])
                    {
                        // The goal sound plays 0.3 s later and the flag flips, while the counter
                        // goes up at once.
                        StartCoroutine(IEnum_set_goalSound(0.3f));

                        sceneManager.group_objs[i].group_matchObjs[j].home_goal++;
                        //골을 넣은 나라의 국기를 돌려준다.            			
                        StartCoroutine(IEnum_Show_goalEffect(sceneManager.group_objs[i].group_matchObjs[j].sprite_team1_logo.gameObject));
                        //실제 scorer를 찾아서 넣어준다.
                        Team_manager teamHome = sceneManager.group_objs[i].groupManager.matchs[index_round, j].teamHome;
                        // The name is picked at random from the home team's squad.
                        // IEnum_set_scorer ignores an empty name, which leaves the previous scorer
                        // text showing.
                        scorer = teamHome.gameObject.GetComponent<Team_squard>().get_random_scorer();
                        StartCoroutine(sceneManager.group_objs[i].group_matchObjs[j].IEnum_set_scorer(scorer, true));
                    }
                    if (sceneManager.group_objs[i].groupManager.matchs[index_round, j].away_goal[t])
                    {
                        StartCoroutine(IEnum_set_goalSound(0.3f));
                        sceneManager.group_objs[i].group_matchObjs[j].away_goal++;
                        //골을 넣은 나라의 국기를 돌려준다.            			
                        StartCoroutine(IEnum_Show_goalEffect(sceneManager.group_objs[i].group_matchObjs[j].sprite_team2_logo.gameObject));

                        //실제 scorer를 찾아서 넣어준다.
                        Team_manager teamAway = sceneManager.group_objs[i].groupManager.matchs[index_round, j].teamAway;
                        scorer = teamAway.gameObject.GetComponent<Team_squard>().get_random_scorer();
                        StartCoroutine(sceneManager.group_objs[i].group_matchObjs[j].IEnum_set_scorer(scorer, false));
                    }
                    // Started every tick for every match. It reads the counters 0.5 s later, so
                    // the shown score catches up with any goal counted in that interval.
                    StartCoroutine(sceneManager.group_objs[i].group_matchObjs[j].IEnum_set_label_vs(0.5f));

                }
            }
            // One wait per minute, shared by all groups, so every match advances in step.
            yield return new WaitForSeconds(gap);
        }
    }

    /// <summary>
    /// An endless per-frame loop that turns panels and their halves on or off depending on where
    /// they are. It idles while group_objs is null, so it can be started before IEnum_initialize
    /// has run. activeSelf is checked before each SetActive so the state is only changed when it
    /// differs.
    /// </summary>
    public IEnumerator IEnum_make_unshown_objs_disappear(sceneManager_ssGroup sceneManager) //custom update
    {
        Vector3 pos = Vector3.zero;
        while (true)
        {
            yield return null;
            if (sceneManager.group_objs == null)
                continue;

            for (int i = 0; i < sceneManager.group_objs.Length; i++)
            {
                // The top-scorer table, when there is one, is kept always active.
                if (sceneManager.group_objs[i].is_topScore_table) //top score table인 경우
                {
                    // The top-scorer panel is forced active and skips the position checks below.
                    if (sceneManager.group_objs[i].root.activeSelf == false)
                        sceneManager.group_objs[i].root.SetActive(true);
                    continue;
                }

                //vertical개선 root 끄고 켜기//
                pos = sceneManager.group_objs[i].transform.position;

                // Uses the world-space y position. A panel at y=-3 or y=2, for example, has its
                // root switched off, and it comes back once it is between -2.2 and 1.8.
                if (pos.y < -2.2 || pos.y > 1.8)
                {
                    if (sceneManager.group_objs[i].root.activeSelf == true)
                        sceneManager.group_objs[i].root.SetActive(false);
                }
                else
                {
                    if (sceneManager.group_objs[i].root.activeSelf == false)
                        sceneManager.group_objs[i].root.SetActive(true);
                }

                pos = sceneManager.group_objs[i].tableOBJs.transform.localPosition;
                //table 안보이게 만들기(Active False하기)
                if (pos.x <= -800f && sceneManager.group_objs[i].tableOBJs.activeSelf == true)
                {
                    sceneManager.group_objs[i].tableOBJs.SetActive(false);
                }

                //table 보이게 만들기 (Active True하기)
                if (pos.x > -800f && sceneManager.group_objs[i].tableOBJs.activeSelf == false)
                {
                    sceneManager.group_objs[i].tableOBJs.SetActive(true);
                }

                //match 안보이게 만들기(Active False하기)
                pos = sceneManager.group_objs[i].matchOBJs.transform.localPosition;
                if (pos.x >= 800f && sceneManager.group_objs[i].matchOBJs.activeSelf == true)
                {
                    sceneManager.group_objs[i].matchOBJs.SetActive(false);
                }
                //match 보이게 하기(Active True하기)
                if (pos.x < 800f && sceneManager.group_objs[i].matchOBJs.activeSelf == false)
                {
                    sceneManager.group_objs[i].matchOBJs.SetActive(true);
                }
            }
        }
    }

    //칠드런에서 돌아간 후에 어떤 팀이 qualified 되었는지 초록색으로 표시(애니메이션)을 켜준다.
    public IEnumerator IEnum_show_qualifyingAni()
    {
        sceneManager_ssGroup sceneManager = getSceneManager();
        user = get_user();

        //집계하여 qualified team을 구해준다.//
        qualified_teams = null;
        // The qualifier is picked from simulation_title. Both EURO 2016 titles ask for 16 teams,
        // Copa América 2016 asks for 8, and any other title containing "World Cup" asks for 16.
        if (user.target_simManager.gameObject.GetComponent<Simulation_Manager>().simulation_title == "EURO 2016" ||
            user.target_simManager.gameObject.GetComponent<Simulation_Manager>().simulation_title == "EURO 2016 Betting")
        {
            qualified_teams = user.target_simManager.gameObject.GetComponent<Qualifeid_manager_forEURO2016>().choose_qualifiedTeam(user.target_simManager,16);
        }
        else if (user.target_simManager.gameObject.GetComponent<Simulation_Manager>().simulation_title == "Copa América 2016")
        {
            qualified_teams = user.target_simManager.gameObject.GetComponent<Qualified_manager_COPA2016>().choose_qualifiedTeam(user.target_simManager, 8);
        }
        else if (user.target_simManager.gameObject.GetComponent<Simulation_Manager>().simulation_title.IndexOf("World Cup") != -1) //타이틀에 World Cup이 포함되어 있으면,
        {
            qualified_teams = user.target_simManager.gameObject.GetComponent<Qualified_manager_WC>().choose_qualifiedTeam(user.target_simManager,16);
        }


        //테이블 갯수(바인딩꺼-toDuplicate)만큼 순회하면서 진출팀의 진출 animation을 실행.
        for (int i = 0; i < sceneManager.group_objs.Length; i++)
        {
            if (sceneManager.group_objs[i].is_topScore_table)
                continue;

            // Ranking order, which is also the row order set_table_refresh gave the panel.
            Team_manager[] teams_ranking = sceneManager.group_objs[i].groupManager.Get_result_untilNow();

            bool[] qualified = new bool[teams_ranking.Length];
            for (int j = 0; j < teams_ranking.Length; j++)
            {
                bool is_qualified = false;
                // A team qualifies if its reference appears anywhere in qualified_teams. For
                // example, ranking [A,B,C,D] with A and C chosen gives [true,false,true,false].
                for (int k = 0; k < qualified_teams.Length; k++)
                {
                    if (qualified_teams[k] == teams_ranking[j])
                        is_qualified = true;
                }
                qualified[j] = is_qualified;
            }
            // Each group's animation is started without waiting for it to end, and the next group
            // starts 0.2 s later.
            StartCoroutine(sceneManager.group_objs[i].IEnum_show_qualified(qualified, 0.3f));

            yield return new WaitForSeconds(0.2f);
        }
        yield return null;
    }


    //ok버튼 누르면 쳐다봐야하는 곳까지 테이블 먼저 부르르륵 돌아아가고 match도 돌아가고, layer도 움직이고 play버튼도 compression된 후 다음 decompress됨.
    public IEnumerator IEnum_move_to_nextScene(group_obj_manager[] group_objs, bool is_del_simManager, GameObject btn_play, string targetScene)
    {
        // Slides every table out left and every match view out right over 0.4 s, sends the OK
        // popup and play button away, and pauses the background animation. After 0.41 s, just past
        // the tweens, it unloads unused assets and loads targetScene.
        user = get_user();

        sceneManager_ssGroup sceneManager = getSceneManager();

        // The simulation manager is destroyed before the tweens start. Nothing later in this
        // coroutine reads it.
        if(is_del_simManager)
            DestroyImmediate(user.target_simManager.gameObject);

        //테이블 부르르륵 돌아가고
        for (int i = 0; i < group_objs.Length; i++)
        {
            LeanTweenJ.Move_local_x(group_objs[i].tableOBJs, -800f,
                        0.4f, LeanTweenType.easeInSine);
            LeanTweenJ.Move_local_x(group_objs[i].matchOBJs, 800f,
                0.4f, LeanTweenType.easeInSine);
        }

        LeanTweenJ.Move_local_x(sceneManager.ok_popupManager.gameObject, 1000f, 0.4f, LeanTweenType.easeInSine);
        LeanTweenJ.Move_local_y(btn_play, -815f, 0.4f, LeanTweenType.easeInSine);

        GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_pause();
        yield return new WaitForSeconds(0.41f);

        Resources.UnloadUnusedAssets();
        Application.LoadLevel(targetScene);
    }



    //####민감하지 않은 메소드-상대적으로 안 중요한 놈들을 모아놨다.
    private ss_user get_user()
    {
        // Looks up the object named "0_user" on every call and also stores the result in the
        // field, so code that later reads user directly sees it.
        user = GameObject.Find("0_user").GetComponent<ss_user>();
        return user;
    }
    private IEnumerator IEnum_Show_goalEffect(GameObject flagObj)
    {
        // The flag turns to 180° and grows to 1.2 over 0.25 s. After 0.26 s it turns back to 0°
        // and scale 1, and the 0.01 s margin lets the first tweens finish before the reverse
        // starts.
        LeanTweenJ.Rotate_y(flagObj, 180f, 0.25f, LeanTweenType.easeOutSine);
        LeanTween.scale(flagObj, new Vector3(1.2f, 1.2f, 1.2f), 0.25f);
        yield return new WaitForSeconds(0.26f);
        LeanTweenJ.Rotate_y(flagObj, 0f, 0.25f, LeanTweenType.easeInSine);
        LeanTween.scale(flagObj, new Vector3(1f, 1f, 1f), 0.25f);
    }

    private sceneManager_ssGroup getSceneManager()
    {
        return GetComponent<sceneManager_ssGroup>();
    }
    private IEnumerator IEnum_set_goalSound(float delay)
    {
        yield return new WaitForSeconds(delay);
        // If the AudioSource is disabled when the delay ends, no sound plays. The clip comes from
        // the cached user field.
        if (GetComponent<AudioSource>().enabled == false) yield break;
        GetComponent<AudioSource>().PlayOneShot(user.clip_goal);
    }

    //그룹먼저 돌리고, 가장 하단에 그룹을 대체할 toDuplicate 넣고, 정리하고, 돌리기
    private GameObject create_topScorer_tableOnly(int groupCount, GameObject groupObj_prefab)
    {
        //toDuplicat복사해서 만들기
        GameObject group_obj = (GameObject)Instantiate(groupObj_prefab);
        // A null groupManager marks this clone as a non-group panel. Callers skip it by
        // is_topScore_table.
        group_obj.GetComponent<group_obj_manager>().groupManager = null;

        group_obj.transform.parent = groupObj_prefab.transform.parent;

        Vector3 vec = new Vector3(0f, 300F, 0f);
        // Same spacing as the groups, one slot below the last group. With 8 groups, y = 300 -
        // 430*8 = -3140.
        vec.y -= 430 * groupCount;

        group_obj.transform.localScale = new Vector3(1f, 1f, 1f);
        group_obj.transform.localPosition = vec;

        //기존 테이블 구성요소는 activeFalse하고, topScorer테이블용 구성요소만 True.
        //group_obj안에 테이블과 매치가 존재, 이들 안에 topScore_TableR,topScore_TableL 두개 존재. 따라서 각각 하나씩만 비활성화해주면 됨.
        GameObject tableOBJs = group_obj.GetComponent<group_obj_manager>().tableOBJs;
        // tableOBJs keeps only TopScore_tableL and matchOBJs keeps only TopScore_tableR, so each
        // half shows one scorer table. Other children are deactivated, not destroyed.
        delete_child(tableOBJs, "TopScore_tableL");

        GameObject matchOBJs = group_obj.GetComponent<group_obj_manager>().matchOBJs;
        delete_child(matchOBJs, "TopScore_tableR");

        // Both tables are switched on explicitly, because they may be inactive in the template.
        group_obj.GetComponent<group_obj_manager>().topScore_TableL.SetActive(true);
        group_obj.GetComponent<group_obj_manager>().topScore_TableR.SetActive(true);

        return group_obj;
    }
    /// <summary>
    /// Deactivates every direct child of parentObj whose name differs from exception_Str. Deeper
    /// descendants are not visited. Children stay in place, so GetChild indices remain stable
    /// during the loop.
    /// </summary>
    private void delete_child(GameObject parentObj, string exception_Str)
    {
        int child_count = parentObj.transform.childCount;
        print(child_count);
        for (int i = 0; i < child_count; i++)
        {
            print(i);
            GameObject child = parentObj.transform.GetChild(i).gameObject;
            if (child.name != exception_Str)
                child.SetActive(false);

        }
    }
}
