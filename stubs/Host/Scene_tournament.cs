// Scene 3_ss_tournament, the knockout rounds, as its scene file would hold it.
using UnityEngine;

public static class Scene_tournament {

	/// <summary>
	/// Where Unity loads 3_ss_tournament from a saved scene file, Driver.Start registers this
	/// method in Engine.Scenes by its Scene attribute, and the scene's objects are made in code
	/// instead.
	/// </summary>
	[Scene("3_ss_tournament")]
	static void Build() {
		GameObject root = UI.Root("UI Root");
		GameObject manager = UI.Obj(root, "0_SceneManager");
		sceneManager_tournament scene = manager.AddComponent<sceneManager_tournament>();
		manager.AddComponent<detailFunc_tournament>();
		manager.AddComponent<AudioSource>();

		// The template card waits off-screen to the right; its copies slide in to x 0.
		GameObject parent = UI.Obj(root, "tourn_matchOBJ_parent");
		scene.tourn_matchParent = parent.AddComponent<tourn_matchOBJ_parent>();
		GameObject card = UI.Obj(parent, "tourn_matchOBJ", 800f, 0f);
		scene.prefab_tourn_matchObj = card;
		tourn_matchOBJ_manager match = card.AddComponent<tourn_matchOBJ_manager>();
		match.label_matchName = UI.Label(card, "label_matchName", "", 0f, 120f).GetComponent<UILabel>();
		match.labelTime = UI.Label(card, "labelTime", "", 0f, 70f).GetComponent<UILabel>();
		match.root_matchObj = UI.Obj(card, "root_matchObj");
		match.sprite_teamA = UI.Sprite(match.root_matchObj, "sprite_teamA", "", -180f, 0f).GetComponent<UISprite>();
		match.sprite_teamB = UI.Sprite(match.root_matchObj, "sprite_teamB", "", 180f, 0f).GetComponent<UISprite>();
		match.label_teamA = UI.Label(match.root_matchObj, "label_teamA", "", -180f, -65f).GetComponent<UILabel>();
		match.label_teamB = UI.Label(match.root_matchObj, "label_teamB", "", 180f, -65f).GetComponent<UILabel>();
		match.label_vs1 = UI.Label(match.root_matchObj, "label_vs1", "", 0f, -20f).GetComponent<UILabel>();
		TweenColor dim = match.label_vs1.gameObject.AddComponent<TweenColor>();
		dim.to = new Color(0.5f, 0.5f, 0.5f);
		dim.enabled = false;
		match.label_vs2 = UI.Label(match.root_matchObj, "label_vs2", "", 0f, -20f).GetComponent<UILabel>();
		match.label_vs2.gameObject.SetActive(false);
		GameObject winPoint = UI.Obj(match.root_matchObj, "winPoint", 243f, 0f);
		match.winPoint_manager = winPoint.AddComponent<winPoint_manager>();
		match.winPoint_manager.pointObj = UI.Sprite(winPoint, "point", "win_point");
		match.winPoint_manager.pso_Obj = UI.Label(winPoint, "pso", "PSO", 0f, -40f);
		match.label_scorer1 = UI.Label(match.root_matchObj, "label_scorer1", "", 0f, -110f).GetComponent<UILabel>();
		match.label_scorer2 = UI.Label(match.root_matchObj, "label_scorer2", "", 0f, -110f).GetComponent<UILabel>();
		match.root_topScorers = UI.Obj(card, "root_topScorers");
		ScoreRank_table_manager table = match.root_topScorers.AddComponent<ScoreRank_table_manager>();
		table.label_rows = new UILabel[5];
		for (int i = 0; i < 5; i++) {
			table.label_rows[i] = UI.Label(match.root_topScorers, "label_row" + i, "", 0f, 100f - 50f * i).GetComponent<UILabel>();
		}
		match.root_topScorers.SetActive(false);

		scene.btnBAck = UI.Button(root, "btn_back", manager, "IEnum_onClick_back", -450f, 480f);
		scene.btnNext = UI.Button(root, "btn_next", manager, "IEnum_onClick_next", 0f, -748f);

		// The result popup waits off-screen; its rows and scorer line slide in to x 0 after it.
		GameObject result = UI.Obj(root, "ResultObj", 900f, 0f);
		scene.resultObj_manager = result.AddComponent<ResultObj_manager>();
		scene.resultObj_manager.resultPopup = result;
		scene.resultObj_manager.sprite_winner = UI.Sprite(result, "sprite_winner", "", 0f, 330f).GetComponent<UISprite>();
		scene.resultObj_manager.label_winner = UI.Label(result, "label_winner", "", 0f, 250f).GetComponent<UILabel>();
		scene.resultObj_manager.label_top_scorers = UI.Label(result, "label_top_scorers", "", 800f, -300f).GetComponent<UILabel>();
		GameObject history = UI.Obj(result, "historyObj", 800f, 170f);
		historyObj_manager row = history.AddComponent<historyObj_manager>();
		row.sprite_teamA = UI.Sprite(history, "sprite_teamA", "", -200f, 0f).GetComponent<UISprite>();
		row.sprite_teamB = UI.Sprite(history, "sprite_teamB", "", 200f, 0f).GetComponent<UISprite>();
		row.label_score = UI.Label(history, "label_score", "").GetComponent<UILabel>();
		scene.resultObj_manager.prefab_historyObj = history;

		GameObject bet = UI.Obj(root, "popup_betResult", 900f, 0f);
		scene.popup_betResult = bet;
		Popup_betResult_manager betResult = bet.AddComponent<Popup_betResult_manager>();
		betResult.dimd_obj = UI.Dimmer(bet);
		betResult.label_msg = UI.Label(bet, "label_msg", "").GetComponent<UILabel>();
		betResult.btnOk = UI.Button(bet, "btn_ok", bet, "onClick_quit", 0f, -200f);
		betResult.btnQuit = UI.Button(bet, "btn_quit", bet, "onClick_quit", -150f, -200f);
		betResult.btnContinue = UI.Button(bet, "btn_continue", bet, "onClick_continue", 150f, -200f);
	}
}
