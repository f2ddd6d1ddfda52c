// Host's scene registry: one builder per scene of the game. The builders themselves live in
// ScenesMenu.cs (MainScene, the loading scene, LevelScene) and ScenesGame.cs (GameScene).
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
}
