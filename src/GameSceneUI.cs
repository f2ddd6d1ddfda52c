/*
 * Opens the game panel UI when this scene screen starts and clears the bGameingOpenUI flag in
 * DataManager. Its Stop handler sends the player back to the level scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameSceneUI : BaseUI
{
    public Button DebugBtn;
    public Text DebugText;
    public GameObject cow;
    public GameObject Level_Parent;
    public GameObject SpriteTmp;
    public override EnumUIType GetUIType()
    {
        return EnumUIType.GameSceneUI;
    }

    void Start()
    {
        // The panel is opened from Start rather than OnAwake, so it is opened once this component
        // begins running.
        UIManager.Instance.OpenUI(EnumUIType.GamePanelUI);
        DataManager.Instance.bGameingOpenUI = false;
    }
    protected override void OnAwake()
    {
        base.OnAwake();
    }
    protected override void OnRelease()
    {
        base.OnRelease();
    }

    void Stop(GameObject _listener, object _args, params object[] _params)
    {
        SceneManager.Instance.ChangeScene(EnumSceneType.LevelScene);
    }

    public void Debug()
    {
    }
}
