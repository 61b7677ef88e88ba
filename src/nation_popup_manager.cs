using UnityEngine;

/// <summary>
/// Nation selector: one entry a nation of Resources/nations.txt, cloned from the inactive template
/// entry. An entry holds a Label with the nation's name, Sprite_flag and a button whose message
/// (onClick_nationality to 0_sceneManager, wired in the scene) reads the Label beside it.
/// </summary>
public class nation_popup_manager : MonoBehaviour {

	public GameObject item;

	public void makeList () {
		string[] nations = Resources.Load<TextAsset> ("nations").text.Trim ().Split ('\n');
		item.SetActive (false);

		for (int i = 0; i < nations.Length; i++) {
			GameObject newObj = Instantiate (item) as GameObject;
			newObj.name = nations[i];
			newObj.transform.parent = item.transform.parent;
			newObj.transform.localScale = item.transform.localScale;

			// Entries go down from the template, 80 apart.
			Vector3 pos = item.transform.localPosition;
			pos.y -= i * 80;
			newObj.transform.localPosition = pos;

			newObj.transform.Find ("Label").GetComponent<UILabel> ().text = nations[i];
			newObj.transform.Find ("Sprite_flag").GetComponent<UISprite> ().spriteName = nations[i];
			newObj.SetActive (true);
		}
	}
}
