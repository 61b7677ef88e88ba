using UnityEngine;

public class flagTest_manager : MonoBehaviour {


	public nation_popup_manager np_manager;
	// Use this for initialization
	void Start () {
		// np_manager must be assigned in the inspector before the scene starts.
		np_manager.makeList ();
	}
	

}
