/*
 * Builds and animates the end-of-tournament summary for the champion team. IEnum_make_historyObjs
 * shows the winner's flag and name, clones one history row per tournament round from a template
 * and deletes the template. It then runs the slide-in sequence, which ends with a top-scorer line.
 * Each row shows the champion's match in that round, with goals summed over both legs when rounds
 * are two-legged and the round is not the final. Flag sprites are looked up by team name plus a
 * suffix when is_wc2018 is set.
 */
using UnityEngine;
using System.Collections;

public class ResultObj_manager : MonoBehaviour 
{
	public GameObject resultPopup;
	public UISprite sprite_winner;
	public UILabel label_winner;
	public UILabel label_top_scorers;
	
	public GameObject prefab_historyObj;

	private ss_user user;
	/// <summary>
	/// Number of tournament rounds, set from tournament_rounds.Length before make_historyObj uses
	/// it as the row count.
	/// </summary>
	private int	round_number = 0;
	
	private string add_name = string.Empty;
	//=================================================================
	void Start () 
	{
		user = GameObject.Find("0_user").GetComponent<ss_user>();
		
		if(user.target_simManager.is_wc2018)
		{	add_name = "_wc";
		}
	}
	
	public IEnumerator IEnum_make_historyObjs(GameObject tourna_obj)
	{
		// Fetched again, with the suffix, because this can run before Start has set them.
		user = GameObject.Find("0_user").GetComponent<ss_user>();
		if(user.target_simManager.is_wc2018)
		{	add_name = "_wc";
		}
		
		round_number = user.target_simManager.tournament_rounds.Length;	
		sprite_winner.spriteName = user.target_simManager.winner_team.team_name + add_name;
		new MakeEffects().make_shadow(sprite_winner);
		label_winner.text = "Champions:  "+user.target_simManager.winner_team.team_name;
		
		GameObject[] historyObjs = make_historyObj(80f);
		// The template is destroyed once the rows are cloned from it, so the rows can be built
		// only once per scene.
		DestroyImmediate(prefab_historyObj);
		
		yield return StartCoroutine( IEnum_setAnimations(tourna_obj, historyObjs, user.target_simManager.winner_team) );
		yield return null;
	}
	
	private GameObject[] make_historyObj(float Ygap)
	{
		GameObject[] ret_historyObjs = new GameObject[round_number];
		
		Tournament_round_manager[] rounds = user.target_simManager.tournament_rounds;
		
		for(int i=0; i<round_number; i++)
		{
			bool is_final = false;
			if(i == round_number-1)
			{	is_final = true;
			}
			
			
			GameObject newObj = (GameObject)Instantiate(prefab_historyObj);
			newObj.transform.parent = prefab_historyObj.transform.parent;
			newObj.transform.localScale = Vector3.one;
			newObj.transform.localPosition = prefab_historyObj.transform.localPosition;
			Vector3 localPos = newObj.transform.localPosition;
			// Rows stack downward from the template position: with Ygap 80, row 0 sits at the
			// template's y and row 2 sits 160 below it.
			localPos.y -= (i * Ygap);
			newObj.transform.localPosition = localPos;
			

			string teamA, teamB;
			int	home_goal, away_goal;
			
			
			
			Match_manager[] round_matchs = rounds[i].get_round_matchs1();
			// If the winner appears in several matches of a round, the last one found is used.
			int myIndex = search_myIndex(user.target_simManager.winner_team, round_matchs);
			print(myIndex);
			teamA = round_matchs[myIndex].teamHome.team_name;
			teamB = round_matchs[myIndex].teamAway.team_name;
			home_goal = round_matchs[myIndex].homeTeam_goal;
			away_goal = round_matchs[myIndex].awayTeam_goal;
			
			// The final, and every round when is_twoMatch_inTournament is false, is a single
			// match. Otherwise the second leg's goals at the same index are added, so legs of 2-1
			// and 0-0 show 2 - 1.
			if( user.target_simManager.is_twoMatch_inTournament == false ||
				is_final == true )
			{	//	단판승부 
			}
			else
			{	//	이판승부
				Match_manager[] round_matchs2 = rounds[i].get_round_matchs2();
				home_goal += round_matchs2[myIndex].homeTeam_goal;
				away_goal += round_matchs2[myIndex].awayTeam_goal;
			}
			
			newObj.GetComponent<historyObj_manager>().sprite_teamA.spriteName = teamA + add_name;
			newObj.GetComponent<historyObj_manager>().sprite_teamB.spriteName = teamB + add_name;
			
			new MakeEffects().make_shadow( newObj.GetComponent<historyObj_manager>().sprite_teamA );
			new MakeEffects().make_shadow( newObj.GetComponent<historyObj_manager>().sprite_teamB );
			
			newObj.GetComponent<historyObj_manager>().label_score.text = home_goal.ToString() + "      -      " + away_goal.ToString();
			
			ret_historyObjs[i] = newObj;
		}
		
		return ret_historyObjs;
	}
	
	private int search_myIndex(Team_manager winner_team, Match_manager[] matchs)
	{
		int ret_match_index = -1;
		
		for(int i=0; i<matchs.Length; i++)
		{
			// Compares team references, not names; -1 means the winner played no match in the
			// list.
			if(matchs[i].teamHome == winner_team || 
				matchs[i].teamAway == winner_team )
			{
				ret_match_index = i;
			}
		}
		
		return ret_match_index;
	}
	
	private IEnumerator IEnum_setAnimations(GameObject tourna_obj, GameObject[] historyObjs, Team_manager winner)
	{
		// The tournament view slides left out of frame and the result popup follows 0.15 s later.
		// Each row then enters 0.2 s after the previous one.
		LeanTweenJ.Move_local_x(tourna_obj, -800, 0.7f, LeanTweenType.easeInSine);
		yield return new WaitForSeconds(0.15f);
		LeanTweenJ.Move_local_x(resultPopup, 0, 0.7f, LeanTweenType.easeOutSine);
		yield return new WaitForSeconds(0.2f);
		
		for(int i=0; i<historyObjs.Length; i++)
		{
			LeanTweenJ.Move_local_x(historyObjs[i], 0, 0.7f, LeanTweenType.easeOutSine);
			yield return new WaitForSeconds(0.2f);
		}
		
		string result = get_top_scorers(winner);
		// An empty string means no scorer line could be built, and the label is then left where it
		// is.
		if(result != string.Empty)
		{
			label_top_scorers.text = result;
			LeanTweenJ.Move_local_x(label_top_scorers.gameObject, 0, 0.7f, LeanTweenType.easeOutSine);
		}
		
		yield return null;
	}
	
	private string get_top_scorers(Team_manager winner)
	{
		string ret_message = string.Empty;
		try
		{
			Team_squard squard = winner.gameObject.GetComponent<Team_squard>();
			// Copied into an ArrayList so the first pick can be removed before the second search.
			ArrayList bestEleven = new ArrayList();
			
			for(int i=0; i<squard.best_eleven.Length; i++)
			{	bestEleven.Add(squard.best_eleven[i]);
			}
			
			//-------
			one_player_manager	select_forward1 = null;
			one_player_manager	select_forward2 = null;
			
			int		max_scores = 0;
			int		max_index = -1;
			for(int i=0; i<bestEleven.Count; i++)
			{
				one_player_manager player = (one_player_manager)bestEleven[i];
				
				// The comparison is strict and max starts at 0, so players without goals are never
				// picked and on a tie the earlier player in best_eleven wins. If nobody scored,
				// max_index stays -1, the lookup below throws and the catch returns an empty
				// string.
				if(player.scores_in_thisGame > max_scores)
				{
					max_scores = player.scores_in_thisGame;
					max_index = i;
				}
			}
			select_forward1 = (one_player_manager)bestEleven[max_index];	//	Get first max score
			bestEleven.RemoveAt(max_index);	//	Get first max score
			
			
			max_scores = 0;
			max_index = -1;
			for(int i=0; i<bestEleven.Count; i++)
			{
				one_player_manager player = (one_player_manager)bestEleven[i];
				
				if(player.scores_in_thisGame > max_scores)
				{
					max_scores = player.scores_in_thisGame;
					max_index = i;
				}
			}
			// With a single scorer there is no second one to name.
			if(max_index == -1)
			{	return "Top Scorers: " + select_forward1.player_name + " (" + select_forward1.scores_in_thisGame + ")";
			}
			select_forward2 = (one_player_manager)bestEleven[max_index];	//	Get second max score
			//--------
			
			ret_message = select_forward1.player_name + " (" + select_forward1.scores_in_thisGame
			+ "),  "
			+ select_forward2.player_name + " (" + select_forward2.scores_in_thisGame + ")";
			
			ret_message = "Top Scorers: " + ret_message;
		}
		catch(System.Exception)
		{	ret_message = string.Empty;
		}
		
		return ret_message;
	}
}
