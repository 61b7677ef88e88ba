// Stand-in for the NGUI widgets the scripts use. Art is absent: a sprite is its name.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget {
	public string text;
	public Color gradientBottom = Color.white;
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UITexture : UIWidget { }

public class UIInput : MonoBehaviour {
	public string value;
}

public class UIButtonScale : MonoBehaviour { }

/// <summary>Animates its widget's colour between from and to while enabled.</summary>
public class TweenColor : MonoBehaviour {
	public Color from = Color.white;
	public Color to = Color.white;
	public float duration = 1f;
	float elapsed;

	void Update() {
		elapsed += Time.deltaTime;
		float t = (elapsed / duration) % 2f;
		GetComponent<UIWidget>().color = Color.Lerp(from, to, t > 1f ? 2f - t : t);
	}
}

/// <summary>A click, when the button is active and enabled, sends functionName with the button's
/// GameObject to target, or to itself when there is none.</summary>
public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	public bool OnClick() {
		if (!enabled || !gameObject.activeInHierarchy || string.IsNullOrEmpty(functionName)) return false;
		GameObject receiver = target == null ? gameObject : target;
		receiver.SendMessage(functionName, gameObject);
		return true;
	}
}
