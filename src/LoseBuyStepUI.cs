/*
 * Offers the player who ran out of moves a chance to buy five more moves, either for gold or, on
 * some Google Android builds, by watching a video. If the player does nothing, it counts down and
 * falls back to the plain lose panel. OnStart sets the gold price by region and by bBuySetupOne,
 * decides whether the free-video button appears, starts the countdown and picks which lose tip
 * panel to show. Button handlers wait DataManager.btnAnimationTime for the click animation before
 * acting. Each revive path adds five to LevelManager.iNowMove, refreshes the moves display, runs
 * the stalemate check and closes the UI. The gold and video paths also set DataManager.isBuyStep,
 * which LoseUI reads for analytics.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoseBuyStepUI : BaseUI
{
    public GameObject Close_Btn;
    public GameObject Pay_Btn;
    public GameObject Pay_BtnMovie;

    public GameObject GoldObj;
    public Text GoldText;

    public Text BUY_MOVE_TITLE;
    public Text BUY_MOVE_TEXT;

    public Text CloseTime;
    public Text tIgold;

    public GameObject Lose1;
    public GameObject Lose2;

    public Text Lose1Text1;
    public Text RemarkText;

    public Text Lose1Text2;
    public Image Lose1Image;

    public Image ENIconObj;
    public Sprite IconObj;
    public GameObject CountObj;

    public GameObject FreeBtn;

    /// <summary>
    /// Set in OnStart to the instance that started most recently, so other code has a static handle
    /// to it.
    /// </summary>
    public static LoseBuyStepUI action;

    /// <summary>
    /// Default gold cost of five moves; OnStart replaces it with 12 in the China branch or 30 or
    /// more elsewhere, and BuyMoeny charges it.
    /// </summary>
    int price = 20;                 //专属金额
    /// <summary>
    /// Seconds left on the auto-close countdown; UpdateClose decrements this field in place.
    /// </summary>
    int iTimeCount = 15;
    public override EnumUIType GetUIType()
    {
        return EnumUIType.LoseBuyStepUI;
    }
    /// <summary>
    /// Starts 0.1 s in and shows 15, 14, down to 1, one second apart. It then closes this UI and
    /// opens the lose panel, as if the player had declined.
    /// </summary>
    IEnumerator UpdateClose()
    {
        yield return new WaitForSeconds(0.1f);
        while (iTimeCount >= 1)
        {
            CloseTime.text = iTimeCount.ToString();
            --iTimeCount;
            yield return new WaitForSeconds(1.0f);
        }
        CloseUI();
        UI.Instance.OpenPanel(UIPanelType.Lose);
    }

    /// <summary>
    /// Reveals the gold balance half a second after start, only while the current scene type is
    /// GameScene.
    /// </summary>
    public IEnumerator ShowGoldObj()
    {
        yield return new WaitForSeconds(0.5f);
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
        {
            GoldObj.SetActive(true);
            GoldText.text = Singleton<UserManager>.Instance.getGold().ToString();
        }
    }

    public override void OnStart()
    {     
        // Cleared on every opening, so only a revive made from this screen marks the loss as
        // revived for LoseUI's analytics.
        Singleton<DataManager>.Instance.isBuyStep = false;

        LoseBuyStepUI.action = this;
        if (InitGame.isChina)
        {
            price = 12;
            tIgold.text = price.ToString();
        }
        else
        {
            StartCoroutine(ShowGoldObj());

            RemarkText.text = "Only        to collocet!";
            ENIconObj.sprite = IconObj;
            CountObj.transform.localPosition = new Vector3(-71, 7, 0);

            // The price grows with bBuySetupOne: 1 gives 30, 2 gives 30+5 = 35, 3 gives 30+5+6 =
            // 41 and 4 gives 30+5+6+7 = 48. Values of 0 or below skip the loop and also give 30.
            if (Singleton<LevelManager>.Instance.bBuySetupOne == 1)
            {
                price = 30;
            }
            else
            {
                int count = 0;
                for (int i = 0; i < Singleton<LevelManager>.Instance.bBuySetupOne - 1; i++)
                {
                    count += 5 + i;
                }
                price = 30 + count;
            }

            tIgold.text = price.ToString();

            // The free-video offer needs several things: a set bLose flag, a Google build, a level
            // past 20 and db_PayLog at 0. It also needs a video ready and at most two logged video
            // errors under the key built from Util.getInterNetTime().
            if (Singleton<LevelManager>.Instance.bLose)
            {
                if (Singleton<DataManager>.Instance.b_isGoolge)
                {
                    if (Singleton<UserManager>.Instance.iNowPassLevelID > 20 && Singleton<DataManager>.Instance.GetDBKey("db_PayLog", 0) == 0)
                    {
                        if (PayManager.pay.bhasVideo && Singleton<DataManager>.Instance.GetDBKey("GGVideoErrorCallBack" + Util.getInterNetTime(), 0) <= 2)
                        {
                            // Clearing bLose uses up the offer, so it is not shown again until
                            // bLose is true again.
                            Singleton<LevelManager>.Instance.bLose = false;
                            FreeBtn.SetActive(true);
                            // Moves the pay button 120 units left to make room for the free button
                            // beside it.
                            Pay_Btn.transform.localPosition -= new Vector3(120, 0, 0);
                        }
                    }
                }
            }
        }

        CloseTime.gameObject.SetActive(true);
        CloseTime.text = iTimeCount.ToString();
        StartCoroutine(UpdateClose());

        // This running count drives the video availability request below, which fires on every
        // fifth opening.
        Singleton<DataManager>.Instance.LoseBuyStepCount++;

        Singleton<DataManager>.Instance.SetLanguageFont(BUY_MOVE_TITLE, Singleton<DataManager>.Instance.LanguageColor[0],
            Singleton<DataManager>.Instance.LanguageColor[3], 0.068f, "BUY_MOVE_TITLE", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(BUY_MOVE_TEXT, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0,
        "BUY_MOVE_TEXT", "Public");

        MovieIsShow(false);

        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
        {
            // On openings 5, 10, 15 and so on, the Android activity is asked for "hasVideo".
            if (Singleton<DataManager>.Instance.LoseBuyStepCount % 5 == 0 && Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
            {
                using (AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jobj.Call("hasVideo");
                }
            }
        }

        ChangeLoseType();
    }

    /// <summary>
    /// In the Windows editor or player, the video reward callback fires at once with no ad; on
    /// other platforms PayManager shows the video.
    /// </summary>
    public void ClickFreeBtn()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            PayManager.pay.VideoCallBack();
        }
        else
        {
            PayManager.pay.showVideo();
        }
    }

    /// <summary>
    /// When bLoseTip is set, shows the Lose1 panel with its count from iLoseTipCount1 (or
    /// PassLevel's olddibancount when bDIBAN) and its sprite from iLoseTipCount2. Otherwise shows
    /// Lose2.
    /// </summary>
    private void ChangeLoseType()
    {
        if (Singleton<DataManager>.Instance.bLoseTip)
        {
            Lose1.gameObject.SetActive(true);
            Lose2.gameObject.SetActive(false);
            Lose1Text1.text = Singleton<DataManager>.Instance.iLoseTipCount1.ToString();
            Lose1Text2.text = "1";
            if (Singleton<LevelManager>.Instance.bDIBAN)
            {
                Lose1Text1.text = PassLevel.action.olddibancount.ToString();
            }
            Lose1Image.sprite = PassLevel.action.getNewSprite(Singleton<DataManager>.Instance.iLoseTipCount2);
        }
        else
        {
            Lose1.gameObject.SetActive(false);
            Lose2.gameObject.SetActive(true);
        }
        // Reset so the tip only appears for the loss that set it.
        Singleton<DataManager>.Instance.bLoseTip = false;
    }

    protected override void OnAwake()
    {
        base.OnAwake();

    }

    protected override void OnRelease()
    {
        base.OnRelease();
    }

    /// <summary>
    /// Runs after the click animation: closes the offer, logs the declined revive for the current
    /// level and opens the lose panel.
    /// </summary>
    IEnumerator Call_Quit(float time)
    {
        yield return new WaitForSeconds(time);
        CloseUI();
        Singleton<DataManager>.Instance.GAEvent("Revival:ExitRe_A:Level_" + DataManager.iSelectNowLv);
        UI.Instance.OpenPanel(UIPanelType.Lose);
    }

    /// <summary>
    /// Ignored while DataManager.bClick is false; the real action is delayed so the click animation
    /// can play.
    /// </summary>
    public void Quit()
    {
        if (!DataManager.bClick)
            return;
        BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);

        StartCoroutine(Call_Quit(DataManager.btnAnimationTime));
    }

    IEnumerator Call_BuyMoves(float time)
    {
        yield return new WaitForSeconds(time);
        // Not enough gold: instead of charging, opens BuyGoldUI together with this UI type and
        // closes this instance.
        if (Singleton<UserManager>.Instance.getGold() < price)
        {
            Singleton<UIManager>.Instance.OpenUI(new EnumUIType[2] { EnumUIType.BuyGoldUI, EnumUIType.LoseBuyStepUI });
            CloseUI();
            yield break;
        }
        BuyMoeny();
    }

    /// <summary>
    /// Charges price through buyMove, adds five moves, updates the moves display and resumes the
    /// level music. isBuyStep is set first so LoseUI logs the loss as revived.
    /// </summary>
    public void BuyMoeny()
    {
        Singleton<DataManager>.Instance.isBuyStep = true;
        Singleton<DataManager>.Instance.GAEvent("Revival:R_BuyRe_A:Level_" + DataManager.iSelectNowLv);
        Debug.Log("BuyMoeny    " + System.DateTime.Now);
        PassLevel.action.PlayLoseAn();
        Singleton<UserManager>.Instance.buyMove(price);
        LevelManager.iNowMove += 5;
        GamePanelUI.action.SetMovesView(LevelManager.iNowMove);
        SoundController.Sound.playNow("ui_shop_buy");
        RemoveControlle.Controlle.CheckStalemateGoIEnumerator(true);
        CloseUI();
        MusicController.Music.ReturnLevelMusic();
    }


    //免费复活
    public void BuyFree()
    {
        // Same revive as BuyMoeny, but charges no gold, leaves isBuyStep unchanged and sends no
        // analytics event.
        Debug.Log("BuyFree    " + System.DateTime.Now);
        PassLevel.action.PlayLoseAn();
        LevelManager.iNowMove += 5;
        GamePanelUI.action.SetMovesView(LevelManager.iNowMove);
        SoundController.Sound.playNow("ui_shop_buy");
        RemoveControlle.Controlle.CheckStalemateGoIEnumerator(true);
        CloseUI();
        MusicController.Music.ReturnLevelMusic();
    }

    public void BuyMoves()
    {
        if (!DataManager.bClick)
            return;
        BaseUIAnimation.action.ClickButton(Pay_Btn.gameObject);

        StartCoroutine(Call_BuyMoves(DataManager.btnAnimationTime));
    }


    public void MovieIsShow(bool isShow)
    {
        isShow = false;

        if (isShow)
        {
            Pay_BtnMovie.SetActive(true);
            Pay_Btn.SetActive(true);
            Pay_Btn.transform.localPosition -= new Vector3(136, 0, 0);
            BaseUIAnimation.action.CreateButton(Pay_BtnMovie.gameObject);
        }
        else
        {
            Pay_BtnMovie.SetActive(false);
            Pay_Btn.SetActive(true);
            BaseUIAnimation.action.CreateButton(Pay_Btn.gameObject);
        }
    }

    /// <summary>
    /// On Google Android builds, asks the activity to play a video with argument "2". On other
    /// platforms only the click animation runs.
    /// </summary>
    public void BuyMovesByMovie()
    {
        if (!DataManager.bClick)
            return;

        BaseUIAnimation.action.ClickButton(Pay_BtnMovie.gameObject);

        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
        {
            AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity");
            jobj.Call("showVideo", "2");
        }
    }

    /// <summary>
    /// Refreshes the gold text in GameScene outside the China branch, then grants the moves after
    /// the animation delay.
    /// </summary>
    public void BuyMovesByMovieCallback()
    {
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene && !InitGame.isChina)
        {
            GoldText.text = Singleton<UserManager>.Instance.getGold().ToString();
        }
        StartCoroutine(Call_BuyMovesByMovie(DataManager.btnAnimationTime));
    }

    /// <summary>
    /// Grants the video revive: sets isBuyStep, logs an ad revive and adds five moves without
    /// charging gold.
    /// </summary>
    IEnumerator Call_BuyMovesByMovie(float time)
    {
        yield return new WaitForSeconds(time);
        Singleton<DataManager>.Instance.isBuyStep = true;
        Singleton<DataManager>.Instance.GAEvent("Revival:AD_Re:Level_" + DataManager.iSelectNowLv);
        Debug.Log("Call_BuyMovesByMovie    " + System.DateTime.Now);
        PassLevel.action.PlayLoseAn();
        LevelManager.iNowMove += 5;
        GamePanelUI.action.SetMovesView(LevelManager.iNowMove);
        SoundController.Sound.playNow("ui_shop_buy");
        RemoveControlle.Controlle.CheckStalemateGoIEnumerator(true);
        CloseUI();
        MusicController.Music.ReturnLevelMusic();
    }
}
