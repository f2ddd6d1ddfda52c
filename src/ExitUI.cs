/*
 * Runs the exit confirmation dialog. OnStart localises its texts for the current scene type and
 * may request an interstitial ad. Each of the three buttons starts a delayed coroutine after its
 * press animation. Continue and Close only close the dialog. Exit quits the application from the
 * main or login scene, goes from the level scene to the main scene, and from any other scene goes
 * to the level scene, first recording replay state when bOpenReplay is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ExitUI : BaseUI
{
    public static ExitUI action;
    public GameObject Close_Btn;
    public GameObject Quit_Btn;
    public GameObject ContinueBtn;
    public Image Img;
    public Sprite lose_img_3exitImg;

    public Text ExitUIRemark;
    public Text ExitUIConBtn;
    public Text ExitUISureBtn;
    public Text ExitTitle;



    public override EnumUIType GetUIType()
    {
        return EnumUIType.ExitUI;
    }

    public void InitLanguageFont()
    {
        // Main, level and login scenes use the alternative image and the ExitUIRemark1 text; any
        // other scene keeps the default image and uses ExitUIRemark2.
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.MainScene ||
            Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.LevelScene ||
            Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.LoginScene)
        {
            Img.sprite = lose_img_3exitImg;
            Singleton<DataManager>.Instance.SetLanguageFont(ExitUIRemark, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "ExitUIRemark1");
        }
        else
        {
            Singleton<DataManager>.Instance.SetLanguageFont(ExitUIRemark, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "ExitUIRemark2");
        }
        Singleton<DataManager>.Instance.SetLanguageFont(ExitTitle, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "ExitTitle");
       
        Singleton<DataManager>.Instance.SetLanguageFont(ExitUIConBtn, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "ExitUIConBtn");
        Singleton<DataManager>.Instance.SetLanguageFont(ExitUISureBtn, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "ExitUISureBtn");
    }

    public override void OnStart()
    {
        action = this;

        InitLanguageFont();
        showInterstitial();
    }

    public void showInterstitial()
    {
        // No ad while DataManager.iSelectNowLv is 23 or lower. Past that, exitCount rises on each
        // opening and only even counts go on: the first opening gives 1 and is skipped, the second
        // gives 2. Players with db_ADFree set to 1, and non-Android or non-b_isGoolge runs, get
        // nothing.
        if (DataManager.iSelectNowLv <= 23)
        {
            return;
        }

        Singleton<DataManager>.Instance.exitCount++;
        if (Singleton<DataManager>.Instance.exitCount % 2 != 0)
        {
            return;
        }

        //付费用户不弹插页
        if (Singleton<DataManager>.Instance.GetDBKey("db_ADFree", 0) == 1)
        {
            return;
        }

        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
        {
            // Calls showInterstitial with the argument 'pause' on the activity taken from
            // UnityPlayer.currentActivity.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showInterstitial", "pause");
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void OnRelease()
    {

    }

    #region

    IEnumerator Call_CloseUI(float time)
    {
        yield return new WaitForSeconds(time);

        SoundController.Sound.playNow("button");
        CloseUI(false);
    }

    IEnumerator Call_Quit(float time)
    {
        yield return new WaitForSeconds(time);

        SoundController.Sound.playNow("button");

        switch (Singleton<DataManager>.Instance.ChangeSceneType)
        {
            case EnumSceneType.MainScene:
            case EnumSceneType.LoginScene:
                Application.Quit();
                break;
            case EnumSceneType.LevelScene:
                Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.MainScene);
                break;
            default:
                // bOpenReplay is cleared before overlevelGame runs. iReplay records the current
                // level index alongside bReplay, all before the level scene loads.
                if (Singleton<DataManager>.Instance.bOpenReplay)
                {
                    Singleton<DataManager>.Instance.bOpenReplay = false;
                    PassLevel.action.overlevelGame();
                    Singleton<DataManager>.Instance.bReplay = true;
                    Singleton<DataManager>.Instance.iReplay = Singleton<LevelManager>.Instance.iLevelIndex;
                }
                Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);
                break;
        }
    }

    /// <summary>
    /// 继续按钮回调
    /// </summary>
    public void ClickContinue()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        // Continue and Close behave the same: both close the dialog after
        // DataManager.btnAnimationTime, once the press animation has started.
        BaseUIAnimation.action.ClickButton(ContinueBtn.gameObject);
        StartCoroutine(Call_CloseUI(DataManager.btnAnimationTime));
    }

    /// <summary>
    /// 关闭按钮回调
    /// </summary>
    public void ClickClose()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);
        StartCoroutine(Call_CloseUI(DataManager.btnAnimationTime));
    }

    /// <summary>
    /// 退出按钮回调
    /// </summary>
    public void ClickExit()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(Quit_Btn.gameObject);
        StartCoroutine(Call_Quit(DataManager.btnAnimationTime));
    }
    #endregion
}
