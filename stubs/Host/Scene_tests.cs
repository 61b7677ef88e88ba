// The game's own test scenes, as their scene files would hold them: the odds run (test_odds), the
// winner count (test_winners) and the flag list (test_flags).
using UnityEngine;

public static class Scene_tests {

	/// <summary>A copy of the competition with this title, in the scene.</summary>
	static GameObject Competition(string title) {
		return Object.Instantiate(System.Array.Find(Prefabs.Competitions, c => c.GetComponent<Simulation_Manager>().simulation_title == title)) as GameObject;
	}

	[Scene("test_odds")]
	static void Odds() {
		GameObject root = UI.Root("UI Root");
		GameObject manager = UI.Obj(root, "0_SceneManager");
		SceneManager_test scene = manager.AddComponent<SceneManager_test>();
		scene.simulation_manager = Competition("Copa América 2016").GetComponent<Simulation_Manager>();
		scene.prefab_testUser = Prefabs.TestUser;
		scene.test_count = 20;
		UI.Button(root, "btn_go", manager, "onClick_go");
	}

	[Scene("test_winners")]
	static void Winners() {
		GameObject sim = Competition("Copa América 2016");
		sim.name = "SimulationManager";
		total_testManager manager = new GameObject("total_testManager").AddComponent<total_testManager>();
		manager.winCount = new int[sim.GetComponent<Simulation_Manager>().get_allTeams().Length];
	}

	[Scene("test_flags")]
	static void Flags() {
		GameObject root = UI.Root("UI Root");
		GameObject popup = UI.Obj(root, "nation_popup");
		// the template entry that makeList clones, one a nation
		GameObject item = UI.Obj(popup, "item", 0f, 300f);
		UI.Label(item, "Label", "", 40f, 0f);
		UI.Sprite(item, "Sprite_flag", "", -100f, 0f);
		nation_popup_manager nations = popup.AddComponent<nation_popup_manager>();
		nations.item = item;
		UI.Obj(root, "flagTest").AddComponent<flagTest_manager>().np_manager = nations;
	}
}
