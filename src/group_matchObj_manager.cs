/*
 * Holds one fixture's widgets and its running score. The group screen's simulation increments
 * home_goal and away_goal and starts these coroutines to update the labels shortly after each
 * goal.
 */
using UnityEngine;
using System.Collections;

public class group_matchObj_manager : MonoBehaviour
{
    public Team_manager team1;
    public Team_manager team2;
    public UISprite sprite_team1_logo;
    public UISprite sprite_team2_logo;

    public UILabel label_vs;
    public int home_goal;
    public int away_goal;


    //for_wc2018
    public UILabel label_team1;
    public UILabel label_team2;
    public UILabel label_scorer1;
    public UILabel label_scorer2;

    /// <summary>
    /// The counters are read after the delay, so goals counted in the meantime are included.
    /// </summary>
    public IEnumerator IEnum_set_label_vs(float delay)
    {
        yield return new WaitForSeconds(delay);
        label_vs.text = home_goal.ToString() + "    -    " + away_goal.ToString();
    }

    /// <summary>
    /// Writes the same text to both scorer labels: "&lt;  name" for a home goal, "name  &gt;" for
    /// an away goal. An empty name changes nothing, and the text is set one frame later.
    /// </summary>
    public IEnumerator IEnum_set_scorer(string scorer, bool is_home_team)
    {
        if (scorer == string.Empty) yield break;

        yield return null;

        if (is_home_team)
        {
            label_scorer1.text = "<  " + scorer;
            label_scorer2.text = "<  " + scorer;
        }
        else
        {
            label_scorer1.text = scorer + "  >";
            label_scorer2.text = scorer + "  >";
        }
    }

}
