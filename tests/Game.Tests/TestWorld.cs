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
		if (!registered)
		{
			Scenes.RegisterAll();
			registered = true;
		}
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
