// Scene 4_ss_ranking, the world ranking, as its scene file would hold it. The panels and popups
// are parked off-screen at x 900; the scripts slide them in.
using UnityEngine;

public static class Scene_ranking {

	[Scene("4_ss_ranking")]
	static void Build() {
		GameObject root = UI.Root("UI Root");
		GameObject manager = UI.Obj(root, "0_sceneManager");
		SceneManager_ranking scene = manager.AddComponent<SceneManager_ranking>();
		manager.AddComponent<detailFunc_ranking>();
		UI.Button(root, "btn_back", manager, "onClick_back", -450f, 480f);

		// 1. the nation selector: a template entry that makeList clones, one a nation
		GameObject selector = UI.Obj(root, "1_nation_selector", 900f, 0f);
		scene.flag_selector = selector;
		GameObject nations = UI.Obj(selector, "nations");
		GameObject nation = UI.Obj(nations, "item", 0f, 300f);
		UI.Label(nation, "Label", "", 40f, 0f);
		UI.Sprite(nation, "Sprite_flag", "", -100f, 0f);
		UI.Button(nation, "Button", manager, "onClick_nationality");
		selector.AddComponent<nation_popup_manager>().item = nation;
		scene.btnSkip = UI.Button(selector, "ButtonSKIP", manager, "onClick_nationality", 0f, -450f);

		// 2. the ranking viewer: a template row, cloned one a ranked player, and the player's own row
		GameObject viewer = UI.Obj(root, "2_Ranking_viewer", 900f, 0f);
		scene.ranking_viewr = viewer;
		Ranking_popupManager ranking = viewer.AddComponent<Ranking_popupManager>();
		viewer.AddComponent<RankingNetWorker>();
		ranking.my_item = Row(UI.Button(viewer, "my_ranking", manager, "onClick_myRanking_item", 0f, 400f));
		ranking.item = Row(UI.Obj(UI.Obj(viewer, "list"), "row", 0f, 300f));

		// popups
		GameObject ok = UI.Obj(root, "popup_ok", 900f, 0f);
		scene.popup_ok = ok;
		PopupOK_manager okManager = ok.AddComponent<PopupOK_manager>();
		okManager.dimd_obj = UI.Dimmer(ok);
		okManager.label_msg = UI.Label(ok, "label_msg", "").GetComponent<UILabel>();
		UI.Button(ok, "btn_ok", ok, "IEnum_onClick_ok", 0f, -200f);

		GameObject yn = UI.Obj(root, "popup_yn", 900f, 0f);
		scene.popup_yn = yn;
		PopupYN_manager ynManager = yn.AddComponent<PopupYN_manager>();
		ynManager.dimd_obj = UI.Dimmer(yn);
		ynManager.label_name = UI.Label(yn, "label_name", "", 0f, 0f).GetComponent<UILabel>();
		ynManager.sprite_flag = UI.Sprite(yn, "sprite_flag", "", 0f, 100f).GetComponent<UISprite>();
		ynManager.okBtn = UI.Button(yn, "btn_yes", yn, "onClick_ok", -150f, -200f);
		UI.Button(yn, "btn_no", yn, "onClick_no", 150f, -200f);

		GameObject join = UI.Obj(root, "popup_join", 900f, 0f);
		scene.popup_join = join;
		Popup_join_manager joinManager = join.AddComponent<Popup_join_manager>();
		joinManager.popup_ok = ok;
		joinManager.input_id = UI.Input(join, "input_nickname").GetComponent<UIInput>();
		UI.Button(join, "btn_join", join, "onClick_ok", 0f, -200f);
		joinManager.loading_obj = UI.Label(join, "loading", "Loading...", 0f, 100f);
		joinManager.loading_obj.SetActive(false);

		scene.popup_loading = UI.Label(root, "popup_loading", "Loading...", 900f, 0f);
	}

	/// <summary>A ranking row: rank, flag, nickname and gold.</summary>
	static GameObject Row(GameObject row) {
		UI.Label(row, "Label_rank", "", -300f, 0f);
		UI.Sprite(row, "Sprite_flag", "", -200f, 0f);
		UI.Label(row, "Label_nickname", "", 0f, 0f);
		UI.Label(row, "Label_gold", "", 250f, 0f);
		return row;
	}
}
