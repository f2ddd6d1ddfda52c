// Shared start for every test: a clean stand-in engine, a fresh PlayerPrefs file and data folder, and
// Host's scene builders registered (once). Tests run one after another (AssemblyInfo.cs).
using System;
using System.IO;
using StandIn;
using UnityEngine;

public static class TestWorld
{
	static bool registered;

	/// <summary>Engine.Reset(), PlayerPrefs in a new empty temp file, persistentDataPath in a new temp folder,
	/// Host's scenes registered. Then load a scene with Engine.LoadScene("MainScene") and run frames.</summary>
	public static void Start()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(dir, "playerprefs.txt"));
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(dir, "persistent"));
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		if (!registered)
		{
			Scenes.RegisterAll();
			registered = true;
		}
	}
}
