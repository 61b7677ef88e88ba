// The prefabs the scripts instantiate, made in code by the host. Each part is built in its own
// file; objects made here are prefabs: outside every scene, never found, started or updated.
using UnityEngine;
using UnityStub;

public static partial class Prefabs {

	public static GameObject[] Competitions = new GameObject[0];

	public static void Build() {
		Engine.BuildingPrefabs = true;
		try {
			BuildCompetitions();
			BuildMenu();
			BuildTests();
		}
		finally {
			Engine.BuildingPrefabs = false;
		}
	}

	static void BuildCompetitions() { Competitions = CompetitionData.Build(); }
	static partial void BuildMenu();
	static partial void BuildTests();
}
