using UnityEngine;

/// <summary>
/// The competitions this version of the game holds; the first one is shown at start.
/// </summary>
public class versionObj : MonoBehaviour {

	public GameObject[] available_simulations;
}
