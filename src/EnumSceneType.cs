/// <summary>
/// 场景列表,不要随便改动顺序.
/// </summary>
public enum EnumSceneType
{
    /// <summary>
    /// None is zero, so an unset scene field names no scene.
    /// </summary>
    None,
    Scene_None = None,
    StartGame,
    LoginScene = StartGame,
    //战斗
    MainScene,
    LevelScene,
    GameScene,
    LevelEditor,
}
