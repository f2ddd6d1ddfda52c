/*
 * Plays the first-win popup. OnStart starts the win music, sets the translated label, hides the
 * Spine character, draws the canvas through the main camera and launches IEClose. IEClose shows
 * the character after 0.5 s, plays "add" once and subscribes state_Event. After another 0.9 s it
 * sets LevelManager's isPlayTipWinUI flag and closes. When the animation raises "FXcandy_show",
 * state_Event spawns two FXcandy copies under bone-following children, so the effects move with
 * the character.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class TipWinUI : BaseUI
{
    public Text YOUWIN;
    private bool bClose = false;
    public GameObject TipWinAn;
    public static TipWinUI action;
    public GameObject FXcandy;
    public bool bbClose;

    public override EnumUIType GetUIType()
    {
        //手动返回EnumUIType枚举类型
        return EnumUIType.TipWinUI;
    }

    public override void OnStart()
    {
        action = this;
        MusicController.Music.BG_Win_play();

        Singleton<DataManager>.Instance.SetLanguageFont(YOUWIN, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0, "YOUWIN", "Public");
        // Kept hidden for the first 0.5 s; IEClose activates it and starts its animation in the
        // same step.
        TipWinAn.gameObject.SetActive(false);

        //----------设置Canvas渲染模式Event Camera----------
        var canvas = transform.GetComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = GameLogic.action.mainCameraS.GetComponent<Camera>();

        StartCoroutine(IEClose());
    }

    /// <summary>
    /// 关闭Tip
    /// </summary>
    public IEnumerator IEClose()
    {
        yield return new WaitForSeconds(0.5f);
        TipWinAn.gameObject.SetActive(true);
        SkeletonAnimation skelet = TipWinAn.GetComponent<SkeletonAnimation>();
        skelet.state.SetAnimation(0, "add", false);
        // Subscribed in the same frame as SetAnimation, before the skeleton next updates, so the
        // animation's events reach state_Event.
        skelet.state.Event += state_Event;
        yield return new WaitForSeconds(0.9f);
        // Set 0.5 + 0.9 = 1.4 s after OnStart, just before the popup closes.
        Singleton<LevelManager>.Instance.isPlayTipWinUI = true;//第一次胜利弹出
        CloseUI(false);
    }

    void state_Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Only this event spawns effects; all other animation events are ignored.
        if (e.Data.Name == "FXcandy_show")
        {
            BoneFollower bf1 = TipWinAn.transform.FindChild("root/candy1").GetComponent<BoneFollower>();
            GameObject obj1 = Object.Instantiate((GameObject)FXcandy) as GameObject;
            // SetParent keeps the world position here, so the lines below reset local position and
            // scale to sit exactly on the followed bone.
            obj1.transform.SetParent(bf1.transform);

            BoneFollower bf2 = TipWinAn.transform.FindChild("root/candy2").GetComponent<BoneFollower>();
            GameObject obj2 = Object.Instantiate((GameObject)FXcandy) as GameObject;
            obj2.transform.SetParent(bf2.transform);

            obj1.transform.localPosition = Vector3.zero;
            obj1.transform.localScale = Vector3.one;
            obj2.transform.localPosition = Vector3.zero;
            obj2.transform.localScale = Vector3.one;
        }
    }

    public void Update()
    {

    }

    //砖石选择函数
    private void CandySelecter()
    {
    }

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void OnRelease()
    {
        base.OnRelease();
    }
}
