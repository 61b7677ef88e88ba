// Stand-in for the rest of the UnityEngine namespace that the scripts call: math types, time,
// input, random, player preferences, resources, the application, audio and colliders.
using System;
using System.Collections.Generic;
using System.IO;
using UnityStub;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		/// <summary>
		/// Unity clamps t to the range 0 to 1. This stub does not, so t = 2 takes the colour past
		/// b.
		/// </summary>
		public static Color Lerp(Color a, Color b, float t) {
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf {
		public static int Abs(int value) { return Math.Abs(value); }
		public static float Abs(float value) { return Math.Abs(value); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		/// <summary>Max excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		/// <summary>
		/// Unity's float Range can return max. This one uses NextDouble, which stays below 1, so
		/// max itself never comes back.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	/// <summary>Simulated time: every frame lasts 1/60 s.</summary>
	public static class Time {
		/// <summary>
		/// A fixed value, unlike Unity, where it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time;
		public static int frameCount;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		/// <summary>Stand-in only: the key counts as pressed during the next frame.</summary>
		public static void Press(KeyCode key) { pressed.Add(key); }
	}

	public enum SleepTimeout { NeverSleep = -1 }
	public static class Screen { public static SleepTimeout sleepTimeout; }

	public enum RuntimePlatform { Android, IPhonePlayer, OSXEditor }

	public static class Application {
		public static string loadedLevelName = string.Empty;
		public static int targetFrameRate;
		/// <summary>A host setting, so the iPhone-only code can run.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isQuitting;

		/// <summary>Loads the scene at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url) { Engine.Record("OpenURL " + url); }
		public static void Quit() { Engine.Record("Quit"); isQuitting = true; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in the file the host names, or in memory when there is none.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void UseFile(string path) {
			file = path;
			values.Clear();
			if (path != null && File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			}
		}

		public static string GetString(string key, string defaultValue = "") {
			return values.TryGetValue(key, out string v) ? v : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0) {
			return values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
		}
		/// <summary>
		/// Unity keeps changes in memory until PlayerPrefs.Save or quitting. When a file is in use,
		/// this stub rewrites the whole file on every set.
		/// </summary>
		public static void SetString(string key, string value) { values[key] = value; Save(); }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); Save(); }

		static void Save() {
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		/// <summary>Reads Resources/&lt;path&gt;.txt beside the build.</summary>
		public static T Load<T>(string path) where T : Object {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			// Unity loads assets of any type here. This stub builds only TextAssets from .txt
			// files and gives null for any other type.
			if (typeof(T) != typeof(TextAsset) || !File.Exists(file)) return null;
			return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;
		}
		/// <summary>
		/// Unity returns an AsyncOperation and frees unused assets. This stub does nothing and
		/// returns null.
		/// </summary>
		public static object UnloadUnusedAssets() { return null; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine {
		internal bool done;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play() { Engine.Record("play " + (clip == null ? "nothing" : clip.name)); }
		public void PlayOneShot(AudioClip one) { Engine.Record("play once " + (one == null ? "nothing" : one.name)); }
	}

	public class AudioListener : Behaviour { }
	public class BoxCollider : Behaviour { }
}
