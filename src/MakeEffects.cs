using UnityEngine;

public class MakeEffects {

	/// <summary>
	/// Puts a dark "shadow" sprite of the same size just below and behind the sprite.
	/// </summary>
	public void make_shadow(UISprite sprite) {
		GameObject obj = new GameObject("shadow");
		obj.transform.parent = sprite.transform;
		obj.transform.localPosition = new Vector3(3f, -3f, 0f);
		UISprite shadow = obj.AddComponent<UISprite>();
		shadow.spriteName = "shadow";
		shadow.color = new Color(0f, 0f, 0f, 0.5f);
		shadow.depth = sprite.depth - 1;
		make_sprite_size(sprite.width, sprite.height, shadow);
	}

	public void make_sprite_size(int width, int height, UISprite sprite) {
		sprite.width = width;
		sprite.height = height;
	}
}
