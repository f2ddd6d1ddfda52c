/*
 * The game's own scene switch (not Unity's). ChangeScene records the target in
 * DataManager.ChangeSceneType, shows the persistent loading overlay and loads the loading scene;
 * LoadingScene then asks GetSceneName for the target's build name and loads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneManager : Singleton<SceneManager>
{
	/// <summary>
	/// 过渡场景
	/// </summary>
	public const string LoadingSceneName = "LoadingScene";

	private Dictionary<EnumSceneType, string> dSceneName = null;

	/// <summary>
	/// 场景资讯: the build name of each scene that can be targeted.
	/// </summary>
	public void InitSceneInfo()
	{
		if (dSceneName != null)
		{
			return;
		}
		dSceneName = new Dictionary<EnumSceneType, string>();
		dSceneName.Add(EnumSceneType.StartGame, "MainScene");
		dSceneName.Add(EnumSceneType.MainScene, "MainScene");
		dSceneName.Add(EnumSceneType.LevelScene, "LevelScene");
		dSceneName.Add(EnumSceneType.GameScene, "GameScene");
		dSceneName.Add(EnumSceneType.LevelEditor, "LevelEditor");
	}

	public string GetSceneName(EnumSceneType type)
	{
		InitSceneInfo();
		string name;
		if (dSceneName.TryGetValue(type, out name))
		{
			return name;
		}
		Debug.LogError("SceneManager: no scene for " + type);
		return type.ToString();
	}

	/// <summary>
	/// 切换场景: through the loading scene, which loads ChangeSceneType.
	/// </summary>
	public void ChangeScene(EnumSceneType type)
	{
		Singleton<DataManager>.Instance.ChangeSceneType = type;
		if (LoadingSceneUI.action)
		{
			LoadingSceneUI.action.ShowLoadingSceneUI();
		}
		Application.LoadLevel(LoadingSceneName);
	}
}
