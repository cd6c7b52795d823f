// Stand-in for the Unity engine's services: the simulated clock, input pressed by the host, the
// log, the application (platform, level loads, data path), PlayerPrefs saved to a file, the
// inspector attributes and the enums the scripts name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		/// <summary>One frame is one fixed step of 0.02 s.</summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float unscaledDeltaTime { get { return deltaTime; } }
		public static float time { get { return (float)now; } }
		/// <summary>
		/// Simulated time, the same as Time.time; Unity's realtimeSinceStartup follows the wall
		/// clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)now; } }
		public static int frameCount { get; private set; }

		internal static void Advance() { now += deltaTime; frameCount++; }
		internal static void Reset() { now = 0; frameCount = 0; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static bool sMouse, sMouseBefore, sMouseNow;
		static readonly HashSet<KeyCode> sKeys = new HashSet<KeyCode>(), sKeysBefore = new HashSet<KeyCode>(), sKeysNow = new HashSet<KeyCode>();

		/// <summary>The host's touch: held from this call until released.</summary>
		public static void SetTouch(bool held) { sMouse = held; }
		public static void SetKey(KeyCode key, bool held) { if (held) sKeys.Add(key); else sKeys.Remove(key); }

		internal static void BeginFrame()
		{
			sMouseBefore = sMouseNow;
			sMouseNow = sMouse;
			sKeysBefore.Clear();
			sKeysBefore.UnionWith(sKeysNow);
			sKeysNow.Clear();
			sKeysNow.UnionWith(sKeys);
		}
		internal static void Reset() { sMouse = sMouseBefore = sMouseNow = false; sKeys.Clear(); sKeysBefore.Clear(); sKeysNow.Clear(); }

		/// <summary>
		/// Only button 0 is tracked; Unity also reports the right and middle buttons, which always
		/// give false here.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && sMouseNow && !sMouseBefore; }
		public static bool GetMouseButton(int button) { return button == 0 && sMouseNow; }
		public static bool GetKeyUp(KeyCode key) { return sKeysBefore.Contains(key) && !sKeysNow.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>
		/// Always Android here, whatever machine runs the host; Unity reports the platform the
		/// player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>Set by the host or a test before the first PlayerPrefs use.</summary>
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "game-host");
		/// <summary>Loads the level at the end of this frame.</summary>
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> sValues = new Dictionary<string, int>();
		static bool sLoaded;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values()
		{
			if (!sLoaded)
			{
				sLoaded = true;
				sValues.Clear();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int at = line.LastIndexOf('=');
						if (at > 0 && int.TryParse(line.Substring(at + 1), out int v)) sValues[line.Substring(0, at)] = v;
					}
			}
			return sValues;
		}

		public static int GetInt(string key, int defaultValue) { return Values().TryGetValue(key, out int v) ? v : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static void SetInt(string key, int value) { Values()[key] = value; }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values()) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	/// <summary>The device's Java bridge: each call is printed as class.method(args), long text by
	/// its length.</summary>
	public class AndroidJavaClass
	{
		readonly string mClassName;
		public AndroidJavaClass(string className) { mClassName = className; }
		public void CallStatic(string methodName, params object[] args)
		{
			List<string> shown = new List<string>();
			foreach (object a in args)
				shown.Add(a is string s && s.Length > 64 ? "<" + s.Length + " chars>" : a is string ? "\"" + a + "\"" : Convert.ToString(a));
			Console.WriteLine(mClassName + "." + methodName + "(" + string.Join(", ", shown) + ")");
		}
	}
}
