/*
 * Fills a grid of flag sprites with the team flags of a simulation's groups. The grid is built on
 * the first set_flags call by cloning a hidden template flag_sizeX by flag_sizeY times, each clone
 * offset by gapX per column and gapY per row. Each call hides every sprite, then names and shows
 * them in group order, adding a "_wc" suffix when is_wc is set.
 */
using UnityEngine;

public class show_allFlag_manager : MonoBehaviour {

	public int flag_sizeX;
	public int flag_sizeY;
	
	public int gapX;
	public int gapY;
	
	public GameObject prefab_sprite;

	private UISprite[] flag_sprites;
	

	private void create_sprites (){
		int cnt = 0;
		prefab_sprite.SetActive (false);

		// Slots fill row by row, so slot index is i × flag_sizeX + j, for example slot 9 with
		// flag_sizeX 8 is row 1, column 1.
		flag_sprites = new UISprite[ flag_sizeX * flag_sizeY ];

		if ( STATICS.is_game ) {
			GameObject flag_root = prefab_sprite.transform.parent.gameObject;

			// When STATICS.is_game is set, the whole flag root is scaled to 0.63.
			flag_root.transform.localScale = new Vector3( 0.63f, 0.63f, 0.63f );
		}


		for ( int i = 0 ; i < flag_sizeY; i++ ) {
			for ( int j = 0 ; j < flag_sizeX; j++ ) {
				
				GameObject new_flag = Instantiate ( prefab_sprite ) as GameObject;
				new_flag.transform.parent = prefab_sprite.transform.parent;
				
				new_flag.transform.localPosition = prefab_sprite.transform.localPosition;
				new_flag.transform.localScale = prefab_sprite.transform.localScale;
				
				Vector3 pos = new_flag.transform.localPosition;
				
				pos.x += j * gapX;
				pos.y += i * gapY;
				
				new_flag.transform.localPosition = pos;
				
				
				flag_sprites[cnt] = new_flag.GetComponent<UISprite>();
				cnt++;
			}
		}
	}

	public void set_flags ( Group_Manager[] groups, bool is_wc ) {
		if (flag_sprites == null) {
			this.create_sprites();
		}

		for ( int i = 0 ; i < flag_sprites.Length; i++ ) {
			if ( flag_sprites[i].gameObject.activeSelf ) {
				flag_sprites[i].gameObject.SetActive (false);
			}
		}

		int cnt = 0;
		// The total number of teams across all groups must not exceed flag_sizeX × flag_sizeY.
		for ( int i = 0 ; i < groups.Length; i++ ) {
			for ( int j = 0 ; j < groups[i].teams.Length; j++ ) {
				string name_flag = groups[i].teams[j].team_name;
				string target_name = name_flag;
				if ( is_wc ) {
					target_name = name_flag + "_wc";
				}

				flag_sprites[cnt].spriteName = target_name;
				flag_sprites[cnt].gameObject.SetActive(true);
				cnt++;
			}
		}
	}
}
