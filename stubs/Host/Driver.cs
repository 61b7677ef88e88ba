// Drives the game as a player does, for the console and for the tests: load a scene, run
// simulated seconds, click buttons, type into inputs, press Escape, print the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityStub;

[AttributeUsage(AttributeTargets.Method)]
public class SceneAttribute : Attribute {
	public readonly string Name;
	public SceneAttribute(string name) { Name = name; }
}

public static class Driver {

	/// <summary>A fresh start of the player: statics reset, prefabs built, the scene loaded and run for a second.</summary>
	public static void Start(string scene = "1_ss_main") {
		Engine.Reset();
		typeof(STATICS).TypeInitializer.Invoke(null, null);
		if (Engine.Scenes.Count == 0) {
			foreach (MethodInfo m in typeof(Driver).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))) {
				SceneAttribute a = m.GetCustomAttribute<SceneAttribute>();
				if (a != null) Engine.Scenes[a.Name] = (Action)Delegate.CreateDelegate(typeof(Action), m);
			}
		}
		Prefabs.Build();
		Engine.LoadLevelNow(scene);
		Wait(1f);
	}

	public static void Wait(float seconds) { Engine.Run(seconds); }

	/// <summary>Clicks the active, enabled button whose object name, or tail of its path, is path.</summary>
	public static void Click(string path) {
		UIButtonMessage button = All(path).Where(g => g.activeInHierarchy)
			.Select(g => g.GetComponent<UIButtonMessage>()).FirstOrDefault(b => b != null && b.enabled);
		if (button == null) throw new InvalidOperationException("no active button " + path);
		button.OnClick();
		Wait(0.5f);
	}

	public static void Type(string path, string text) {
		UIInput input = All(path).Select(g => g.GetComponent<UIInput>()).FirstOrDefault(i => i != null);
		if (input == null) throw new InvalidOperationException("no input " + path);
		input.value = text;
		Wait(0.5f);
	}

	public static void Escape() {
		Input.Press(KeyCode.Escape);
		Wait(0.5f);
	}

	/// <summary>The first object, active or not, whose name or tail of its path is path.</summary>
	public static GameObject Find(string path) { return All(path).FirstOrDefault(); }

	static IEnumerable<GameObject> All(string path) {
		return Engine.Objects.Where(g => g.name == path || ("/" + Engine.PathOf(g)).EndsWith("/" + path));
	}

	/// <summary>Each label's text, sprite's name, input's value and button, with its path.</summary>
	public static string Show(string path = null) {
		StringBuilder sb = new StringBuilder();
		IEnumerable<GameObject> roots = path == null
			? Engine.Objects.Where(g => g.transform.parent == null)
			: All(path).Take(1);
		foreach (GameObject root in roots) Print(root, sb);
		return sb.ToString();
	}

	static void Print(GameObject go, StringBuilder sb) {
		List<string> parts = new List<string>();
		UILabel label = go.GetComponent<UILabel>();
		UISprite sprite = go.GetComponent<UISprite>();
		UIInput input = go.GetComponent<UIInput>();
		UIButtonMessage button = go.GetComponent<UIButtonMessage>();
		if (label != null) parts.Add("label \"" + label.text + "\"");
		if (sprite != null) parts.Add("sprite " + sprite.spriteName);
		if (input != null) parts.Add("input \"" + input.value + "\"");
		if (button != null) parts.Add("button -> " + button.functionName + (button.enabled ? "" : " (disabled)"));
		if (parts.Count > 0) {
			string where = !go.activeInHierarchy ? "  [inactive]" : OffScreen(go) ? "  [off-screen]" : "";
			sb.Append(Engine.PathOf(go)).Append(": ").Append(string.Join(", ", parts)).AppendLine(where);
		}
		for (int i = 0; i < go.transform.childCount; i++) Print(go.transform.GetChild(i).gameObject, sb);
	}

	/// <summary>Popups park at |x| of 800 or more, or high above at y 800 or more.</summary>
	static bool OffScreen(GameObject go) {
		for (Transform t = go.transform; t != null; t = t.parent) {
			if (Math.Abs(t.localPosition.x) >= 800f || t.localPosition.y >= 800f) return true;
		}
		return false;
	}

	/// <summary>Runs one typed command; false ends the host.</summary>
	public static bool Command(string line) {
		line = line.Trim();
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
		switch (verb) {
			case "": break;
			case "click": Click(rest); break;
			case "type":
				int gap = rest.IndexOf(' ');
				Type(gap < 0 ? rest : rest.Substring(0, gap), gap < 0 ? string.Empty : rest.Substring(gap + 1));
				break;
			case "key":
				if (rest != "escape") throw new InvalidOperationException("only: key escape");
				Escape();
				break;
			case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "show": Console.Write(Show(rest.Length == 0 ? null : rest)); Wait(0.5f); break;
			case "quit": return false;
			default: throw new InvalidOperationException("commands: click PATH, type PATH TEXT, key escape, wait SECONDS, show [PATH], quit");
		}
		return !Application.isQuitting;
	}
}
