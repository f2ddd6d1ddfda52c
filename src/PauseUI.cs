/*
 * Drives the pause panel. OnStart stores the instance in the static action field, localizes the
 * labels, clears GameLogic's isTouch flag, and sets the music and sound scrollbars and handle
 * sprites from DataManager's saved switches. The restart, quit and close buttons each check
 * DataManager.bClick and play a click animation. Each then starts a coroutine that waits
 * btnAnimationTime before closing the panel; restart and quit first set DataManager flags. The two
 * toggle handlers flip audio state and the scrollbar look, and they do nothing until OnStart has
 * finished and set initFlag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PauseUI : BaseUI {

    /// <summary>
    /// Set to the running instance in OnStart so other code can reach the panel; nothing in this
    /// class clears it.
    /// </summary>
    public static PauseUI action;

    // 音效开关滑动条
    public Scrollbar MusicScrollbar;
    /// <summary>
    /// Both scrollbars act as two-state switches: value 1 shows off and value 0 shows on, and the
    /// Image under the handle shows the matching sprite.
    /// </summary>
    public Scrollbar SoundScrollbar;
    public Button QuitBtu;
    // 音效开关按钮

    public Sprite settings_btn_Sound_off;

    public Sprite settings_btn_Sound_on;

    public Sprite settings_btn_Audio_off;

    public Sprite settings_btn_Audio_on;

    // 设置文字语言

    public Text Setting_Music;

    public Text Setting_Sound;

    public Text Fail_InterFace_Restart;

    public Text Game_Interface_Reset;

    public Text Game_Interface_Quit;

    /// <summary>
    /// Each On/Off pair belongs to one switch, and both pairs use the same "Setting_On" and
    /// "Setting_Off" language keys.
    /// </summary>
    public Text Setting_On1, Setting_Off1;

    public Text Setting_On2, Setting_Off2;

    public Text Game_Interface_Pause;

    public Text Game_Interface_Pause1;

    public GameObject Close_Btn;

    public GameObject Quit_Btn_S, RePlay_Btn_S;

    // 是否进入开关状态
    private bool initFlag = false;

    public override EnumUIType GetUIType() { return EnumUIType.PauseUI; }


    /*
     * 设置字体语言
     */
    public void InitLanguageFont()
    {
        // 字体语言样式

        Singleton<DataManager>.Instance.SetLanguageFont(Game_Interface_Pause, 
        Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2],
        0, "Game_Interface_Pause", "Public");

        // This label is not looked up in the language table; it is built from the level number, so
        // index 12 gives "Level 12".
        Game_Interface_Pause1.text = "Level " + Singleton<LevelManager>.Instance.iLevelIndex;

        Singleton<DataManager>.Instance.SetLanguageFont(Fail_InterFace_Restart,
        Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2],
        0, "Fail_InterFace_Restart", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Setting_Music,
        Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3],
        0, "Setting_Music", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Setting_Sound,
        Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3],
        0, "Setting_Sound", "Public");


        Singleton<DataManager>.Instance.SetLanguageFont(Setting_On1,
        Singleton<DataManager>.Instance.LanguageColor[5], Singleton<DataManager>.Instance.LanguageColor[2],
       0, "Setting_On", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Setting_Off1,
        Singleton<DataManager>.Instance.LanguageColor[4], Singleton<DataManager>.Instance.LanguageColor[2],
        0, "Setting_Off", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Setting_On2,
        Singleton<DataManager>.Instance.LanguageColor[5], Singleton<DataManager>.Instance.LanguageColor[2],
       0, "Setting_On", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Setting_Off2,
        Singleton<DataManager>.Instance.LanguageColor[4], Singleton<DataManager>.Instance.LanguageColor[2],
        0, "Setting_Off", "Public");

        // Reset and Quit pass 0.2f where the other labels pass 0, and Quit also takes color 6
        // instead of 2 as its second color.
        Singleton<DataManager>.Instance.SetLanguageFont(Game_Interface_Reset,
        Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2],
        0.2f, "Game_Interface_Reset", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Game_Interface_Quit,
        Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[6],
        0.2f, "Game_Interface_Quit", "Public");
    }

    public override void OnStart()
    {
        action = this;

        //设置界面音效控制时希望能实时控制
        //在UI界面启动的时候写死他的音效功能。
        InitLanguageFont();

        // Clears GameLogic's isTouch flag as the panel opens; nothing in this class sets it back.
        GameLogic.action.isTouch = false;

        // 音效开关显示
        if (!Singleton<DataManager>.Instance.SoundSwitch)
        {
            // Applies the saved off state to the sound player at start, so the panel and the audio
            // agree before any toggle.
            SoundController.Sound.SoundOFF();

            // Only the off state writes the scrollbar value here; the on branch changes just the
            // sprite and leaves the value as the scrollbar already had it.
            SoundScrollbar.value = 1;

            Image SoundImage = SoundScrollbar.handleRect.GetComponentInChildren<Image>();

            SoundImage.sprite = settings_btn_Sound_off;

        }
        else
        {
            Image SoundImage = SoundScrollbar.handleRect.GetComponentInChildren<Image>();

            SoundImage.sprite = settings_btn_Sound_on;
        }

        // 音乐开关显示
        if (!Singleton<DataManager>.Instance.MusicSwitch)
        {
            MusicController.Music.MusicOFF();

            MusicScrollbar.value = 1;

            Image MusicImage = MusicScrollbar.handleRect.GetComponentInChildren<Image>();

            MusicImage.sprite = settings_btn_Audio_off;
        }
        else
        {
            Image MusicImage = MusicScrollbar.handleRect.GetComponentInChildren<Image>();

            MusicImage.sprite = settings_btn_Audio_on;
        }
        // 初始化开关完成
        initFlag = true;

    }

    // 界面初始化
    protected override void OnAwake()
    {
        base.OnAwake();
    }
    // 界面释放
    protected override void OnRelease() 
    {

    }


    /*
     * 重新开始关卡
     */ 

    IEnumerator Call_LevelReset(float time) 
    {
        yield return new WaitForSeconds(time);

        // Both flags are set before CloseUI, so code that reads them after the close sees a replay
        // request; Quit sets only bOpenExitUI, and the plain close sets neither.
        Singleton<DataManager>.Instance.bOpenExitUI = true;

        Singleton<DataManager>.Instance.bOpenReplay = true;

        CloseUI(false);

    }

    public void LevelReset()
    {
        // Presses are ignored while DataManager.bClick is false, and the close waits
        // btnAnimationTime so the click animation on RePlay_Btn_S can play first.
        if (!DataManager.bClick) { return; }

        BaseUIAnimation.action.ClickButton(RePlay_Btn_S.gameObject);

        StartCoroutine(Call_LevelReset(DataManager.btnAnimationTime));

    }

    /*
     * 退出Level的逻辑
     */
     IEnumerator Call_Quit(float time) 
    {
        // The wait comes first, so the button sound plays when the panel closes rather than on the
        // press.
        yield return new WaitForSeconds(time);
        // 播放界面音效
        SoundController.Sound.playNow("button");
        //写死窗体的打开和关闭状态
        Singleton<DataManager>.Instance.bOpenExitUI = true;
        //执行关闭界面
        CloseUI(false);
    }

    public void Quit()
    {
        // 屏蔽按钮间隔点击
        if (!DataManager.bClick) { return; }

        BaseUIAnimation.action.ClickButton(Quit_Btn_S.gameObject);

        StartCoroutine(Call_Quit(DataManager.btnAnimationTime));
    }



    IEnumerator Call_PaseUI_Close(float time) {

        yield return new WaitForSeconds(time);

        // Plain close: unlike restart and quit, it sets no DataManager flags before closing.
        CloseUI(false);

    }



    //关闭一整个PA界面窗体的时候
    public void PaseUI_Close()
    {
        // 屏蔽按钮间隔点击
        if (!DataManager.bClick) { return; }

        BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);

        StartCoroutine(Call_PaseUI_Close(DataManager.btnAnimationTime));

    }

    /*
     * 音乐打开和关闭
     */ 
    public void setMusicBtn() {

        // 没有加载完成不能进入
        if (!initFlag) { return; }

        //之前是开启的状态
        if (Singleton<DataManager>.Instance.MusicSwitch)
        {
            // The branch reads MusicSwitch before the change, so true means turning music off:
            // value 1 and the off sprite. This method never writes MusicSwitch; the next press
            // reads it again to pick its branch.
            MusicScrollbar.value = 1;
            // The click sound plays in both music branches, before MusicOFF or MusicON.
            SoundController.Sound.playNow("button");

            MusicController.Music.MusicOFF();
            Image MusicImage = MusicScrollbar.handleRect.GetComponentInChildren<Image>();

            MusicImage.sprite = settings_btn_Audio_off;

        }
        else
        {
            MusicScrollbar.value = 0;
            SoundController.Sound.playNow("button");

            MusicController.Music.MusicON();
            Image MusicImage = MusicScrollbar.handleRect.GetComponentInChildren<Image>();

            MusicImage.sprite = settings_btn_Audio_on;
        }

    }

    /*
     * 音效打开和关闭
     */
    public void setSoundBtn(){

        // 没有加载完成不能进入
        if (!initFlag) { return; }

        //之前是开启的状态
        if (Singleton<DataManager>.Instance.SoundSwitch)    //之前开启,现在应关闭
        {

            // Turning sound off plays no click sound, while turning it on plays "button" just
            // before SoundON.
            SoundScrollbar.value = 1;
            SoundController.Sound.SoundOFF();

            // 设置按钮图片开关状态变化


            Image SoundImage = SoundScrollbar.handleRect.GetComponentInChildren<Image>();

            SoundImage.sprite = settings_btn_Sound_off;

        }
        else
        {
            SoundScrollbar.value = 0;
            SoundController.Sound.playNow("button");
            SoundController.Sound.SoundON();
            Image SoundImage = SoundScrollbar.handleRect.GetComponentInChildren<Image>();

            SoundImage.sprite = settings_btn_Sound_on;
        }
    }
}
