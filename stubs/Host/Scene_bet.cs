// Scene 5_ss_bet, the bet scene, as its scene file would hold it.
using UnityEngine;

public static class Scene_bet {

	/// <summary>
	/// In Unity this scene loads from a saved scene file; here Driver.Start finds this method by
	/// its Scene attribute and stores it in Engine.Scenes under the name 5_ss_bet, so the scene's
	/// objects are made in code.
	/// </summary>
	[Scene("5_ss_bet")]
	static void Build() {
		GameObject root = UI.Root("UI Root");
		GameObject manager = UI.Obj(root, "0_SceneManager");
		sceneManager_bet scene = manager.AddComponent<sceneManager_bet>();

		GameObject rows = UI.Obj(root, "rows");
		scene.label_oddTitles = new UILabel[] {
			UI.Label(rows, "label_odd0", "", 100f, 440f).GetComponent<UILabel>(),
			UI.Label(rows, "label_odd1", "", 300f, 440f).GetComponent<UILabel>()
		};
		GameObject row = UI.Obj(rows, "teamRow", 0f, 380f);
		scene.prefab_teamRow = row;
		UI.Sprite(row, "sprite_flag", "", -350f, 0f);
		UI.Label(row, "label_name", "", -150f, 0f);
		UI.Label(UI.Button(row, "btn_odd0", manager, "onClick_odd", 100f, 0f), "label_odd", "");
		UI.Label(UI.Button(row, "btn_odd1", manager, "onClick_odd", 300f, 0f), "label_odd", "");
		row.SetActive(false);

		GameObject bet = UI.Obj(root, "popup_bet", 900f, 0f);
		scene.popup_bet = bet.AddComponent<Popup_bet_manager>();
		scene.popup_bet.srpite_logo = UI.Sprite(bet, "sprite_logo", "", 0f, 150f).GetComponent<UISprite>();
		scene.popup_bet.label_odd = UI.Label(bet, "label_odd", "", 0f, 50f).GetComponent<UILabel>();
		scene.popup_bet.input = UI.Input(bet, "input_money", 0f, -50f).GetComponent<UIInput>();
		UI.Button(bet, "btn_confirm", manager, "onClick_confirm", 0f, -200f);

		GameObject result = UI.Obj(root, "popup_betContinue", 900f, 0f);
		Popup_betContinue_manager resultManager = result.AddComponent<Popup_betContinue_manager>();
		scene.popup_betContinue = resultManager;
		resultManager.dimd_obj = UI.Dimmer(result);
		resultManager.label_msg = UI.Label(result, "label_msg", "", 0f, 50f).GetComponent<UILabel>();
		resultManager.label_ODD = UI.Label(result, "label_ODD", "", 100f, 200f).GetComponent<UILabel>();
		resultManager.spriteTeam = UI.Sprite(result, "sprite_team", "", -100f, 200f).GetComponent<UISprite>();
		resultManager.btn_quit = UI.Button(result, "btn_quit", manager, "onClick_quit", -150f, -200f);
		resultManager.btn_continue = UI.Button(result, "btn_continue", manager, "onClick_continue", 150f, -200f);
		resultManager.btn_ok = UI.Button(result, "btn_ok", manager, "onClick_quit", 0f, -200f);

		GameObject ok = UI.Obj(root, "popup_ok", 900f, 0f);
		scene.popup_ok = ok.AddComponent<PopupOK_manager>();
		scene.popup_ok.dimd_obj = UI.Dimmer(ok);
		scene.popup_ok.label_msg = UI.Label(ok, "label_msg", "").GetComponent<UILabel>();
		UI.Button(ok, "btn_ok", ok, "IEnum_onClick_ok", 0f, -200f);

		UI.Button(root, "btn_back", manager, "onClick_back", -450f, 480f);
	}
}
