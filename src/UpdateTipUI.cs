/*
 * Shows a prompt that offers an update: the update button opens the app store page and then closes
 * the prompt, while the close and quit buttons only close it. A click is ignored while
 * DataManager.bClick is false. Otherwise the button plays its press animation, and a coroutine
 * waits DataManager.btnAnimationTime before it plays the click sound and acts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpdateTipUI : BaseUI
{
    public static UpdateTipUI action;
    public GameObject Close_Btn;
    public GameObject Quit_Btn;
    public GameObject ContinueBtn;
    public override EnumUIType GetUIType()
    {
        return EnumUIType.UpdateTipUI;
    }

    public void InitLanguageFont()
    {
    }
    public override void OnStart()
    {       
        action = this;
        InitLanguageFont();
    }
    protected override void OnAwake()
    {
        base.OnAwake();    
    }
    protected override void OnRelease()
    {
    }

    #region 按钮响应
    private IEnumerator Call_UpdateUI(float time)
    {
        yield return new WaitForSeconds(time);
        SoundController.Sound.playNow("button");
        Application.OpenURL("https://itunes.apple.com/us/app/candy-day/idYOUR_APP_ID?l=zh&ls=1&mt=8");

        // A second wait of the same length comes before closing, so the update path takes twice
        // btnAnimationTime in all.
        yield return new WaitForSeconds(time);

        CloseUI(false);
    }

    private IEnumerator Call_CloseUI(float time)
    {
        yield return new WaitForSeconds(time);
        SoundController.Sound.playNow("button");
        CloseUI(false);
    }


    #endregion

    #region 按下按钮

    //点击更新
    public void ClickUpdate()
    {
        if (DataManager.bClick == false)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(ContinueBtn.gameObject);
        StartCoroutine(Call_UpdateUI(DataManager.btnAnimationTime));
    }
    //点击关闭
    public void ClickClose()
    {
        if (DataManager.bClick == false)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);
        StartCoroutine(Call_CloseUI(DataManager.btnAnimationTime));
    }

  


    /// <summary>
    /// Quit animates Quit_Btn but runs the same close coroutine, and leaves the application
    /// running.
    /// </summary>
    public void ClickQuit()
    {
        if (DataManager.bClick == false)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(Quit_Btn.gameObject);
        StartCoroutine(Call_CloseUI(DataManager.btnAnimationTime));
    }
    #endregion
}
