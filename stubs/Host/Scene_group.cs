// Scene 2_ss_group, the group stage, as its scene file would hold it: the template group object
// (cloned once a group, and once more for the top scorers table), the play and back buttons and the
// ok popup. Tables park at x -800, matches at x 800, the play button below the screen at y -800.
using UnityEngine;

public static class Scene_group {

	/// <summary>
	/// Where Unity loads 2_ss_group from a saved scene file, Driver.Start registers this method in
	/// Engine.Scenes by its Scene attribute, and the scene's objects are made in code instead.
	/// </summary>
	[Scene("2_ss_group")]
	static void Build() {
		GameObject root = UI.Root("UI Root");
		GameObject manager = UI.Obj(root, "0_SceneManager");
		sceneManager_ssGroup scene = manager.AddComponent<sceneManager_ssGroup>();
		manager.AddComponent<detailFunc_ssGroup>();
		manager.AddComponent<AudioSource>();

		GameObject scroll = UI.Obj(root, "Scroll View");
		scene.prefab_group_obj = Group(scroll);

		scene.btn_play = UI.Button(root, "btn_play", manager, "onClick_play", 0f, -800f);
		scene.btn_back = UI.Button(root, "btn_back", manager, "onClick_back", -450f, 480f);

		GameObject popup = UI.Obj(root, "PopupOK", 900f, 0f);
		scene.ok_popupManager = popup.AddComponent<PopupOK_manager>();
		scene.ok_popupManager.dimd_obj = UI.Dimmer(popup);
		scene.ok_popupManager.label_msg = UI.Label(popup, "label_msg", "").GetComponent<UILabel>();
		UI.Button(popup, "btn_ok", popup, "IEnum_onClick_ok", 0f, -200f);
	}

	/// <summary>One group: its table rows on the left panel, its two matches on the right one.</summary>
	static GameObject Group(GameObject parent) {
		GameObject group = UI.Obj(parent, "group_obj", 0f, 300f);
		group_obj_manager manager = group.AddComponent<group_obj_manager>();
		group.AddComponent<group_obj_detailFunc>();
		manager.root = UI.Obj(group, "root");
		manager.tableOBJs = UI.Obj(manager.root, "tableOBJs", -800f, 0f);
		manager.matchOBJs = UI.Obj(manager.root, "matchOBJs", 800f, 0f);
		manager.label_groupNames = new UILabel[] {
			UI.Label(manager.tableOBJs, "label_groupName", "", 0f, 170f).GetComponent<UILabel>(),
			UI.Label(manager.matchOBJs, "label_groupName", "", 0f, 170f).GetComponent<UILabel>()
		};

		manager.group_itemObjs = new group_itemObj_manager[4];
		for (int i = 0; i < 4; i++) {
			GameObject row = UI.Obj(manager.tableOBJs, "row" + i, 0f, 100f - 70f * i);
			group_itemObj_manager item = manager.group_itemObjs[i] = row.AddComponent<group_itemObj_manager>();
			item.label_ranking = UI.Label(row, "label_ranking", "", -360f).GetComponent<UILabel>();
			item.sprite_teamLogo = UI.Sprite(row, "logo", "", -300f).GetComponent<UISprite>();
			item.label_teamCode = UI.Label(row, "label_team", "", -180f).GetComponent<UILabel>();
			item.label_win_count = UI.Label(row, "label_win", "", -20f).GetComponent<UILabel>();
			item.label_draw_count = UI.Label(row, "label_draw", "", 40f).GetComponent<UILabel>();
			item.label_lost_count = UI.Label(row, "label_lost", "", 100f).GetComponent<UILabel>();
			item.label_goal_maden = UI.Label(row, "label_goal_made", "", 160f).GetComponent<UILabel>();
			item.label_goal_taken = UI.Label(row, "label_goal_taken", "", 220f).GetComponent<UILabel>();
			item.label_goal_gap = UI.Label(row, "label_goal_gap", "", 280f).GetComponent<UILabel>();
			item.label_point = UI.Label(row, "label_point", "", 340f).GetComponent<UILabel>();
			item.sprite_qualifed = UI.Sprite(row, "qualified", "qualified", 1f);
		}

		manager.group_matchObjs = new group_matchObj_manager[2];
		for (int j = 0; j < 2; j++) {
			GameObject slot = UI.Obj(manager.matchOBJs, "match" + j, 0f, 80f - 180f * j);
			GameObject match = UI.Obj(UI.Obj(slot, "vs"), "match");
			group_matchObj_manager m = manager.group_matchObjs[j] = match.AddComponent<group_matchObj_manager>();
			m.sprite_team1_logo = UI.Sprite(match, "flag1", "", -200f).GetComponent<UISprite>();
			m.sprite_team2_logo = UI.Sprite(match, "flag2", "", 200f).GetComponent<UISprite>();
			m.label_vs = UI.Label(match, "label_vs", "").GetComponent<UILabel>();
			m.label_team1 = UI.Label(match, "label_team1", "", -200f, -60f).GetComponent<UILabel>();
			m.label_team2 = UI.Label(match, "label_team2", "", 200f, -60f).GetComponent<UILabel>();
			m.label_scorer1 = UI.Label(match, "label_scorer1", "", -60f, -60f).GetComponent<UILabel>();
			m.label_scorer2 = UI.Label(match, "label_scorer2", "", 60f, -60f).GetComponent<UILabel>();
		}
		manager.label_time_match = UI.Label(manager.matchOBJs, "label_time", "", 300f, 170f).GetComponent<UILabel>();

		manager.topScore_TableL = TopScorers(manager.tableOBJs, "TopScore_tableL");
		manager.topScore_TableR = TopScorers(manager.matchOBJs, "TopScore_tableR");
		return group;
	}

	/// <summary>A top scorers table: a title and five rows, off until the scene makes its own copy.</summary>
	static GameObject TopScorers(GameObject parent, string name) {
		GameObject table = UI.Obj(parent, name);
		UI.Label(table, "label_title", "Top Scorers", 0f, 170f);
		ScoreRank_table_manager manager = table.AddComponent<ScoreRank_table_manager>();
		manager.label_rows = new UILabel[5];
		for (int i = 0; i < 5; i++) {
			manager.label_rows[i] = UI.Label(table, "label_row" + i, "", 0f, 100f - 60f * i).GetComponent<UILabel>();
		}
		table.SetActive(false);
		return table;
	}
}
