/*
 * Holds an inspector-set array of tournament match objects.
 */
using UnityEngine;

public class tourn_matchOBJ_parent : MonoBehaviour {

	public GameObject[] tourn_matchOBJs;
}
