// Stand-in for LeanTween and iTween: tweens of local position, rotation and scale, advanced each
// frame with their easing and ending exactly on the target.
using System;
using UnityEngine;

/// <summary>
/// LeanTween has many more easing types than these. Here any value but the three sine eases runs
/// linear in Ease.
/// </summary>
public enum LeanTweenType { notUsed, linear, easeInSine, easeOutSine, easeInOutSine }

public class LTDescr {
	internal LeanTweenType ease = LeanTweenType.linear;
	public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
}

namespace UnityStub {
	internal class Tween {
		internal GameObject go;
		internal Func<Transform, Vector3> get;
		internal Action<Transform, Vector3> set;
		internal Vector3 from, to;
		internal bool[] axes;
		internal float time, elapsed;
		internal bool shake;
		internal LTDescr descr = new LTDescr();

		internal static LTDescr Start(GameObject go, Func<Transform, Vector3> get, Action<Transform, Vector3> set,
			Vector3 to, float time, bool x, bool y, bool z, bool shake = false) {
			Tween t = new Tween { go = go, get = get, set = set, from = get(go.transform), to = to, time = time,
				axes = new[] { x, y, z }, shake = shake };
			Engine.tweens.Add(t);
			return t.descr;
		}

		internal void Advance(float dt) {
			if (go.destroyed) { Engine.tweens.Remove(this); return; }
			elapsed += dt;
			float k = time <= 0 ? 1f : Math.Min(1f, elapsed / time);
			Vector3 v = get(go.transform);
			Vector3 target = shake ? from + to * ((1f - k) * (UnityEngine.Random.Range(0f, 2f) - 1f)) : from + (to - from) * Ease(k);
			if (k >= 1f) target = shake ? from : to;
			if (axes[0]) v.x = target.x;
			if (axes[1]) v.y = target.y;
			if (axes[2]) v.z = target.z;
			set(go.transform, v);
			if (k >= 1f) Engine.tweens.Remove(this);
		}

		float Ease(float k) {
			switch (descr.ease) {
				case LeanTweenType.easeInSine: return 1f - (float)Math.Cos(k * Math.PI / 2);
				case LeanTweenType.easeOutSine: return (float)Math.Sin(k * Math.PI / 2);
				case LeanTweenType.easeInOutSine: return (float)(1 - Math.Cos(Math.PI * k)) / 2f;
				default: return k;
			}
		}
	}
}

public static class LeanTween {
	static Vector3 Pos(Transform t) { return t.localPosition; }
	static void SetPos(Transform t, Vector3 v) { t.localPosition = v; }
	static Vector3 Scale(Transform t) { return t.localScale; }
	static void SetScale(Transform t, Vector3 v) { t.localScale = v; }

	public static LTDescr moveLocalX(GameObject go, float to, float time) {
		return UnityStub.Tween.Start(go, Pos, SetPos, new Vector3(to, 0, 0), time, true, false, false);
	}
	public static LTDescr moveLocalY(GameObject go, float to, float time) {
		return UnityStub.Tween.Start(go, Pos, SetPos, new Vector3(0, to, 0), time, false, true, false);
	}
	public static LTDescr rotateY(GameObject go, float to, float time) {
		return UnityStub.Tween.Start(go, t => t.localEulerAngles, (t, v) => t.localEulerAngles = v, new Vector3(0, to, 0), time, false, true, false);
	}
	public static LTDescr scale(GameObject go, Vector3 to, float time) {
		return UnityStub.Tween.Start(go, Scale, SetScale, to, time, true, true, true);
	}
	public static LTDescr scaleX(GameObject go, float to, float time) {
		return UnityStub.Tween.Start(go, Scale, SetScale, new Vector3(to, 0, 0), time, true, false, false);
	}
	public static LTDescr scaleY(GameObject go, float to, float time) {
		return UnityStub.Tween.Start(go, Scale, SetScale, new Vector3(0, to, 0), time, false, true, false);
	}
	public static void cancel(GameObject go) {
		UnityStub.Engine.tweens.RemoveAll(t => t.go == go);
	}
}

public class iTween {
	public static void RotateAdd(GameObject go, Vector3 amount, float time) {
		UnityStub.Tween.Start(go, t => t.localEulerAngles, (t, v) => t.localEulerAngles = v, go.transform.localEulerAngles + amount, time, true, true, true);
	}
	/// <summary>
	/// Real iTween.Stop halts only iTween animations. Here it removes every stub tween on the
	/// object, including ones started through LeanTween, because both share one list.
	/// </summary>
	public static void Stop(GameObject go) { LeanTween.cancel(go); }
	public static void ShakeRotation(GameObject go, Vector3 amount, float time) {
		UnityStub.Tween.Start(go, t => t.localEulerAngles, (t, v) => t.localEulerAngles = v, amount, time, true, true, true, true);
	}
}
