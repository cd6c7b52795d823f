using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the engine's part: registers the two scenes, loads the first, steps frames and passes
/// the player's commands on as input, then shows what the screen holds.
/// </summary>
public class Host
{
	/// <summary>
	/// Screen probes these names in this order with GameObject.Find, so only active objects are
	/// found and the list order fixes the report order.
	/// </summary>
	static readonly string[] ScreenNames = { "Splash", "LoginUI", "TitleUI", "GameGuide", "IngameUI", "IngamePopupUI", "GameResultUI", "DebugUI", "FunctionsButtonBox", "GameDebugUI", "PressAnyKey", "FuelAlert" };

	public Host(bool debug)
	{
		// The lambda captures debug, so every load of scene 0 builds the framework with the flag
		// the host was given.
		Engine.RegisterScene(0, () => Scenes.Framework(debug));
		Engine.RegisterScene(1, Scenes.GameLevel);
		Engine.LoadScene(0);
	}

	/// <summary>Carries out one command; returns what it said back, or null for quit.</summary>
	public string Run(string line)
	{
		// Splitting drops empty entries, so "  hold   2 " gives ["hold", "2"]; any word after the
		// second is ignored.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string argument = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait":
				Engine.Run(Seconds(argument));
				return "";
			case "tap":
				// A tap is a hold lasting one frame's deltaTime.
				return Hold(Time.deltaTime);
			case "hold":
				return Hold(Seconds(argument));
			case "click":
				GameObject target = GameObject.Find(argument);
				if (target == null) return "no active object named " + argument;
				BoxCollider box = target.GetComponent<BoxCollider>();
				// Only a present but disabled collider refuses the click; an object with no
				// BoxCollider still receives OnClick.
				if (box != null && !box.enabled) return argument + " takes no clicks now";
				target.SendMessage("OnClick");
				Engine.Step();
				return "";
			case "page":
				UICenterOnChild center = UnityEngine.Object.FindObjectOfType<UICenterOnChild>();
				// Guide pages are children named "0", "1" and "2" under the object carrying
				// UICenterOnChild, so "page 1" finds the second page.
				Transform page = center == null ? null : center.transform.Find(argument);
				if (page == null) return "no game guide page " + argument;
				center.CenterOn(page);
				Engine.Step();
				return "";
			case "key":
				if (argument != "escape") return "keys: escape";
				// The key is down for exactly one stepped frame, then released and stepped again,
				// so the release is seen before the screen is read.
				Input.SetKey(KeyCode.Escape, true);
				Engine.Step();
				Input.SetKey(KeyCode.Escape, false);
				Engine.Step();
				return "";
			case "quit":
				return null;
		}
		return "commands: wait SECONDS, tap, hold SECONDS, click NAME, page N, key escape, quit";
	}

	static float Seconds(string text)
	{
		// A failed parse leaves seconds at 0, so "wait abc" waits 0 s. The invariant culture makes
		// "1.5" parse the same under any locale.
		float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
		return seconds;
	}

	static string Hold(float seconds)
	{
		Input.SetTouch(true);
		// Math.Max keeps the touch down for at least one frame, so "hold 0" with a deltaTime of
		// 0.02 still runs 0.02 s.
		Engine.Run(Math.Max(seconds, Time.deltaTime));
		Input.SetTouch(false);
		// One more frame after release lets code that watches for the touch ending see it.
		Engine.Step();
		return "";
	}

	/// <summary>The simulated time, the active screens, every active label with text, every
	/// active toggle and every active sprite in the camera's view.</summary>
	public string Screen()
	{
		StringBuilder text = new StringBuilder();
		text.AppendFormat(CultureInfo.InvariantCulture, "--- {0:F2}s ---\n", Time.time);
		List<string> screens = new List<string>();
		foreach (string name in ScreenNames)
		{
			GameObject screen = GameObject.Find(name);
			if (screen == null) continue;
			UIWidget widget = screen.GetComponent<UIWidget>();
			screens.Add(widget == null ? name : string.Format(CultureInfo.InvariantCulture, "{0} (alpha {1:F2})", name, widget.alpha));
		}
		// When no framework screen is active, only the level is up.
		text.Append("screens: ").Append(screens.Count == 0 ? "game level" : string.Join(", ", screens)).Append('\n');
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
			if (label.text.Length > 0) text.Append(label.name).Append(": ").Append(label.text.TrimEnd('\n').Replace("\n", " | ")).Append('\n');
		foreach (UIToggle toggle in UnityEngine.Object.FindObjectsOfType(typeof(UIToggle)))
			text.Append(toggle.name).Append(": ").Append(toggle.value ? "on" : "off").Append('\n');
		Camera camera = Camera.main;
		// Scene 0 has no tagged main camera, so the report ends before the sprite listing.
		if (camera == null) return text.ToString();
		// The view in world units, worked out as GameManager does for OffsetObject.
		float unit = UnityEngine.Screen.height * 0.5f / camera.orthographicSize;
		Vector3 view = camera.transform.position;
		foreach (SpriteRenderer renderer in UnityEngine.Object.FindObjectsOfType(typeof(SpriteRenderer)))
		{
			Bounds bounds = renderer.bounds;
			// A sprite counts as seen when, on each axis, its centre lies closer than half the sum
			// of its size and the view's size. For a 2-unit sprite in the 17.8-unit view, that
			// holds while |dx| < 9.9.
			if (!renderer.enabled || renderer.sprite == null
				|| Mathf.Abs(bounds.center.x - view.x) >= (bounds.size.x + UnityEngine.Screen.width / unit) / 2
				|| Mathf.Abs(bounds.center.y - view.y) >= (bounds.size.y + UnityEngine.Screen.height / unit) / 2) continue;
			Vector3 position = renderer.transform.position;
			text.AppendFormat(CultureInfo.InvariantCulture, "{0}: {1} ({2:F1}, {3:F1})", renderer.name, renderer.sprite.name, position.x, position.y);
			// Alpha is printed only when the sprite is see-through.
			if (renderer.color.a < 1) text.AppendFormat(CultureInfo.InvariantCulture, " alpha {0:F2}", renderer.color.a);
			text.Append('\n');
		}
		return text.ToString();
	}
}
