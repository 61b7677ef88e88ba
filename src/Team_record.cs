/*
 * Stores one team's match tallies and packs them into a single sortable score.
 */
using UnityEngine;

public class Team_record
{
    public int win_count;
    public int draw_count;
    public int lose_count;
    public int point_gained;
    public int point_for_ranking;
    public int goal_made;
    public int goal_taken;
    public int goal_home_made;
    public int goal_away_made;
    public int ranking_inGroup;

    public Team_record()
    {

    }

    public void test_print_result()
    {
        MonoBehaviour.print("win_count: " + win_count);
        MonoBehaviour.print("draw_count: " + draw_count);
        MonoBehaviour.print("lose_count: " + lose_count);
        MonoBehaviour.print("point_gained: " + point_gained);
        MonoBehaviour.print("point_for_ranking: " + point_for_ranking);
        MonoBehaviour.print("goal_made: " + goal_made);
        MonoBehaviour.print("goal_taken: " + goal_taken);
        MonoBehaviour.print("goal_home_made: " + goal_home_made);
        MonoBehaviour.print("goal_away_made: " + goal_away_made);
    }
    public int set_point_for_ranking(int indexValue)
    {
        // Each criterion gets its own decimal band. For example, 5 points, 4 goals for and 2
        // against, 3 away and 1 home goals, and index 2 give 500000000 + 2000000 + 40000 + 200 + 2
        // = 502040202. The bands stay separate only while lower terms stay too small to reach the
        // band above, and 22 or more points overflow int.
        int point = this.point_gained * 100000000;
        point += (this.goal_made - this.goal_taken) * 1000000;
        point += this.goal_made * 10000;
        point += (this.goal_away_made - this.goal_home_made) * 100;
        point += indexValue;
        this.point_for_ranking = point;
        return this.point_for_ranking;
    }
}
