using UnityEngine;

/// <summary>
/// Keeps its object across scene loads.
/// </summary>
public class dontDestroyMe : MonoBehaviour {

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
}
