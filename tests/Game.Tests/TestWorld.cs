// Shared start for every test: a clean stand-in engine, a fresh PlayerPrefs file and data folder, and
// Host's scene builders registered (once). Tests run one after another (AssemblyInfo.cs).
using System;
using System.IO;
using System.Reflection;
using StandIn;
using UnityEngine;

public static class TestWorld
{
	static bool registered;

	/// <summary>Engine.Reset(), PlayerPrefs in a new empty temp file, persistentDataPath in a new temp folder,
	/// the game's Singleton&lt;T&gt; instances forgotten, Host's scenes registered. Then load a scene with Engine.LoadScene("MainScene") and run frames.</summary>
	public static void Start()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(dir, "playerprefs.txt"));
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(dir, "persistent"));
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		ForgetSingletons();
		RestoreStatics();
		if (!registered)
		{
			Scenes.RegisterAll();
			registered = true;
		}
	}

	/// <summary>A new start of the program: the same PlayerPrefs file, nothing else kept.</summary>
	public static void Restart()
	{
		Engine.Quit();
		Engine.Reset();
		ForgetSingletons();
		RestoreStatics();
	}

	/// <summary>The menu's Start from MainScene, to the map (a later start than the first).</summary>
	public static void ToMap()
	{
		Engine.LoadScene("MainScene");
		Engine.RunFrames(120);
		Engine.Call("MainScene", "PlayGame");
		Engine.RunFrames(120);
		Xunit.Assert.Equal("LevelScene", Engine.CurrentScene);
	}

	static System.Collections.Generic.List<(FieldInfo field, object value)> statics;

	/// <summary>A new process would start with the game's static fields at their first values: the plain ones
	/// (numbers, flags, strings, nulls) are noted before the first test and put back before each.</summary>
	static void RestoreStatics()
	{
		if (statics == null)
		{
			statics = new System.Collections.Generic.List<(FieldInfo, object)>();
			foreach (var t in typeof(Singleton<>).Assembly.GetTypes())
			{
				if (t.ContainsGenericParameters) continue;
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.IsInitOnly) continue;
					object v;
					try { v = f.GetValue(null); } catch { continue; }
					if (v == null || f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string)) statics.Add((f, v));
				}
			}
		}
		foreach (var (f, v) in statics) f.SetValue(null, v);
	}

	/// <summary>A new process would start without the game's Singleton&lt;T&gt; instances (plain C# singletons that
	/// outlive Engine.Reset); MonoBehaviour singletons need nothing, their destroyed instance reads as null.</summary>
	static void ForgetSingletons()
	{
		foreach (var t in typeof(Singleton<>).Assembly.GetTypes())
			for (var b = t.BaseType; b != null; b = b.BaseType)
				if (b.IsGenericType && !b.ContainsGenericParameters && b.GetGenericTypeDefinition() == typeof(Singleton<>))
					b.GetField("_Instance", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)?.SetValue(null, null);
	}
}
