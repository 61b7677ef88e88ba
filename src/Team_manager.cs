/*
 * Holds one team's identity, strength and odds. On Start it gives the team an empty Team_record,
 * finds the Group_Manager on its parent object and adds a Team_squard, so each team's GameObject
 * must be a child of a group's GameObject.
 */
using UnityEngine;
public class Team_manager : MonoBehaviour
{
    public string team_name;
    public string team_code;
    public int teamPW;
    [HideInInspector]
    public Group_Manager myGroup;
    public Team_record teamRecord;
    public int win_count;

    public float winner_odd = 9.99f;
    public float semiFinal_odd = 1.11f;
    public float firstGorup_odd = 1.0f;
    public float qualify_odd = 1.03f;

    void Start()
    {
        refresh_teamRecord();
        search_myGroup();
        gameObject.AddComponent<Team_squard>();
    }

    public void refresh_teamRecord()
    {
        teamRecord = new Team_record();
    }

    void search_myGroup()
    {
        myGroup = gameObject.transform.parent.gameObject.GetComponent<Group_Manager>();
    }
}
