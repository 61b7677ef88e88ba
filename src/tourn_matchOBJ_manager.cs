/*
 * Holds inspector references for one tournament match display, such as team textures, sprites,
 * labels and the win marker. It also keeps goal counts for the deciding scene, hidden from the
 * inspector.
 */
using UnityEngine;

public class tourn_matchOBJ_manager : MonoBehaviour {


	public UITexture tex_teamA, tex_teamB;
	public UISprite sprite_teamA, sprite_teamB;
	public UILabel label_teamA, label_teamB;
	public UILabel label_vs1, label_vs2, labelTime;
	
	public UILabel label_matchName;
	public winPoint_manager winPoint_manager;

	public UILabel label_scorer1, label_scorer2;

	public GameObject root_matchObj;
	public GameObject root_topScorers;
	public bool is_topSCorer_table;


	[HideInInspector]
	public int teamA_goal, teamB_goal; // 승패 결정 신 골 개수.
}
