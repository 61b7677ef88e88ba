/*
 * Handles sign-up by nickname. The OK handler strips spaces and validates the name, then runs
 * IEnum_join, which posts hometown, nickname and gold plus a 500 bonus to the join URL. The reply
 * text decides the outcome: "exsist" shows a name-taken popup, and "success" stores id and
 * nationality, slides this popup away and shows the rankings. Any other reply, or a network error,
 * shows a retry popup and hides the loading object. The OK button's message stays disabled while
 * an attempt runs, so extra taps are ignored.
 */
using UnityEngine;
using System.Collections;

public class Popup_join_manager : MonoBehaviour {

	public GameObject popup_ok;
	public GameObject loading_obj;
	public UIInput input_id;

	IEnumerator onClick_ok(GameObject  btnObj){
		btnObj.GetComponent<UIButtonMessage>().enabled = false;
		string input_value = input_id.value;
		input_text_testor itt = new input_text_testor();
		// Spaces are removed before validation and written back to the input, so "my name" is
		// checked and sent as "myname".
		input_id.value = input_value = input_value.Replace(" ", string.Empty); 
		print (input_value);

		if(itt.text_test(input_value, "Nickname")){
			int compensation = 500;
			print("good format");
			yield return StartCoroutine(IEnum_join(input_value, compensation));
		}else{
			print (itt.result_string);
			StartCoroutine(popup_ok.GetComponent<PopupOK_manager>().IEnum_show_popup(0.5f, itt.result_string));
		}

		btnObj.GetComponent<UIButtonMessage>().enabled = true;
	}
	
	IEnumerator IEnum_join(string nickname, int compensation){
		ss_user user = GameObject.Find("0_user").GetComponent<ss_user>();
		loading_obj.SetActiveRecursively(true);
		yield return new WaitForSeconds(0.1f);
		
		WWWForm form = new WWWForm();
		form.AddField("hometown", user.selected_nationality);
		form.AddField("nickname", nickname);
		// The posted gold already includes the bonus. Local gold gets the same bonus only after
		// the two-second wait that follows success.
		form.AddField("gold", user.gold + compensation);

		WWW www = new WWW(STATICS.url_join,form);
		yield return www;
		
		// 네트워크 오류 에러 날 수있음.
		if(www.error != null){
			print ("Try again");
			StartCoroutine(popup_ok.GetComponent<PopupOK_manager>().IEnum_show_popup(0.5f, "It's network error, try again!"));
			loading_obj.SetActiveRecursively(false);
			www.Dispose();  // 특정 OS는 이것을 호출해주어야함.
			yield break;
		}
		
		// 이미 닉네임 존재함.
		if(www.text.IndexOf("exsist") != -1){ 
			string tempMsg = "This nickname already exists. Please change your nickname.";
			StartCoroutine(popup_ok.GetComponent<PopupOK_manager>().IEnum_show_popup(0.5f, tempMsg));
			loading_obj.SetActiveRecursively(false);
			www.Dispose();
			yield break;
		}
		
		// 성공.
		if(www.text.IndexOf("success") != -1){
			user.id = nickname;
			user.nationality = user.selected_nationality;
			user.refresh();
			print ("success");
			www.Dispose();
			
			LeanTweenJ.Move_local_x(gameObject , 900, 0.35f, LeanTweenType.easeInSine);
			GameObject rankingViewer = GameObject.Find("0_sceneManager").GetComponent<SceneManager_ranking>().ranking_viewr;
			StartCoroutine(rankingViewer.GetComponent<Ranking_popupManager>().IEnum_show_ranking(compensation));
			loading_obj.SetActiveRecursively(false);
			
			yield return new WaitForSeconds(2.0f); // 유저 정보 다시 받기 까지 0.1초가 걸리므로 2초면 충분함.
			user.plusGold(compensation);
		}else{ // 네트워크 상태 불량이거나, 알 수 없는 응답.
			StartCoroutine(popup_ok.GetComponent<PopupOK_manager>().IEnum_show_popup(0.5f, "It's network error, try again!"));
			loading_obj.SetActiveRecursively(false);
			www.Dispose();
			yield break; 
		}
		
		yield return null;
	}
}
