// The test scenes' prefab: the odds run's user.
using UnityEngine;

public static partial class Prefabs {

	public static GameObject TestUser;

	static partial void BuildTests() {
		TestUser = new GameObject("test_user");
		TestUser.AddComponent<test_user>();
	}
}
