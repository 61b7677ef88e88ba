/*
 * Shows a bottom banner ad on iPhone builds and, on iPhone or the macOS editor, loads one
 * interstitial ad and checks every 0.2 seconds. Time spent in the group and tournament scenes
 * accumulates; on returning to the main scene after more than 30 seconds the counter resets and
 * the interstitial is shown if it has loaded and the user holds at least 100 gold.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class ios_Admob_controler : MonoBehaviour {

	public string id_banner;
	public string id_inter;
	public bool is_showing;

	private GoogleMobileAds.Api.BannerView bannerview;
	private GoogleMobileAds.Api.InterstitialAd interAd;

	IEnumerator Start () {

		if(Application.platform == RuntimePlatform.IPhonePlayer){
			bannerview = null;
			show_bannerAd();
		}

		yield return null;
		Debug.Log ("go");

		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor){
			ready_interAd();
			float times = 0;
			while (true) {
				yield return new WaitForSeconds (0.2f);
				if(Application.loadedLevelName == "2_ss_group" || Application.loadedLevelName == "3_ss_tournament")
				{
					// Each tick adds the 0.2-second wait plus the current frame time.
					times += Time.deltaTime + 0.2f;
				}
				else if(Application.loadedLevelName == "1_ss_main" && times > 30f){
					times = 0f;
					int my_gold =  GameObject.Find("0_user").gameObject.GetComponent<ss_user>().gold;
					if(my_gold >= 100){
						show_interAd();
					}
				}
			}
		}

	}

	private void ready_interAd(){
		interAd = new InterstitialAd(id_inter);
		AdRequest add_request = new AdRequest.Builder()
			.AddKeyword("sports").AddKeyword ("soccer").AddKeyword ("football").AddKeyword ("betting").AddKeyword ("bet").Build ();
		interAd.LoadAd (add_request);
	}

	private void show_interAd(){
		
		if (this.interAd.IsLoaded ()) {
			Debug.Log ("torrotia inter loaded");
			this.interAd.Show ();
		} else {
			Debug.Log ("torrotia inter not loaded"); 
		}
	}

	private void show_bannerAd(){

		bannerview = new BannerView(id_banner,AdSize.Banner,AdPosition.Bottom);
		AdRequest add_request = new AdRequest.Builder().Build ();
		bannerview.LoadAd (add_request);
	}

	/// <summary>
	/// Both checks cover the banner never having been created outside iPhone builds.
	/// </summary>
	public void destory_ad(){
		if (bannerview != null) {
			bannerview.Hide ();
		}
		if (bannerview!=null) {
			bannerview.Destroy ();
		}
		is_showing = false;
	}

}
