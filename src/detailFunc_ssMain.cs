/*
 * Drives the main scene's simulation selector over user.sim_Manager, indexed by user.sim_index.
 * initialize fills the title and info labels, the flag grid, the ranking honor object, the betting
 * mark, betting mode and the intro music from the current entry. The left and right click
 * coroutines step the index with wraparound, skip null entries and replay a flip animation that
 * swaps the labels halfway through. for_void_review nulls two named entries before a given date
 * and hour, which leaves the gaps the stepping skips.
 */
using UnityEngine;
using System.Collections;
using System;

public class detailFunc_ssMain : MonoBehaviour {

	private ss_user user;
	private sceneManager_ssMain sceneManager;

	public void initialize ( GameObject startPopup ) {
		user = GameObject.Find ("0_user").GetComponent<ss_user> ();
		sceneManager = this.GetComponent<sceneManager_ssMain> ();


		// sim_index must point at a non-null entry here, or the GetComponent calls below fail.
		GameObject nowSim_Manager = user.sim_Manager [user.sim_index];

		sceneManager.label_nowSim.text = nowSim_Manager.GetComponent<Simulation_Manager> ().showing_title;
		sceneManager.label_nowSim_info.text = nowSim_Manager.GetComponent<Simulation_Manager> ().simulation_infos;

		this.StartCoroutine ( this.IEnum_show_unshow_bettingMark() );

		Simulation_Manager simManager = this.get_current_simManager ();
		sceneManager.allflag_manager.set_flags (simManager.all_group, simManager.is_wc2018);

		Debug.Log (this.sceneManager.label_nowSim.text);

		// The label text decides whether the honor object or the flag grid is visible.
		if (sceneManager.label_nowSim.text == "RANKING") {
			sceneManager.allflag_manager.gameObject.SetActive( false );
			sceneManager.honor_obj.SetActive(true);
		}
		else {
			sceneManager.allflag_manager.gameObject.SetActive( true );
			sceneManager.honor_obj.SetActive(false);
		}



		// Copies the entry's betting flag into the user so later screens read it there.
		if ( nowSim_Manager.GetComponent<Simulation_Manager>().is_betting_mode ) {
			user.is_betting_mode = true;
		}
		else {
			user.is_betting_mode = false;
		}

		GameObject music = GameObject.Find ("musicCamera");
		// The clip is replaced and restarted only when it differs, so music that is already
		// playing the intro continues.
		if ( music != null && music.GetComponent<AudioSource>().clip != user.clip_intro ) {
			music.GetComponent<AudioSource>().clip = user.clip_intro;
			music.GetComponent<AudioSource>().Play();
		}

	}

	private IEnumerator IEnum_onClick_right( GameObject btnObj ) {
		// The button is disabled for the whole switch so repeated clicks cannot overlap
		// animations.
		btnObj.GetComponent<UIButtonMessage> ().enabled = false;

		user.sim_index += 1;
		// Wraps past the end, for example index 4 in a length of 5 becomes 5 and then 0.
		if ( user.sim_index >= user.sim_Manager.Length ) {
			user.sim_index = 0;
		}

		// null
		if ( user.sim_Manager [ user.sim_index ] == null ) {
			// A null entry recurses to advance again. The outer call waits for the inner one and
			// then stops, so only the innermost call re-enables the button.
			yield return this.StartCoroutine( this.IEnum_onClick_right(btnObj));
			yield break;
		}

		sceneManager.allflag_manager.gameObject.SetActive (true);

		this.StartCoroutine ( this.IEnum_show_unshow_bettingMark() );
		yield return this.StartCoroutine ( this.IEnum_set_changeANI () );


		btnObj.GetComponent<UIButtonMessage> ().enabled = true;
	}

	private IEnumerator IEnum_onClick_left( GameObject btnObj ) {
		btnObj.GetComponent<UIButtonMessage> ().enabled = false;

		user.sim_index -= 1;
		if ( user.sim_index < 0 ) {
			// Wraps below zero, for example index 0 becomes -1 and then Length - 1.
			user.sim_index = user.sim_Manager.Length - 1;
		}

		// null
		if ( user.sim_Manager [ user.sim_index ] == null ) {

			yield return this.StartCoroutine( this.IEnum_onClick_left(btnObj));
			yield break;
		}


		sceneManager.allflag_manager.gameObject.SetActive (true);

		this.StartCoroutine ( this.IEnum_show_unshow_bettingMark() );
		yield return this.StartCoroutine ( this.IEnum_set_changeANI () );

		btnObj.GetComponent<UIButtonMessage> ().enabled = true;
	}

	private IEnumerator IEnum_show_unshow_bettingMark() {
		bool is_to_show = false;

		// The mark shows only for betting entries whose GameObject is not named "RANKING".
		if ( user.sim_Manager[user.sim_index].GetComponent<Simulation_Manager>().is_betting_mode ) {
			is_to_show = true;
			if ( user.sim_Manager[user.sim_index].name == "RANKING" ) {
				is_to_show = false;
			}
		}
		else {
			is_to_show = false;
		}

		// Cancels any running tween on the mark so a quick switch starts from where it is.
		LeanTween.cancel( sceneManager.betting_mark );
		if ( is_to_show ) {
			LeanTweenJ.Move_local_y( sceneManager.betting_mark, 490, 0.5f, LeanTweenType.easeOutSine );
		}
		else {
			LeanTweenJ.Move_local_y( sceneManager.betting_mark, 900, 0.5f, LeanTweenType.easeInSine );
		}
		yield return null;
	}

	public void unshow_betting_mark() {
		LeanTween.cancel( sceneManager.betting_mark );
		LeanTweenJ.Move_local_y( sceneManager.betting_mark, 900, 0.5f, LeanTweenType.easeInSine );
	}




	private IEnumerator onClick_to_ranking ( GameObject btn ) {
		sceneManager_ssMain sceneManager = this.GetComponent<sceneManager_ssMain>();

		btn.GetComponent<UIButtonMessage>().enabled = false;



		// Waits 0.41 s so the 0.4 s slide finishes before unused assets are unloaded and the
		// ranking scene loads.
		LeanTweenJ.Move_local_x ( sceneManager.startPopup_obj, 800, 0.4f, LeanTweenType.easeInSine );
		GameObject.Find ("UI Root_back").GetComponent<bgManager> ().bgAni_pause ();
		yield return new WaitForSeconds ( 0.41f );


		Resources.UnloadUnusedAssets ();
		Application.LoadLevel ( "4_ss_ranking" );
	}


	private IEnumerator IEnum_set_changeANI () {
		GameObject now_sim = user.sim_Manager [user.sim_index];

		if ( now_sim.GetComponent<Simulation_Manager>().is_betting_mode ) {
			user.is_betting_mode = true;
		}
		else {
			user.is_betting_mode = false;
		}

		Simulation_Manager simManager = this.get_current_simManager ();
		sceneManager.allflag_manager.set_flags (simManager.all_group, simManager.is_wc2018);


		// All three objects spin 360 degrees over 0.24 s, and the texts are swapped at the 0.12 s
		// midpoint.
		iTween.RotateAdd ( sceneManager.label_nowSim.gameObject, new Vector3 (360, 0, 0), 0.24f );
		iTween.RotateAdd ( sceneManager.allflag_manager.gameObject, new Vector3 ( 0, 360, 0), 0.24f );
		iTween.RotateAdd ( sceneManager.honor_obj, new Vector3 ( 0, 360, 0), 0.24f );

		// The non-ranking branch does not reactivate the flags; both click handlers activate them
		// before calling this.
		if (now_sim.GetComponent<Simulation_Manager> ().simulation_title == "RANKING") {
			sceneManager.honor_obj.SetActive ( true );
			sceneManager.allflag_manager.gameObject.SetActive ( false );
		}
		else {
			sceneManager.honor_obj.SetActive ( false );
		}

		yield return new WaitForSeconds ( 0.12f );


		string target_sim_name = now_sim.GetComponent<Simulation_Manager> ().showing_title;
		sceneManager.label_nowSim.text = target_sim_name;
		sceneManager.label_nowSim_info.text = now_sim.GetComponent<Simulation_Manager> ().simulation_infos;


		if (user.gameObject.GetComponent<Version_checker> ().is_sim_available (target_sim_name)) {
			// An available simulation is drawn at 0.78 alpha and an unavailable one is dimmed to
			// 0.4.
			sceneManager.label_nowSim.GetComponent<UIWidget> ().alpha = 0.78f;
		}
		else {
			sceneManager.label_nowSim.GetComponent<UIWidget> ().alpha = 0.4f;
		}


		yield return new WaitForSeconds(0.12f);
		// Stops the tweens and zeroes the angles so every object ends upright, even if a rotation
		// had not finished.
		iTween.Stop ( sceneManager.label_nowSim.gameObject );
		iTween.Stop ( sceneManager.allflag_manager.gameObject );
		iTween.Stop ( sceneManager.honor_obj );

		sceneManager.label_nowSim.transform.localEulerAngles = Vector3.zero;
		sceneManager.allflag_manager.gameObject.transform.localEulerAngles = Vector3.zero;
		sceneManager.honor_obj.transform.localEulerAngles = Vector3.zero;

		yield return null;
	}

	/// <summary>
	/// Re-finds the user and scene manager on each call, then returns the Simulation_Manager of the
	/// entry at sim_index.
	/// </summary>
	private Simulation_Manager get_current_simManager () {
		user = GameObject.Find ("0_user").GetComponent<ss_user> ();
		sceneManager = this.GetComponent<sceneManager_ssMain> ();

		GameObject nowSim_Manager = user.sim_Manager [user.sim_index];

		return nowSim_Manager.GetComponent<Simulation_Manager> ();
	}

	public void for_void_review ( int year, int month, int day, int hour ) {
		ss_user user = GameObject.Find ("0_user").GetComponent<ss_user>();

		bool withEU = false;

		DateTime now_ = DateTime.Now;
		// Packs a date and hour into one comparable number, for example month 12, day 31 and hour
		// 23 add 12,312,300 to year × 100,000,000. The cast to long keeps the year term from
		// overflowing an int.
		long EURO_value = (long)year * 100000000 + month * 1000000 + day * 10000 + hour * 100;
		long now_value = (long)now_.Year * 100000000 + now_.Month * 1000000 + now_.Day * 10000 + now_.Hour * 100;

		if (now_value >= EURO_value) {
			withEU = true;
		}



		// Before that moment, matching entries become null, and the selector and onClick_games
		// skip them.
		if (! withEU ) {
			for ( int i = 0 ; i < user.sim_Manager.Length; i++ ) {
				if ( user.sim_Manager[i] == null ) continue;

				if ( user.sim_Manager[i].name == "ChampsLeagu 1516" ) {
					user.sim_Manager[i] = null;
				}
				else if ( user.sim_Manager[i].name == "EUROPA LEAGUE 15-16" ) {
					user.sim_Manager[i] = null;
				}
			}
		}
	}
}
