/*
 * Runs the pause screen. On open it reads the saved music and sound switches, calls the audio
 * controllers to match them, and shows each state on a scrollbar handle by swapping between on and
 * off sprites. It also fills its labels with localized text. The two toggle handlers do nothing
 * until InitUI has finished, because initFlag gates them. Restart and quit both open the same Exit
 * panel and pass no argument. Restart first records the current level in DataManager as the level
 * to replay, while quit only flags that the exit panel was opened. InitUI clears the replay flag,
 * so only a restart pressed during this opening leaves it set.
 */
using DG.Tweening;
using EasyMobile;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class PausePanel : PausePanelBase
{
    /// <summary>
    /// Static handle to the most recent instance, assigned in InitUI; opening the panel again
    /// overwrites it.
    /// </summary>
    public static PausePanel panel;

    public Scrollbar MusicScrollbar;

    public Scrollbar SoundScrollbar;

    public Button QuitBtu;

    public Sprite settings_btn_Sound_off;

    public Sprite settings_btn_Sound_on;

    public Sprite settings_btn_Audio_off;

    public Sprite settings_btn_Audio_on;

    public Text Setting_Music;

    public Text Setting_Sound;

    public Text Fail_InterFace_Restart;

    public Text Game_Interface_Reset;

    public Text Game_Interface_Quit;

    public Text Setting_On1;

    public Text Setting_Off1;

    public Text Setting_On2;

    public Text Setting_Off2;

    public Text Game_Interface_Pause;

    public Text Game_Interface_Pause1;

    public GameObject Close_Btn;

    public GameObject Quit_Btn_S;

    public GameObject RePlay_Btn_S;

    /// <summary>
    /// Becomes true only as InitUI's last step. Until then the music and sound handlers return at
    /// once, so a toggle event fired during setup cannot flip the saved switches.
    /// </summary>
    private bool initFlag;

    public override void InitUI()
    {
        panel = this;
        // Cleared on every open because OnReset is the only place here that sets it. If the Exit
        // panel is reached through OnQuit, it therefore sees false.
        Singleton<DataManager>.Instance.bReplay = false;
        this.InitLanguageFont();
        // Clears GameLogic.action.isTouch while the pause screen is up; nothing in this class sets
        // it back to true.
        GameLogic.action.isTouch = false;
       
        // When the saved switch is off, SoundOFF is called again, the handle is pushed to value 1
        // and the off sprite is shown. When it is on, only the sprite changes and the scrollbar
        // keeps the value it has in the scene.
        if (!Singleton<DataManager>.Instance.SoundSwitch)
        {
            SoundController.Sound.SoundOFF();
            this.SoundScrollbar.value = 1f;
            Image componentInChildren =this.SoundScrollbar.handleRect.GetComponentInChildren<Image>();
            componentInChildren.sprite = this.settings_btn_Sound_off;
        }
        else
        {
            Image componentInChildren2 = this.SoundScrollbar.handleRect.GetComponentInChildren<Image>();
            componentInChildren2.sprite = this.settings_btn_Sound_on;
        }
        // Same pattern for music. An off switch calls MusicOFF, moves the handle to 1 and shows
        // the audio-off sprite; an on switch only sets the audio-on sprite.
        if (!Singleton<DataManager>.Instance.MusicSwitch)
        {
            MusicController.Music.MusicOFF();
            this.MusicScrollbar.value = 1f;
            Image componentInChildren3 = this.MusicScrollbar.handleRect.GetComponentInChildren<Image>();
            componentInChildren3.sprite = this.settings_btn_Audio_off;
        }
        else
        {
            Image componentInChildren4 = this.MusicScrollbar.handleRect.GetComponentInChildren<Image>();
            componentInChildren4.sprite = this.settings_btn_Audio_on;
        }
        this.initFlag = true;
    }

    /// <summary>
    /// Each label goes through SetLanguageFont with its language key and the "Public" group. Two
    /// colors are picked by index from LanguageColor, and a float is passed that is 0 for most
    /// labels and 0.2 for the reset and quit buttons. The second pause title is built from the
    /// level index with no lookup, so level 12 reads "Level 12" in every language.
    /// </summary>
    public void InitLanguageFont()
    {
        Singleton<DataManager>.Instance.SetLanguageFont(this.Game_Interface_Pause, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0f, "Game_Interface_Pause", "Public");
        this.Game_Interface_Pause1.text = "Level " + Singleton<LevelManager>.Instance.iLevelIndex;
        Singleton<DataManager>.Instance.SetLanguageFont(this.Fail_InterFace_Restart, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0f, "Fail_InterFace_Restart", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(this.Setting_Music, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "Setting_Music", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(this.Setting_Sound, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "Setting_Sound", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(this.Setting_On1, Singleton<DataManager>.Instance.LanguageColor[5], Singleton<DataManager>.Instance.LanguageColor[2], 0f, "Setting_On", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(this.Setting_Off1, Singleton<DataManager>.Instance.LanguageColor[4], Singleton<DataManager>.Instance.LanguageColor[2], 0f, "Setting_Off", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(this.Setting_On2, Singleton<DataManager>.Instance.LanguageColor[5], Singleton<DataManager>.Instance.LanguageColor[2], 0f, "Setting_On", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(this.Setting_Off2, Singleton<DataManager>.Instance.LanguageColor[4], Singleton<DataManager>.Instance.LanguageColor[2], 0f, "Setting_Off", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(this.Game_Interface_Reset, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0.2f, "Game_Interface_Reset", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(this.Game_Interface_Quit, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[6], 0.2f, "Game_Interface_Quit", "Public");
    }

    /// <summary>
    /// Chooses the action from the saved MusicSwitch. If music is on, the click sound plays before
    /// MusicOFF, while music can still be heard, and the handle shows the off sprite. Otherwise
    /// MusicON runs and the on sprite is shown. This handler reads MusicSwitch but never writes it,
    /// so each press toggles only if MusicON and MusicOFF update that switch.
    /// </summary>
    public override void OnS_Muisc_Button()
    {
        if (this.initFlag)
        {
            if (Singleton<DataManager>.Instance.MusicSwitch)
            {
                this.MusicScrollbar.value = 0f;
                SoundController.Sound.playNow("button");
                MusicController.Music.MusicOFF();
                Image componentInChildren = this.MusicScrollbar.handleRect.GetComponentInChildren<Image>();
                componentInChildren.sprite = this.settings_btn_Audio_off;
            }
            else
            {
                this.MusicScrollbar.value = 0f;
                SoundController.Sound.playNow("button");
                MusicController.Music.MusicON();
                Image componentInChildren2 = this.MusicScrollbar.handleRect.GetComponentInChildren<Image>();
                componentInChildren2.sprite = this.settings_btn_Audio_on;
            }
        }
    }

    /// <summary>
    /// Mirrors the music toggle using SoundSwitch. Turning sound off plays no click. Turning it on
    /// plays the click and then calls SoundON, and the handle sprite follows the new state.
    /// </summary>
    public override void OnS_Sound_Button() 
    {
        if (this.initFlag)
        {
            if (Singleton<DataManager>.Instance.SoundSwitch)
            {
                this.SoundScrollbar.value = 0f;
                SoundController.Sound.SoundOFF();
                Image componentInChildren = this.SoundScrollbar.handleRect.GetComponentInChildren<Image>();
                componentInChildren.sprite = this.settings_btn_Sound_off;
            }
            else
            {
                this.SoundScrollbar.value = 0f;
                SoundController.Sound.playNow("button");
                SoundController.Sound.SoundON();
                Image componentInChildren2 = this.SoundScrollbar.handleRect.GetComponentInChildren<Image>();
                componentInChildren2.sprite = this.settings_btn_Sound_on;
            }
        }
    }
    /// <summary>
    /// Opens the Exit panel with bOpenExitUI set and bReplay left false, the value InitUI gave it.
    /// </summary>
    public override void OnQuit()
    {
        Singleton<DataManager>.Instance.bOpenExitUI = true;
        UI.Instance.OpenPanel(UIPanelType.Exit, null);
    }

    /// <summary>
    /// Sets bReplay and stores the current level index in iReplay before opening the same Exit
    /// panel that quit uses. These DataManager fields are the only thing that tells the two paths
    /// apart, since both calls pass null.
    /// </summary>
    public override void OnReset()
    {
        Singleton<DataManager>.Instance.bReplay = true;
        Singleton<DataManager>.Instance.iReplay = Singleton<LevelManager>.Instance.iLevelIndex;
        UI.Instance.OpenPanel(UIPanelType.Exit, null);
    }
}
