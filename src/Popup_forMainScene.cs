/*
 * Shows a main-scene popup that either offers gold for watching an advertisement or asks the
 * player to open the ranking screen. Start waits one frame, finds the "0_user" object and picks
 * the mode. prepare_popup sets the message and points the Yes button at one of the click
 * coroutines, then starts the inherited show coroutine. Declining slides the popup away and, when
 * gold is at least 100, starts a ranking record update.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.Advertisements;

public class Popup_forMainScene : Popup_base_manager {

	public enum MODE {
		NOTHING,
		REFILL_MONEY,
		RANKING_ASK
	};

	public MODE mode;

	public GameObject btnYes;
	public GameObject btnNo;

	private RankingNetWorker rankingNetwork;
    private ss_user user;

    IEnumerator Start () {
        // Waits one frame before looking up "0_user", which sceneManager_ssMain creates in its own
        // Start when it is missing.
        yield return null;
        user = GameObject.Find("0_user").GetComponent<ss_user>();
        // The low-gold check runs first and clears did_win_justBefore, so the ranking check below
        // cannot replace REFILL_MONEY.
        if (user.gold < 100)
        {
            mode = MODE.REFILL_MONEY;
            user.did_win_justBefore = false;
        }

        if (user.did_win_justBefore)
        {
            mode = MODE.RANKING_ASK;
            user.did_win_justBefore = false;
        }

        if (mode != MODE.NOTHING)
        {
            this.prepare_popup();
        }

    }

	public void show_moneyRefill () {
		this.mode = MODE.REFILL_MONEY;
		this.prepare_popup ();
	}

	private void prepare_popup () {

        string msg = string.Empty;

		if ( mode == MODE.REFILL_MONEY ) {
			msg = "You don't have enough money. If you watch a advertisement (without skip), you will get $ 500. Would you like to watch it?";
			btnYes.GetComponent<UIButtonMessage>().functionName = "IEnum_onClick_watchAds";

			UnityAds_manager ua = user.gameObject.GetComponent<UnityAds_manager>();
			// If no ad is ready, it returns before the popup is shown, but the Yes button has
			// already been rewired.
			if ( ! ua.is_ready() ) {
			    return;
			}
		}
		
		if ( mode == MODE.RANKING_ASK ) {
			user = GameObject.Find("0_user").GetComponent<ss_user>();
			// An empty id gets the message that promises compensation.
			if (user.id == string.Empty)
			{
		        msg = "Would you like to check your global ranking? If you check it, you will get $500 for compensation.";
            }
			else
			{
		        msg = "Would you like to check your global ranking?";
            }
			btnYes.GetComponent<UIButtonMessage>().functionName = "IEnum_onClick_gotoRanking";
		}

		// Passes a 0.75 value and the chosen message to the inherited show coroutine.
		StartCoroutine ( this.IEnum_show_popup ( 0.75f, msg ) );
	}


	private IEnumerator IEnum_onClick_watchAds () {
		yield return null;
		// Closes the popup first, then asks the advertisement manager on the user object to show
		// an ad.
		this.StartCoroutine ( this.IEnum_onClick_no () );

		UnityAds_manager unityAds = user.gameObject.GetComponent<UnityAds_manager> ();
		unityAds.showAD();
	}
	
	private IEnumerator IEnum_onClick_gotoRanking () {
		sceneManager_ssMain sceneManager = GameObject.Find ("0_SceneManager").GetComponent<sceneManager_ssMain> ();
		StartCoroutine ( sceneManager.onClick_games ( null ) );

		yield return null;
	}
	
	private IEnumerator IEnum_onClick_no () {
		LeanTweenJ.Move_local_x (this.gameObject, 900, 0.5f, LeanTweenType.easeInSine );

		yield return new WaitForSeconds (0.4f);
		// The dim collider is turned off after 0.4 s, just before the 0.5 s slide to x 900 ends.
		this.dimd_obj.GetComponent<BoxCollider> ().enabled = false;

        // With gold under 100 there is no record update.
        if (user.gold < 100)
        {
		    yield break;
		}
        

        rankingNetwork = this.gameObject.GetComponent<RankingNetWorker> ();
		StartCoroutine ( rankingNetwork.IEnum_updateRecord (0) );

		yield return null;
	}
}
