/*
 * Settings panel that shows the app version, localised labels, sound and music toggles, and a
 * Facebook connect/disconnect button that is hidden in the China build. Sound and music state is
 * read from DataManager's SoundSwitch and MusicSwitch and changed through SoundController and
 * MusicController. Each state is mirrored in a scrollbar value (1 off, 0 on) and a button sprite.
 * The connect label is set at init and then re-checked every second, because FB login and logout
 * finish through callbacks outside this panel's button handler.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using Facebook.Unity;
using System.Collections.Generic;

//====================================================
//介面(功能描写):設定介面
//====================================================
public class SettingPanel : SettingPanelBase
{
    public static SettingPanel panel;
    //---表現物件---
    public GameObject Sound;
    public GameObject Music;
    public GameObject Setting_Connect_Btn;
    public Scrollbar MusicScrollbar;
    public Scrollbar SoundScrollbar;
    public Sprite settings_btn_Sound_off;
    public Sprite settings_btn_Sound_on;
    public Sprite settings_btn_Audio_off;
    public Sprite settings_btn_Audio_on;
    public Text Setting_Connect;
    //----

    bool initFlag = false;

    //---國際化---
    public Text Setting_Music;
    public Text Setting_Sound;
    public Text Setting_Set;
    public Text Setting_On1;
    public Text Setting_Off1;
    public Text Setting_On2;
    public Text Setting_Off2;
    public Text VersionText;

    /// <summary>
    /// 初始化
    /// </summary>
    //----------------------------程式初始-------------------------    
    public override void InitUI()
    {
        panel = this;
        // Prefixes the player-settings version, e.g. "1.4" shows as "v1.4".
        VersionText.text = "v" + Application.version;
        InitLanguageFont();
        // Sets the label at once; the coroutine started next keeps it in step with FB.IsLoggedIn
        // afterwards.
        SwitchFacebookConnBtn();
        StartCoroutine(IESwitchFacebookConnBtn());
        intdata();

        if (InitGame.isChina)
        {
            // Only hides the button; the polling coroutine keeps running.
            Setting_Connect_Btn.SetActive(false);
        }
    }


    public void SwitchFacebookConnBtn()
    {
        // Logged-in players see the "Setting_ConnectOut" text and everyone else sees
        // "Setting_Connect", both from the "Public" table with colours 0 and 1.
        if (FB.IsLoggedIn)
        {
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Connect, Singleton<DataManager>.Instance.LanguageColor[0],
            Singleton<DataManager>.Instance.LanguageColor[1],
            0f, "Setting_ConnectOut", "Public");
        }
        else
        {
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Connect, Singleton<DataManager>.Instance.LanguageColor[0],
            Singleton<DataManager>.Instance.LanguageColor[1],
            0f, "Setting_Connect", "Public");
        }
    }

    IEnumerator IESwitchFacebookConnBtn()
    {
        // The first check comes after two seconds: this wait plus the first one in the loop. The
        // loop then repeats every second until Unity stops the coroutine when the object is
        // disabled or destroyed.
        yield return new WaitForSeconds(1);
        while (true)
        {
            yield return new WaitForSeconds(1);
            SwitchFacebookConnBtn();
        }
    }

    public void intdata()
    {
        // Reapplies the stored switch to the controller, so the audio state matches DataManager
        // when the panel opens.
        if (!Singleton<DataManager>.Instance.SoundSwitch)
        {
            SoundController.Sound.SoundOFF();
            SoundScrollbar.value = 1;
            detail.S_Sound_Button_Image_Image.sprite = settings_btn_Sound_off;
        }
        else
        {
            SoundController.Sound.SoundON();
            SoundScrollbar.value = 0;
            detail.S_Sound_Button_Image_Image.sprite = settings_btn_Sound_on;
        }

        if (!Singleton<DataManager>.Instance.MusicSwitch)
        {
            MusicController.Music.MusicOFF();
            MusicScrollbar.value = 1;
            detail.S_Muisc_Button_Image_Image.sprite = settings_btn_Audio_off;
        }
        else
        {
            MusicController.Music.MusicON();
            MusicScrollbar.value = 0;
            detail.S_Muisc_Button_Image_Image.sprite = settings_btn_Audio_on;
        }
        initFlag = true;
    }
   
    //音樂
    public override void OnS_Muisc_Button()
    {

        // This method reads MusicSwitch but never writes it, so the next press depends on what
        // MusicON or MusicOFF leave in DataManager.
        if (Singleton<DataManager>.Instance.MusicSwitch == true )
        {
            MusicController.Music.MusicOFF();
            MusicScrollbar.value = 1;
            detail.S_Muisc_Button_Image_Image.sprite = settings_btn_Audio_off;
        }
        else
        {
            // The click sound is requested before music is switched on; the sound toggle below
            // does the same before SoundON.
            SoundController.Sound.playNow("button");
            MusicController.Music.MusicON();
            MusicScrollbar.value = 0;
            detail.S_Muisc_Button_Image_Image.sprite = settings_btn_Audio_on;
        }
       
    }

    //音效
    public override void OnS_Sound_Button()
    {
        if (Singleton<DataManager>.Instance.SoundSwitch == true)
        {
            SoundController.Sound.SoundOFF();
            SoundScrollbar.value = 1;
            detail.S_Sound_Button_Image_Image.sprite = settings_btn_Sound_off;
        }
        else
        {        
           SoundController.Sound.playNow("button"); 
           SoundController.Sound.SoundON();
           SoundScrollbar.value = 0;
            detail.S_Sound_Button_Image_Image.sprite = settings_btn_Sound_on;
        }

    }

  //臉書    
    public override void OnConnect_Button()
    {
        
        // Delayed by the shared button-animation time, so the press animation plays before login
        // or logout starts.
        StartCoroutine(Call_FacebookLogin(DataManager.btnAnimationTime));
        
    }
    //---facebook登入和登出button---
    IEnumerator Call_FacebookLogin(float time)
    {    
        yield return new WaitForSeconds(time);  
        // One button does both jobs: it logs out when a session exists and otherwise asks for
        // login with the three read permissions below.
        if (FB.IsLoggedIn)
        {
             FB.LogOut();
        }
        else
        {
            List<string> perms = new List<string>() { "public_profile", "email", "user_friends" };       
            FB.LogInWithReadPermissions(perms, LoginCallback); 
        } 
    }
    private void LoginCallback(ILoginResult result)
    {
        // Only a login with no error and a live session resets bFacebookSend; errors or cancels
        // leave it as it was.
        if (result.Error == null && FB.IsLoggedIn)
        { 
            //---更新登入狀態---
            Singleton<DataManager>.Instance.bFacebookSend = false;
        }
    }
    //-------
  //---多國語系---
    public void InitLanguageFont()
    {
        // Unity's object test is false for a missing or destroyed Text, and it skips every label
        // here even though only Setting_Connect is checked.
        if (Setting_Connect)
        {
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Set, Singleton<DataManager>.Instance.LanguageColor[0],
                Singleton<DataManager>.Instance.LanguageColor[1],
                0f, "Setting_Set", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Connect, Singleton<DataManager>.Instance.LanguageColor[0],
            Singleton<DataManager>.Instance.LanguageColor[1],
            0f, "Setting_Connect", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Music, Singleton<DataManager>.Instance.LanguageColor[3],
            Singleton<DataManager>.Instance.LanguageColor[3],
            0f, "Setting_Music", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Sound, Singleton<DataManager>.Instance.LanguageColor[3],
            Singleton<DataManager>.Instance.LanguageColor[3],
            0f, "Setting_Sound", "Public");


            // On/Off labels use colour 5 or 4 as the first colour and 2 as the second.
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_On1, Singleton<DataManager>.Instance.LanguageColor[5],
            Singleton<DataManager>.Instance.LanguageColor[2],
            0f, "Setting_On", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Off1, Singleton<DataManager>.Instance.LanguageColor[4],
            Singleton<DataManager>.Instance.LanguageColor[2],
            0f, "Setting_Off", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_On2, Singleton<DataManager>.Instance.LanguageColor[5],
            Singleton<DataManager>.Instance.LanguageColor[2],
            0f, "Setting_On", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(Setting_Off2, Singleton<DataManager>.Instance.LanguageColor[4],
            Singleton<DataManager>.Instance.LanguageColor[2],
            0f, "Setting_Off", "Public");
        }
    }
}
