// Host's scene registry: one builder per scene of the game. The builders themselves live in
// ScenesMenu.cs (MainScene, the loading scene, LevelScene) and ScenesGame.cs (GameScene); below, the
// pieces every builder and prefab maker uses.
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		RegisterMenu();
		RegisterGame();
	}

	// Defined (with a body) in ScenesMenu.cs / ScenesGame.cs: `static partial void RegisterMenu() { ... }`.
	static partial void RegisterMenu();
	static partial void RegisterGame();

	static GameObject Root(string name)
	{
		return new GameObject(name);
	}

	// The scene's main camera: orthographic, tagged MainCamera.
	static Camera SceneCamera(float orthographicSize)
	{
		GameObject cam = Root("Main Camera");
		cam.tag = "MainCamera";
		Camera c = cam.AddComponent<Camera>();
		c.orthographic = true;
		c.orthographicSize = orthographicSize;
		return c;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// Children named prefix0..prefix(count-1).
	static GameObject[] Children(GameObject parent, string prefix, int count)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = Child(parent, prefix + i);
		return list;
	}

	static T[] Components<T>(GameObject parent, string prefix, int count) where T : Component
	{
		GameObject[] objs = Children(parent, prefix, count);
		T[] list = new T[count];
		for (int i = 0; i < count; i++) list[i] = objs[i].AddComponent<T>();
		return list;
	}

	// Skeleton data of a Spine graphic: one animation and the event it keys (more with AddAnimation).
	static Spine.Unity.SkeletonDataAsset SkeletonData(string animation, float duration, float time, string eventName)
	{
		Spine.Unity.SkeletonDataAsset data = ScriptableObject.CreateInstance<Spine.Unity.SkeletonDataAsset>();
		data.AddAnimation(animation, duration, (time, eventName));
		return data;
	}
}
