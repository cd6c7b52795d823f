using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a fresh world: the engine emptied, the game's and the stand-ins' static
/// singletons, delegates, events and lists cleared, saves in a new folder, a fixed random seed.
/// </summary>
public static class World
{
	public static Host Start(bool debug = false, string saveFolder = null)
	{
		Engine.Reset();
		foreach (Type type in typeof(Dev1Framework).Assembly.GetTypes())
			for (Type t = type; t != null && t.Assembly == type.Assembly; t = t.BaseType)
				if (t == type || t.IsConstructedGenericType) Clear(t);
		Application.persistentDataPath = saveFolder ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		UnityEngine.Random.InitState(7);
		return new Host(debug);
	}

	static void Clear(Type type)
	{
		if (type.ContainsGenericParameters) return;
		foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			if (f.IsLiteral) continue;
			object value = f.GetValue(null);
			if (value is Array array && typeof(Delegate).IsAssignableFrom(f.FieldType.GetElementType())) Array.Clear(array);
			else if (value is IDictionary dictionary) dictionary.Clear();
			else if (value is IList list && !(value is Array)) list.Clear();
			else if (f.IsInitOnly) continue;
			else if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(bool)) f.SetValue(null, f.FieldType == typeof(bool) ? (object)false : null);
			else if (type.IsConstructedGenericType && !f.FieldType.IsValueType) f.SetValue(null, null);
		}
	}

	/// <summary>From launch to a round in play: title, start, intro flight.</summary>
	public static Host Playing(bool debug = false)
	{
		Host host = Start(debug);
		host.Run("wait 8");
		host.Run("click StartButton");
		host.Run("wait 1");
		return host;
	}

	/// <summary>A round played until the balloon crashes and the continue popup shows.</summary>
	public static Host AtPopup()
	{
		Host host = Playing();
		Xunit.Assert.True(Until(() => GameObject.Find("YesButton") != null));
		return host;
	}

	/// <summary>Steps frames until the condition holds; false if it never did within the time.</summary>
	public static bool Until(Func<bool> condition, float seconds = 30)
	{
		for (int frames = (int)(seconds / Time.deltaTime); frames > 0 && !condition(); frames--) Engine.Step();
		return condition();
	}

	/// <summary>What the action printed: the log, the service stand-ins and the Java bridge.</summary>
	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	public static T Find<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);
		return go == null ? null : go.GetComponent<T>();
	}

	public static string Text(string labelName) { return Find<UILabel>(labelName).text; }
}
