/*
 * Holds the two flag sprites and score label of one history row.
 */
using UnityEngine;

public class historyObj_manager : MonoBehaviour {
	
	public UISprite sprite_teamA;
	public UISprite sprite_teamB;
	public UILabel label_score;
}
