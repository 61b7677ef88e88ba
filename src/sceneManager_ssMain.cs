/*
 * Runs the main scene's startup and its game launch. Awake parks the start popup at x -800. Start
 * creates the background, money and user roots when they are missing, removes any leftover target
 * simulation, sets up the selector, prunes entries, then slides the popup in. onClick_games either
 * loads the ranking scene or clones the selected simulation under the user and asks
 * Version_checker whether to load the betting scene, load the next scene or show the download
 * popup. Escape opens the exit popup.
 */
using UnityEngine;
using System.Collections;

using System;

public class sceneManager_ssMain : MonoBehaviour {

	public GameObject userPrefab;
	public GameObject bgPrefab;
	public GameObject moneyPrefab;

	public GameObject startPopup_obj;

	public GameObject[] sim_btns;
	public GameObject[] bet_btns;

	public GameObject btnBack;

	public GameObject download_popup;

	public GameObject betting_mark;

	public UILabel label_nowSim;
	public UILabel label_nowSim_info;
	
	public show_allFlag_manager allflag_manager;

	public GameObject popup_for_main;
	public GameObject honor_obj;

	private GameObject[] sim_Manager;
	
	private detailFunc_ssMain detailFuncs;
	private ss_user user;


	void Awake () {
		Vector3 pos = startPopup_obj.transform.localPosition;
		pos.x = -800;
		startPopup_obj.transform.localPosition = pos;
	}

	// Use this for initialization
	IEnumerator Start () {
		detailFuncs = this.GetComponent<detailFunc_ssMain> ();

		// The back button stays disabled until the intro slide has started.
		btnBack.GetComponent<UIButtonMessage> ().enabled = false;

		GameObject bgObj = GameObject.Find ("UI Root_back");
		if (bgObj == null) {
			// Each root is created only when Find fails, so later visits reuse an existing one.
			bgObj = Instantiate (bgPrefab) as GameObject;
			bgObj.name = "UI Root_back";
			
			bgObj.AddComponent<dontDestroyMe> ();
		}
		
		GameObject moneyObj = GameObject.Find ("UI Root_money");
		if (moneyObj == null) {
			moneyObj = Instantiate (moneyPrefab) as GameObject;
			moneyObj.name = "UI Root_money";
			
			moneyObj.AddComponent<dontDestroyMe> ();
		}

		GameObject userObj = GameObject.Find ("0_user");
		if (userObj == null) {
			userObj = Instantiate (userPrefab) as GameObject;
			userObj.name = "0_user";
		}
		else {
			// An existing user means the player is returning, so the popup is parked at x 800
			// instead.
			Vector3 pos = startPopup_obj.transform.localPosition;
			pos.x = 800;
			startPopup_obj.transform.localPosition = pos;
		}
		user = userObj.GetComponent<ss_user> ();


		// null이 되는 이유: 시뮬 보고 넘어왔을때, 그곳에서 이미 과거 경기들을 다 끝낸것으로 interpret 했기 때문. 그래서 다시 들어가선 시뮬을 못하게됨.
		if ( user.target_simManager != null ) {
			DestroyImmediate( user.target_simManager.gameObject );
		}


		yield return null;
		// The tournament index is reset each time the main scene starts.
		user.tournament_index = 0;

		sim_Manager = user.sim_Manager;
		detailFuncs.initialize ( this.startPopup_obj );



		// Runs after initialize, so pruning happens after the first labels are filled.
		detailFuncs.for_void_review ( 2016, 3, 4, 20 );



		// A one-unit nudge and a 0.30 s wait form a pause before the back button is enabled and
		// the real slide to 0 begins.
		LeanTweenJ.Move_local_x (startPopup_obj, startPopup_obj.transform.localPosition.x + 1, 0.25f, LeanTweenType.easeOutSine );
		yield return new WaitForSeconds (0.30f);

		btnBack.GetComponent<UIButtonMessage> ().enabled = true;

		GameObject.Find ("UI Root_back").GetComponent<bgManager> ().bgAni_resume ();


		LeanTweenJ.Move_local_x (startPopup_obj, 0, 0.50f, LeanTweenType.easeOutSine );


		yield return null;
	}



	
	void Update () {
		if ( Input.GetKeyDown ( KeyCode.Escape ) ) {
			this.onClick_exit();
		}
	}

	public IEnumerator onClick_games( GameObject btnObj ) {

		// btnObj is null when the popup's ranking button calls this.
		if ( btnObj != null ) {
			btnObj.GetComponent<UIButtonMessage>().enabled = false;
		}

		detailFuncs.unshow_betting_mark ();

		// Ranking창이 지금 선택된 상황임.
		if ( label_nowSim.text == "RANKING" || btnObj == null ) {

			LeanTweenJ.Move_local_x (popup_for_main, 900, 0.4f, LeanTweenType.easeInSine );
			LeanTweenJ.Move_local_x (startPopup_obj, 800, 0.4f, LeanTweenType.easeInSine );
			GameObject.Find ("UI Root_back").GetComponent<bgManager> ().bgAni_pause ();
			// 0.41 s lets the 0.4 s slides finish before the scene changes.
			yield return new WaitForSeconds ( 0.41f );

			Resources.UnloadUnusedAssets ();
			Application.LoadLevel ( "4_ss_ranking" );

			yield break;
		}


		// Matches either title. If more than one entry matches, each is cloned and the last one
		// becomes the target.
		for (int i = 0; i < user.sim_Manager.Length; i++) {
			if ( user.sim_Manager[i] == null ) continue;

			if ( label_nowSim.text == user.sim_Manager[i].GetComponent<Simulation_Manager>().simulation_title || 
				 label_nowSim.text == user.sim_Manager[ i ].GetComponent<Simulation_Manager>().showing_title ) {
				GameObject new_simManager_obj = Instantiate ( user.sim_Manager[i] ) as GameObject;
				new_simManager_obj.transform.parent = GameObject.Find ("0_user").transform;
				// Strips "(Clone)" so the copy keeps the prefab's name.
				new_simManager_obj.name = new_simManager_obj.name.Replace ( "(Clone)", string.Empty );
				user.target_simManager = new_simManager_obj.GetComponent<Simulation_Manager>();
			}
		}


		Version_checker versionChecker = user.gameObject.GetComponent<Version_checker>();


		bool is_go_nextScene = false;
		// The version check decides between entering the game and showing the download popup.
		if ( versionChecker.version_check( user.target_simManager ) ) {
			is_go_nextScene = true;
		}
		
		yield return null;

		if ( is_go_nextScene ) {

			#region 배팅인데 돈이 다 털린 경우, 리필 유도하는 팝업 띄우고 종료. mainscene animation 시작은 안하는 상태.
			if ( user.gold < 100 && user.is_betting_mode ) {
				popup_for_main.GetComponent<Popup_forMainScene>().show_moneyRefill();
				// The scene stays open in this case, so the button is re-enabled right away.
				btnObj.GetComponent<UIButtonMessage>().enabled = true;
				yield break;
			}
			#endregion


			LeanTweenJ.Move_local_x (startPopup_obj, 800, 0.4f, LeanTweenType.easeInSine );
			GameObject.Find ("UI Root_back").GetComponent<bgManager> ().bgAni_pause ();
			yield return new WaitForSeconds ( 0.41f );



			if ( user.is_betting_mode ) {

				// Simulations that are not tournament-only start the bet screen on the qualifying
				// and first-group view.
				if ( user.target_simManager.mode != Simulation_Manager.MODE.TOURNAMENT_ONLY ) {
					user.gameObject.GetComponent<ss_user_betManager>().bet_showingMode = ss_user_betManager.BET_SHOWING_MODE.QUALIFY_N_1ST_GROUP;
				}

				// The scene to load after betting is stored on the user before the betting scene
				// loads.
				user.nextScene_afterBetting = versionChecker.next_sceneName;				
				Resources.UnloadUnusedAssets ();
				Application.LoadLevel ( "5_ss_bet" );

				yield break;
			}


			Resources.UnloadUnusedAssets ();
			Application.LoadLevel ( versionChecker.next_sceneName );
		}
		else {
			print ("show download popup");

			download_popupManager popupManager = download_popup.GetComponent<download_popupManager> ();

			popupManager.label_msg.text = versionChecker.message_for_donwload;
			this.StartCoroutine ( popupManager.IEnum_show () );


			// The clone is destroyed because the simulation will not be entered.
			DestroyImmediate ( user.target_simManager.gameObject );
		}

		btnObj.GetComponent<UIButtonMessage>().enabled = true;
	}

	void onClick_exit () {
		GameObject popup_exit = GameObject.Find ( "ExitPopup" );
		popup_exit.GetComponent<ExitPopup_manager>().show();
	}
}
