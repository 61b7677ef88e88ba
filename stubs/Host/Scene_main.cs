// Scene 1_ss_main, the main menu, as its scene file would hold it.
using UnityEngine;

public static partial class Scene_main {

	/// <summary>
	/// Where Unity loads 1_ss_main from a saved scene file, Driver.Start registers this method in
	/// Engine.Scenes by its Scene attribute, and the scene's objects are made in code instead.
	/// </summary>
	[Scene("1_ss_main")]
	static void Build() {
		GameObject root = UI.Root("UI Root");
		GameObject manager = UI.Obj(root, "0_SceneManager");
		sceneManager_ssMain scene = manager.AddComponent<sceneManager_ssMain>();
		manager.AddComponent<detailFunc_ssMain>();
		// In Unity these fields would point at prefab assets; here they take the objects
		// Prefabs.Build made, which Driver.Start runs before it loads the scene.
		scene.userPrefab = Prefabs.User;
		scene.bgPrefab = Prefabs.Background;
		scene.moneyPrefab = Prefabs.Money;

		GameObject start = UI.Obj(root, "startPopup");
		scene.startPopup_obj = start;
		startPopup_manager startManager = start.AddComponent<startPopup_manager>();
		scene.label_nowSim = UI.Label(start, "label_nowSim", "", 0f, 250f).GetComponent<UILabel>();
		scene.label_nowSim_info = UI.Label(start, "label_nowSim_info", "", 0f, 200f).GetComponent<UILabel>();
		UI.Button(start, "btn_left", manager, "IEnum_onClick_left", -300f, 250f);
		UI.Button(start, "btn_right", manager, "IEnum_onClick_right", 300f, 250f);
		startManager.objs_simulations = UI.Obj(start, "objs_simulations");
		scene.sim_btns = new GameObject[] {
			UI.Button(startManager.objs_simulations, "btn_play", manager, "onClick_games", 0f, -200f),
			UI.Button(startManager.objs_simulations, "btn_ranking", manager, "onClick_to_ranking", 0f, -300f),
			UI.Button(startManager.objs_simulations, "btn_to_betting", start, "set_bet_mode", 200f, -300f)
		};
		startManager.objs_betting = UI.Obj(start, "objs_betting");
		startManager.objs_betting.SetActive(false);
		scene.bet_btns = new GameObject[] {
			UI.Button(startManager.objs_betting, "btn_play_bet", manager, "onClick_games", 0f, -200f),
			UI.Button(startManager.objs_betting, "btn_to_simulation", start, "set_sim_mode", 200f, -300f)
		};
		GameObject flags = UI.Obj(start, "allFlags");
		scene.allflag_manager = flags.AddComponent<show_allFlag_manager>();
		scene.allflag_manager.flag_sizeX = 8;
		scene.allflag_manager.flag_sizeY = 4;
		scene.allflag_manager.gapX = 90;
		scene.allflag_manager.gapY = -70;
		scene.allflag_manager.prefab_sprite = UI.Sprite(flags, "flag", "", -315f, 100f);
		scene.honor_obj = UI.Sprite(start, "honor", "honor");

		scene.btnBack = UI.Button(root, "btn_back", manager, "onClick_exit", -450f, 480f);
		scene.betting_mark = UI.Sprite(root, "betting_mark", "betting", 0f, 900f);

		GameObject download = UI.Obj(root, "download_popup", -850f, 0f);
		scene.download_popup = download;
		download_popupManager downloadManager = download.AddComponent<download_popupManager>();
		downloadManager.bgObj = UI.Dimmer(download);
		downloadManager.label_msg = UI.Label(download, "label_msg", "").GetComponent<UILabel>();
		downloadManager.btn_quit = UI.Button(download, "btn_quit", download, "IEnum_unshow", -150f, -200f);
		UI.Button(download, "btn_download", download, "onClick_donwload", 150f, -200f);
		downloadManager.url_download_sim_android = "market://details?id=example.football.simulator";
		downloadManager.url_download_bet_android = "market://details?id=example.football.betting";
		downloadManager.url_download_sim_ios = "itms-apps://itunes.example/app/football-simulator";
		downloadManager.url_download_bet_ios = "itms-apps://itunes.example/app/football-betting";

		GameObject popup = UI.Obj(root, "popup_for_main", 900f, 0f);
		scene.popup_for_main = popup;
		Popup_forMainScene popupManager = popup.AddComponent<Popup_forMainScene>();
		popup.AddComponent<RankingNetWorker>();
		popupManager.dimd_obj = UI.Dimmer(popup);
		popupManager.label_msg = UI.Label(popup, "label_msg", "").GetComponent<UILabel>();
		popupManager.btnYes = UI.Button(popup, "btn_yes", popup, "", -150f, -200f);
		popupManager.btnNo = UI.Button(popup, "btn_no", popup, "IEnum_onClick_no", 150f, -200f);

		GameObject exit = UI.Obj(root, "ExitPopup");
		ExitPopup_manager exitManager = exit.AddComponent<ExitPopup_manager>();
		exitManager.rootObj = UI.Label(exit, "exit_root", "Do you want to quit?");
		UI.Button(exitManager.rootObj, "btn_exit_yes", exit, "onClick_yes", -150f, -200f);
		UI.Button(exitManager.rootObj, "btn_exit_no", exit, "onClick_no", 150f, -200f);
		exitManager.rootObj.SetActive(false);

		GameObject sound = UI.Button(root, "btn_sound", null, "onClick_soudn_btn", 450f, 480f);
		sound.AddComponent<Btn_sound_manager>().sprite_btn = sound.GetComponent<UISprite>();

		AddQuiz(root);
	}

	/// <summary>The daily event quiz, built in its own file.</summary>
	static partial void AddQuiz(GameObject root);
}
