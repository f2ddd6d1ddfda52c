/*
 * Drives a settings panel that keeps two scrollbar switches, for music and for sound effects, in
 * step with DataManager's stored switch states, plus a connect button whose label follows the
 * Facebook login state. OnStart reads both switches to set each scrollbar value (0 for on, 1 for
 * off), its handle sprite and the matching audio controller, then sets initFlag so the toggle
 * handlers begin to act. The connect label is refreshed at start, every frame in Update and once a
 * second by a coroutine. Button handlers play a click animation and run their action after
 * DataManager.btnAnimationTime through a delayed coroutine, and a tap outside the panel closes it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using Facebook.Unity;

public class SettingUI : BaseUI
{
    public GameObject Close_Btn;
    public GameObject Setting_Connect_Btn;
    /// <summary>
    /// Points at the last instance whose OnStart ran, so other code can reach the open panel.
    /// </summary>
    public static SettingUI action;
    public Scrollbar MusicScrollbar;
    public Scrollbar SoundScrollbar;
    public Sprite settings_btn_Sound_off;
    public Sprite settings_btn_Sound_on;
    public Sprite settings_btn_Audio_off;
    public Sprite settings_btn_Audio_on;
    public GameObject CloseBtnChina;
    public Text Setting_Music;
    public Text Setting_Sound;
    public Text Setting_Set;
    public Text Setting_On1;
    public Text Setting_Off1;
    public Text Setting_On2;
    public Text Setting_Off2;
    public Text Setting_Connect;

    /// <summary>
    /// Stays false until OnStart has finished, so toggle calls that arrive earlier are ignored.
    /// </summary>
    private bool initFlag = false;

    // 確認界面類型
    public override EnumUIType GetUIType()
    {
        return EnumUIType.SettingUI;
    }

    public void InitLanguageFont()
    {
        // Every label here is skipped when Setting_Connect is unassigned or destroyed, because
        // Unity objects test false then, even though the other labels are not checked.
        if (Setting_Connect)
        {
            //Outline設定
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Set, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[1], 0, "Setting_Set", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Connect, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[1], 0, "Setting_Connect", "Public");
            //只有顏色
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Music, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0, "Setting_Music", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Sound, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0, "Setting_Sound", "Public");

            //Outline設定 ON/OFF
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_On1, Singleton<DataManager>.Instance.LanguageColor[5], Singleton<DataManager>.Instance.LanguageColor[2], 0, "Setting_On", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Off1, Singleton<DataManager>.Instance.LanguageColor[4], Singleton<DataManager>.Instance.LanguageColor[2], 0, "Setting_Off", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_On2, Singleton<DataManager>.Instance.LanguageColor[5], Singleton<DataManager>.Instance.LanguageColor[2], 0, "Setting_On", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Off2, Singleton<DataManager>.Instance.LanguageColor[4], Singleton<DataManager>.Instance.LanguageColor[2], 0, "Setting_Off", "Public");
        }
    }


    /// <summary>
    /// The first refresh comes after two seconds, one initial wait plus one loop wait, and later
    /// ones come every second after that. The loop never ends on its own, so it runs until Unity
    /// stops the coroutine, for example when the object is disabled or destroyed.
    /// </summary>
    IEnumerator IESwitchFacebookConnBtn()
    {
        yield return new WaitForSeconds(1f);
        do
        {
            yield return new WaitForSeconds(1f);
            SwitchFacebookConnBtn();
        } while (true);
    }

    public override void OnStart()
    {
        action = this;

        // In this mode the separate close button replaces Close_Btn, and the connect button is
        // hidden further down.
        if (InitGame.isChina)
        {
            CloseBtnChina.gameObject.SetActive(true);
            Close_Btn.gameObject.SetActive(false);
        }
        else
        {
            CloseBtnChina.gameObject.SetActive(false);
        }

        InitLanguageFont();
        // Sets the right connect label at once instead of waiting for the first Update or
        // coroutine pass.
        SwitchFacebookConnBtn();

        StartCoroutine(IESwitchFacebookConnBtn());

        // A stored false means sound is off, which maps to scrollbar value 1 and the off sprite.
        // True maps to 0 and the on sprite, the same mapping the toggle handlers use.
        if (!Singleton<DataManager>.Instance.SoundSwitch)
        {
            SoundController.Sound.SoundOFF();
            SoundScrollbar.value = 1;

            Image sprite = SoundScrollbar.handleRect.GetComponentInChildren<Image>();
            sprite.sprite = settings_btn_Sound_off;
        }
        else
        {
            SoundController.Sound.SoundON();
            SoundScrollbar.value = 0;

            Image sprite = SoundScrollbar.handleRect.GetComponentInChildren<Image>();
            sprite.sprite = settings_btn_Sound_on;
        }
        if (!Singleton<DataManager>.Instance.MusicSwitch)
        {
            MusicScrollbar.value = 1;
            MusicController.Music.MusicOFF();

            Image sprite = MusicScrollbar.handleRect.GetComponentInChildren<Image>();
            sprite.sprite = settings_btn_Audio_off;
        }
        else
        {
            MusicScrollbar.value = 0;
            MusicController.Music.MusicON();

            Image sprite = MusicScrollbar.handleRect.GetComponentInChildren<Image>();
            sprite.sprite = settings_btn_Audio_on;
        }

        if (InitGame.isChina)
        {
            Setting_Connect_Btn.SetActive(false);
        }
        else
        {
        	// Only shown outside the China mode; CreateButton is handed the connect button so it
        	// can be animated like the other buttons.
        	BaseUIAnimation.action.CreateButton(Setting_Connect_Btn.gameObject, true);
        }

        initFlag = true;
    }

    public void setMusicBtn()
    {
        if (!initFlag) return;

        // Toggles by reading the current stored switch and applying the opposite: with music on,
        // the scrollbar goes to 1 and music is switched off; with music off, it goes to 0 and
        // plays the button sound.
        if (Singleton<DataManager>.Instance.MusicSwitch)
        {
            MusicScrollbar.value = 1;
            MusicController.Music.MusicOFF();
            Image sprite = MusicScrollbar.handleRect.GetComponentInChildren<Image>();
            sprite.sprite = settings_btn_Audio_off;
        }
        else
        {
            MusicScrollbar.value = 0;
            SoundController.Sound.playNow("button");
            MusicController.Music.MusicON();
            Image sprite = MusicScrollbar.handleRect.GetComponentInChildren<Image>();
            sprite.sprite = settings_btn_Audio_on;
        }
    }

    public void setSoundBtn()
    {
        if (!initFlag) return;

        // Same toggle as setMusicBtn but for sound effects. When turning sound on, the button
        // sound is requested before SoundON is called.
        if (Singleton<DataManager>.Instance.SoundSwitch)
        {
            SoundScrollbar.value = 1;
            SoundController.Sound.SoundOFF();
            Image sprite = SoundScrollbar.handleRect.GetComponentInChildren<Image>();
            sprite.sprite = settings_btn_Sound_off;
        }
        else
        {
            SoundScrollbar.value = 0;
            SoundController.Sound.playNow("button");
            SoundController.Sound.SoundON();
            Image sprite = SoundScrollbar.handleRect.GetComponentInChildren<Image>();
            sprite.sprite = settings_btn_Sound_on;
        }
    }

    void Update()
    {
        // Facebook登入/登出
        SwitchFacebookConnBtn();

        // A click is tested against what lies under the pointer. Nothing hit, or a hit object
        // whose name does not contain "SettingUI", closes the panel.
        if (Input.GetMouseButtonDown(0))
        {
            GameObject obj = GameControllerStart.Instance.TouchChecker(Input.mousePosition);
            if (obj == null)
            {
                CloseUI(false);
            }
            else 
            if (obj.name.LastIndexOf("SettingUI") < 0)
            {
                CloseUI(false);
            }
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
    }
    protected override void OnRelease()
    {
        base.OnRelease();
    }

    public void SwitchFacebookConnBtn()
    {
        if (FB.IsLoggedIn)
        {
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Connect, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[1], 0, "Setting_ConnectOut", "Public");
        }
        else
        {
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Connect, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[1], 0, "Setting_Connect", "Public");
        }
    }

    /// <summary>
    /// Waits out the click animation before acting. Each press either logs out, when logged in, or
    /// starts a login, so one handler serves both states.
    /// </summary>
    IEnumerator Call_FacebookLogin(float time)
    {
        yield return new WaitForSeconds(time);

        // Login or Logout
        if (FB.IsLoggedIn)
        {
            FB.LogOut();
        }
        else
        {
            // Asks for read permissions only. The outcome arrives later in LoginCallback, and the
            // label follows from the periodic refresh.
            var perms = new List<string>() { "public_profile", "email", "user_friends" };
            FB.LogInWithReadPermissions(perms, LoginCallback);
        }
    }

    public void FacebookLogin()
    {
        // Presses are dropped while DataManager.bClick is false.
        if (!DataManager.bClick) return;

        BaseUIAnimation.action.ClickButton(Setting_Connect_Btn.gameObject);

        // The action runs btnAnimationTime seconds after the press, so ClickButton can play first.
        StartCoroutine(Call_FacebookLogin(DataManager.btnAnimationTime));
    }

    IEnumerator Call_SettingClose(float time)
    {
        yield return new WaitForSeconds(time);

        CloseUI(false);
    }

    public void SettingClose()
    {
        if (!DataManager.bClick) return;

        BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);

        StartCoroutine(Call_SettingClose(DataManager.btnAnimationTime));
    }

    private void LoginCallback(ILoginResult result)
    {
        // Clears bFacebookSend only when the login reported no error and the SDK confirms a
        // logged-in state. A cancelled or failed login leaves it unchanged.
        if (result.Error == null && FB.IsLoggedIn)
        {
            Singleton<DataManager>.Instance.bFacebookSend = false;
        }
    }
}
