using UnityEngine;

/// <summary>
/// Short forms of the LeanTween moves the scenes use, each with its ease.
/// </summary>
public class LeanTweenJ {

	public static void Move_local_x(GameObject obj, float x, float time, LeanTweenType ease) {
		LeanTween.moveLocalX(obj, x, time).setEase(ease);
	}

	public static void Move_local_y(GameObject obj, float y, float time, LeanTweenType ease) {
		LeanTween.moveLocalY(obj, y, time).setEase(ease);
	}

	public static void Rotate_y(GameObject obj, float y, float time, LeanTweenType ease) {
		LeanTween.rotateY(obj, y, time).setEase(ease);
	}
}
