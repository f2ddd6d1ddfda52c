/*
 * Singleton scene root that records the current scene type, starting at Map.
 */
using UnityEngine;
public class GameRoot :Singleton<GameRoot>
{
	public SceneType sceneType =SceneType.Map;
}
