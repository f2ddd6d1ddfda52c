/*
 * A lives refill panel for China and other builds; on other builds it also offers a Facebook
 * request asking friends for lives. On China, InitUI centers the buy button, hides the Facebook
 * button and title, and shows 30 as the price before the day's first refill. It then loads the
 * lives count and countdown, and CheckFull switches to the full look. A purchase costs 60 gold, or
 * 30 on China before today's first refill, fills power to iLoveMaxAll, and closes the panel after
 * a short delay, reloading the game scene when the scene type is GameScene.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Facebook.Unity;

public class BuyLivesPanel : BuyLivesPanelBase
{
    public static BuyLivesPanel panel;
    public GameObject Add_Power_Btn, Ask_Facebook_Btn, LiveImgTitle;
    public Image[] star;
    public Text TextRemark, LivesAskBtnText, MoneyText, goGameText;
    /// <summary>
    /// Set only after a successful purchase. _CloseAnimation reads it to decide whether to restart
    /// the game scene.
    /// </summary>
    private bool buyOk;
    public Image CenterImg;
    public Sprite FullImg;
    public Image ImageBtnImg;
    public Sprite btnFullImg;
    public Text LoveCount;
    public Text FullTime;
    public GameObject FullObj;
    /// <summary>
    /// Seconds left until lives are full, counted down by LoadTime.
    /// </summary>
    private int iRtime;

    public override void InitUI()
    {
        panel = this;
        Singleton<DataManager>.Instance.bBuyLivesUI = false;
        if (InitGame.isChina)
        {
            // Only x is reset to 0, which centers the buy button once the Facebook button is
            // hidden.
            Add_Power_Btn.transform.localPosition = new Vector3(0, Add_Power_Btn.transform.localPosition.y, Add_Power_Btn.transform.localPosition.z);
            Ask_Facebook_Btn.SetActive(false);
            LiveImgTitle.SetActive(false);
            if (Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
            {
                goGameText.gameObject.SetActive(true);
                MoneyText.gameObject.SetActive(false);
            }
            else
            {
                int iFirstBuyPower = Singleton<DataManager>.Instance.GetDBKey("DB_FirstBuyPower" + Util.GetNowTime_Day());
                if (iFirstBuyPower == 0)
                {
                    // Only the label changes here; Call_buyPower checks the price again when
                    // buying.
                    MoneyText.text = "30";
                }
            }
        }
        buyOk = false;
        InitLanguageFont();
        LoadStar();
        // Infinite lives closes the panel at once, but CheckFull still runs afterward on this
        // instance.
        if (Singleton<UserManager>.Instance.getLoveInfinite() > 0)
        {
            UI.Instance.ClosePanel(true);
        }
        CheckFull();
    }
    /// <summary>
    /// On China only the center image changes. Other builds also swap the button sprite and gray
    /// the price outline.
    /// </summary>
    void CheckFull()
    {
         if (InitGame.isChina)
        {
            if (Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
            {
                CenterImg.sprite = FullImg;
                FullObj.gameObject.SetActive(true);
                FullTime.gameObject.SetActive(false);
            }
        }
        else
        {
            if (Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
            {

                CenterImg.sprite = FullImg;
                ImageBtnImg.sprite = btnFullImg;
                MoneyText.GetComponent<Outline>().effectColor = Color.gray;
                FullObj.gameObject.SetActive(true);
                FullTime.gameObject.SetActive(false);
            }
        }
    }
    public void InitLanguageFont()
    {
        // Runs only when TextRemark is assigned, and then uses LivesAskBtnText too. Color 3 and
        // the Live_Exp key go to the remark; color 0 and the LivesAskBtn key go to the ask button.
        if (TextRemark)
        {
            Singleton<DataManager>.Instance.SetLanguageFont(TextRemark, Singleton<DataManager>.Instance.LanguageColor[3],
            Singleton<DataManager>.Instance.LanguageColor[3], 0, "Live_Exp");
            Singleton<DataManager>.Instance.SetLanguageFont(LivesAskBtnText,
            Singleton<DataManager>.Instance.LanguageColor[0],
            Singleton<DataManager>.Instance.LanguageColor[0], 0, "LivesAskBtn");
        }
    }

    void LoadStar()
    {
        int iLive = Singleton<UserManager>.Instance.getPower();
        int iTime = Singleton<DataManager>.Instance.GetDBKey("DB_FullLoveTime");
        int iNowTime = Util.GetNowTime();
        iRtime = iTime - iNowTime;
        LoadTime();
        StartCoroutine(IELoadTime());
        if (InitGame.isChina)
        {
            // The cap shown is fixed text, 30 on China and 5 elsewhere, whatever the value of
            // iLoveMaxAll.
            LoveCount.text = iLive + "/30";
        }
        else
        {
            LoveCount.text = iLive + "/5";
        }
    }
    /// <summary>
    /// Decrements, then shows hh:mm:ss, or mm:ss under an hour. For example, 61 becomes 60 and
    /// shows "01:00". At zero or below, the timer is hidden.
    /// </summary>
    public void LoadTime()
    {
        if (iRtime > 0)
        {
            iRtime = iRtime - 1;
            System.TimeSpan mTimeSpan = new System.TimeSpan(0, 0, iRtime);
            int m = mTimeSpan.Minutes;
            int s = mTimeSpan.Seconds;
            int h = mTimeSpan.Hours;
            string mString = m + "";
            string SString = s + "";
            string HString = h + "";
            if (m < 10)
                mString = "0" + mString;
            if (s < 10)
                SString = "0" + SString;

            if (h < 10)
                HString = "0" + HString;
            if (h == 0)
                FullTime.text = mString + ":" + SString;
            else
                FullTime.text = HString + ":" + mString + ":" + SString;
        }
        else
        {
            FullTime.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Waits 0.1 s, then ticks once per second until the countdown ends.
    /// </summary>
    IEnumerator IELoadTime()
    {
        yield return new WaitForSeconds(0.1f);
        bool b = true;
        while (b)
        {
            if (iRtime > 0)
            {
                b = true;
                yield return new WaitForSeconds(1);
                LoadTime();
            }
            else
            {
                b = false;
            }
        }
    }

    public override void OnRetryt_BUtton()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        // The click animation plays before the full check, so it plays even when the panel just
        // closes.
        BaseUIAnimation.action.ClickButton(Add_Power_Btn.gameObject);
        if (InitGame.isChina)
        {
            if (Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
            {
                UI.Instance.ClosePanel(true);
            }
            else
            {
                Call_buyPower();
            }
        }
        else
        {
            Call_buyPower();
        }
    }
    /// <summary>
    /// For example, with iLoveMaxAll at 5 and power at 2, iPower is 3. If gold is short, the
    /// BuyGold panel opens and nothing is charged.
    /// </summary>
    void Call_buyPower()
    {
        if (Singleton<UserManager>.Instance.getPower() < Singleton<DataManager>.Instance.iLoveMaxAll &&
                 Singleton<UserManager>.Instance.getLoveInfinite() <= 0)
        {
            int iPower = Singleton<DataManager>.Instance.iLoveMaxAll - Singleton<UserManager>.Instance.getPower();
            if (iPower <= 0)
            {
                iPower = Singleton<DataManager>.Instance.iLoveMaxAll;
            }

            int igold = 60;
            if (InitGame.isChina)
            {
                int iFirstBuyPower = Singleton<DataManager>.Instance.GetDBKey("DB_FirstBuyPower" + Util.GetNowTime_Day());
                if (iFirstBuyPower == 0)
                {
                    igold = 30;
                }
            }
            if (Singleton<UserManager>.Instance.getGold() < igold)
            {
                UI.Instance.OpenPanel(UIPanelType.BuyGold);
                return;
            }
            buyOk = true;
            // Marks today's refill as used, so the 30-gold price no longer applies today.
            Singleton<DataManager>.Instance.SaveDBKey("DB_FirstBuyPower" + Util.GetNowTime_Day(), 1);
            Singleton<UserManager>.Instance.buyPower(igold, iPower);
            LevelSceneUI.action.RefreshUI();
            StartCoroutine(_CloseAnimation());
        }
    }
    /// <summary>
    /// After 0.2 s the game scene is reloaded, but only if the scene type is GameScene and a
    /// purchase went through. The panel closes either way.
    /// </summary>
    public IEnumerator _CloseAnimation()
    {
        yield return new WaitForSeconds(0.2f);
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene && buyOk == true)
        {
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
        }
        UI.Instance.ClosePanel(true);
    }

    public override void OnLivesAsk_Button()
    {
        askFb();
    }

    /// <summary>
    /// If the player is logged in, sends an app request with FacebookAskString, filtered to
    /// app_users, and closes the panel in the callback whatever the result. If not, it starts a
    /// login and leaves the panel open, so the player must tap again.
    /// </summary>
    public void askFb()
    {
        if (FB.IsLoggedIn)
        {
            string msg = FaceBookApi.FacebookAskString;
            List<object> filters = new List<object> { "app_users" };
            FB.AppRequest(
                msg,
                filters: filters,
                data: null,
                callback: (IAppRequestResult result) =>
                {
                    UI.Instance.ClosePanel(true);
                },
                title: "Ask Loves Title"
            );
        }
        else
        {
            FaceBookApi.Action.FackBookLogin();
        }
    }
    /// <summary>
    /// When the panel resumes, it closes if infinite lives became active in the meantime.
    /// </summary>
    public override void OnResumeBase()
    {
        if (Singleton<UserManager>.Instance.getLoveInfinite() > 0)
        {
            UI.Instance.ClosePanel(false);
        }
    }
}
