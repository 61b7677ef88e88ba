/*
 * Holds the player's persistent profile and gold, survives scene loads, and keeps an on-screen
 * gold label counting toward the real value. Start loads nationality, id and gold from
 * PlayerPrefs, binds the label in the main scene and starts the counting coroutine. plusGold
 * changes gold and persists it, and the coroutine animates the difference.
 */
using UnityEngine;
using System.Collections;

public class ss_user : MonoBehaviour {

	public bool is_betting_mode;
	public GameObject[] sim_Manager;
	public versionObj targetVersion;
	public int sim_index;

	public AudioClip clip_intro;
	public AudioClip clip_simul;
	public AudioClip clip_result;
	public AudioClip clip_goal;
	public AudioClip clip_victory;

	public Simulation_Manager target_simManager;
	[HideInInspector]
	public int tournament_index;
	[HideInInspector]
	public string nextScene_afterBetting;
	[HideInInspector]
	public string nextScene_afterTournament;
	[HideInInspector]
	public bool continue_evenTough_lost;

	public Team_manager winnerTeam;
	[HideInInspector]
	public bool did_win_justBefore;
	[HideInInspector]
	public bool is_change_flag;

	public string selected_nationality;

	public string nationality;
	public string id;
	public int gold;

	public UILabel labelGold;

	private int showing_gold;
	
	void Awake(){
		tournament_index = 0;
		// Kept across scenes, so other scripts can find this object by its name 0_user.
		DontDestroyOnLoad (this.gameObject);
		Application.targetFrameRate = 60;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	// Use this for initialization
	void Start () {
		load_db ();
		sim_index = get_sim_index ();

		if (Application.loadedLevelName == "1_ss_main") {
			// Outside the main scene labelGold keeps whatever reference it already had, and the
			// coroutine below needs it to be set.
			labelGold = GameObject.Find ("Label_myGold").GetComponent<UILabel> ();
			labelGold.text = "$ "+get_myMoney_inFormat(gold);
			showing_gold = gold;
			if (!is_betting_mode) {
				labelGold.gameObject.SetActive(false);
			}
		}

		StartCoroutine (IEnum_money_updating ());
	}

	/// <summary>
	/// Shows the gold once a betting competition is chosen, and moves the shown gold toward the
	/// real gold every second frame. Step sizes stack: a gap of 5000 moves 999 + 9 = 1008.
	/// TweenColor flashes while counting and is reset to white at 0.6 alpha when the values match.
	/// </summary>
	IEnumerator IEnum_money_updating(){
		// The label starts hidden and reappears only once is_betting_mode becomes true.
		labelGold.gameObject.SetActive (false);
		while (true) {
			yield return null;
			yield return null;
			if(!labelGold.gameObject.activeSelf && is_betting_mode){labelGold.gameObject.SetActive(true);}
			if(showing_gold != gold){
				if(gold > showing_gold){
					int gap = Mathf.Abs(gold - showing_gold);
					// With a gap of 150000 all three steps apply, moving 101007 in one update.
					if(gap > 100000){showing_gold += 99999;}
					if(gap > 1000){showing_gold += 999;}
					// Gaps of 10 or less move one unit at a time.
					if(gap > 10){showing_gold += 9;}else{showing_gold ++;}
					labelGold.text = "$ "+get_myMoney_inFormat(showing_gold);
				}
				if(gold < showing_gold){
					int gap = Mathf.Abs(gold - showing_gold);
					if(gap > 100000){showing_gold -= 99999;}
					if(gap > 1000){showing_gold -= 999;}
					if(gap > 10){showing_gold -= 9;}else{showing_gold --;}
					labelGold.text = "$ "+get_myMoney_inFormat(showing_gold);
				}
				if(! labelGold.gameObject.GetComponent<TweenColor>().enabled){
					labelGold.gameObject.GetComponent<TweenColor>().enabled = true;
				}
			}else{
				if(labelGold.gameObject.GetComponent<TweenColor>().enabled){
					labelGold.gameObject.GetComponent<TweenColor>().enabled = false;
					labelGold.gameObject.GetComponent<UIWidget>().color = Color.white;
					labelGold.gameObject.GetComponent<UIWidget>().alpha = 0.6f;
				}
			}
		}
	}

	private void load_db(){
		nationality = PlayerPrefs.GetString ("nationality",string.Empty);
		// The id default is the field's current value, so an unsaved id keeps whatever was set
		// before loading.
		id = PlayerPrefs.GetString ("id",id);
		gold = PlayerPrefs.GetInt ("gold",500);
	}
	private void save_db(){
		PlayerPrefs.SetString ("nationality",nationality);
		PlayerPrefs.SetString ("id",id);
		PlayerPrefs.SetInt ("gold",gold);
	}
	
	public void refresh(){
		save_db ();
		load_db ();
	}

	private int get_sim_index(){
		int returnValue = -1;
		
		// Returns the last index whose object equals the first available simulation of
		// targetVersion, or -1 if none does.
		for (int i=0; i<sim_Manager.Length; i++) {
			if(targetVersion.available_simulations[0] == sim_Manager[i]){
				returnValue = i;
			}
		}
		return returnValue;
	}

	public string get_myMoney_inFormat(int myMoney){
		string returnstr = string.Empty;
		
		// Splits into groups of three digits: 1234567 gives 0, 1, 234 and 567, printed as
		// 1,234,567; the leading group has no padding.
		int section_1 = myMoney / 1000000000;
		int section_2 = (myMoney / 1000000)%1000;
		int section_3 = (myMoney / 1000)%1000;
		int section_4 = myMoney %1000;
		
		if (section_1 != 0) {
			returnstr = section_1.ToString()+","+get_Format(section_2)+","+get_Format(section_3)+","+get_Format(section_4);
		}
		else if(section_1==0 && section_2!=0){
			returnstr = section_2.ToString()+","+get_Format(section_3)+","+get_Format(section_4);
		}
		else if(section_1==0 && section_2==0 && section_3!=0){
			returnstr = section_3.ToString()+","+get_Format(section_4);
		}
		else{
			returnstr = section_4.ToString();
		}
		
		return returnstr;
	}
	
	private string get_Format(int section_number){
		string returnValue = section_number.ToString();
		// Pads to three digits: 5 becomes 005 and 42 becomes 042.
		if (returnValue.Length==1) {
			returnValue = "00"+returnValue;
		}
		if(returnValue.Length==2){
			returnValue = "0"+returnValue;
		}
		return returnValue;
	}

	public void plusGold(int moneyValue){
		// The label does not jump; the coroutine counts toward the new total.
		gold += moneyValue;
		refresh ();
	}

}
