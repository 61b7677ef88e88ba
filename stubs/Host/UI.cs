// Helpers for the scene builders: the objects a scene file would hold, made in code.
using UnityEngine;

public static class UI {

	/// <summary>A UI root, scaled as NGUI's root is for a 1080-high screen.</summary>
	public static GameObject Root(string name) {
		GameObject go = Obj(null, name);
		go.transform.localScale = new Vector3(2f / 1080f, 2f / 1080f, 2f / 1080f);
		return go;
	}

	public static GameObject Obj(GameObject parent, string name, float x = 0f, float y = 0f) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	public static GameObject Label(GameObject parent, string name, string text, float x = 0f, float y = 0f) {
		GameObject go = Obj(parent, name, x, y);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	public static GameObject Sprite(GameObject parent, string name, string spriteName, float x = 0f, float y = 0f) {
		GameObject go = Obj(parent, name, x, y);
		go.AddComponent<UISprite>().spriteName = spriteName;
		return go;
	}

	/// <summary>A sprite with a collider and a UIButtonMessage sending functionName to target.</summary>
	public static GameObject Button(GameObject parent, string name, GameObject target, string functionName, float x = 0f, float y = 0f) {
		GameObject go = Sprite(parent, name, name, x, y);
		go.AddComponent<BoxCollider>();
		UIButtonMessage button = go.AddComponent<UIButtonMessage>();
		button.target = target;
		button.functionName = functionName;
		return go;
	}

	/// <summary>A popup's dimmer, its collider off until the popup shows.</summary>
	public static GameObject Dimmer(GameObject popup) {
		GameObject dimmer = Sprite(popup, "dimmer", "dimmer");
		dimmer.AddComponent<BoxCollider>().enabled = false;
		return dimmer;
	}

	public static GameObject Input(GameObject parent, string name, float x = 0f, float y = 0f) {
		GameObject go = Obj(parent, name, x, y);
		go.AddComponent<UIInput>();
		return go;
	}
}
