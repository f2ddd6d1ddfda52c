/*
 * Offers the player extra moves after running out: five moves for gold, or for a rewarded video,
 * under a countdown that falls through to the Lose panel. InitUI sets the price from the region
 * and from the purchase count, decides whether the free video button shows, and starts
 * UpdateClose. BuyStep is the shared flag: the buy methods set it, UpdateClose stops when it is
 * set, and OnExit uses it to choose between resuming play and showing the Lose panel. OnPause and
 * OnResume stop and restart the countdown through the UC handle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class LoseBuyStepPanel : LoseBuyStepPanelBase
{
    
    public GameObject Pay_Btn;
    public GameObject Pay_BtnMovie;
    public GameObject GoldObj;
    public Text GoldText;
    public Text BUY_MOVE_TITLE;
    public Text BUY_MOVE_TEXT;
    public Text CloseTime;
    public Text tIgold;

    // 新版的失败界面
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
    public Text Lose2Text1;


    /// <summary>
    /// Handle of the latest UpdateClose run, kept so OnPause can stop it.
    /// </summary>
    Coroutine UC;
    public static LoseBuyStepPanel panel;
    bool BuyStep = false;
    private int price = 20;
    /// <summary>
    /// Countdown start in seconds. It is never reset, so a resumed panel continues from the
    /// remaining value.
    /// </summary>
    private int iTimeCount = 15;
    #region 初始化界面
    public override void InitUI()
    {
        panel = this;
        Singleton<DataManager>.Instance.AutoSetAllTextFont(this.gameObject);
        Singleton<DataManager>.Instance.isBuyStep = false;
        // bBuySetupOne counts purchases. A value of 0 is raised to 1 so the first offer uses the
        // base price.
        if (Singleton<LevelManager>.Instance.bBuySetupOne == 0)
        {
            Singleton<LevelManager>.Instance.bBuySetupOne = 1;
        }
        if ( InitGame.isChina)
        {
            // China uses a flat price of 12 gold.
            price = 12;
            tIgold.text = price.ToString();
        }
        else
        {
            StartCoroutine(ShowGoldObj());
            RemarkText.text = " Only       to collocet!";
            Lose2Text1.text = "out of moves";

            ENIconObj.sprite = IconObj;
            CountObj.transform.localPosition = new Vector3(-124f, -7.3f, 0f);

            // The price rises by 5 gold per earlier purchase: 1 gives 30, 3 gives 30 + 2×5 = 40, 5
            // gives 50, and anything above 5 is capped at 55.
            if (Singleton<LevelManager>.Instance.bBuySetupOne == 1)
            {
                price = 30;
            }
            else if (Singleton<LevelManager>.Instance.bBuySetupOne > 5)
            {
                price = 55;
            }
            else
            {
                int tempG = 0;
                for(int i =0; i< Singleton<LevelManager>.Instance.bBuySetupOne - 1;i++)
                {
                    tempG = tempG + 5;

                }
                price = 30 + tempG;
            }
            tIgold.text = price.ToString();
            

            // The free video offer needs a pending bLose, a Google build, a level above 20 and no
            // recorded purchase. A video must also be available, and today's video error count
            // must be at most 2.
            if (Singleton<LevelManager>.Instance.bLose
               && Singleton<DataManager>.Instance.b_isGoolge
               && Singleton<UserManager>.Instance.iNowPassLevelID > 20
               && Singleton<DataManager>.Instance.GetDBKey("db_PayLog", 0) == 0)
            {
                if (PayManager.pay.bhasVideo
                && Singleton<DataManager>.Instance.GetDBKey("GGVideoErrorCallBack" + Util.getInterNetTime(), 0) <= 2)
                {
                    // bLose is cleared so the free offer is made only once until it is set again.
                    // On iOS the flag is still cleared but no button appears.
                    Singleton<LevelManager>.Instance.bLose = false;
                    if (!Singleton<DataManager>.Instance.b_isIOS)
                    {
                        FreeBtn.SetActive(true);
                        // Shifts the pay button left by 120 to make room for the free button.
                        Pay_Btn.transform.localPosition -= new Vector3(120f, 0, 0);
                    }
                }
            }
        }
        CloseTime.gameObject.SetActive(true);

        CloseTime.text = iTimeCount.ToString();
        UC = StartCoroutine(UpdateClose());
        // The counter is raised before the check, so the Android hasVideo call happens on the 5th,
        // 10th, 15th opening and so on.
        Singleton<DataManager>.Instance.LoseBuyStepCount++;
        InitLanguageFont();
        MovieIsShow(false);
        if (Application.platform == RuntimePlatform.Android
            && Singleton<DataManager>.Instance.b_isGoolge
            && Singleton<DataManager>.Instance.LoseBuyStepCount % 5 == 0
            && Application.platform == RuntimePlatform.Android
            && Singleton<DataManager>.Instance.b_isGoolge)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("hasVideo");
            }
        }
        ChangeLoseType();
    }
	private void InitLanguageFont()
	{
		Singleton<DataManager>.Instance.SetLanguageFont(BUY_MOVE_TITLE,Singleton<DataManager>.Instance.LanguageColor[0],
			Singleton<DataManager>.Instance.LanguageColor[3],0.068f,"BUY_MOVE_TITLE","Public");
		Singleton<DataManager>.Instance.SetLanguageFont(BUY_MOVE_TEXT,Singleton<DataManager>.Instance.LanguageColor[3],
			Singleton<DataManager>.Instance.LanguageColor[3],0f,"BUY_MOVE_TEXT","Public");
	}
    private void ChangeLoseType()
    {
        if (Singleton<DataManager>.Instance.bLoseTip)
        {
            Lose1.gameObject.SetActive(true);
            Lose2.gameObject.SetActive(false);
            // Lose1 shows the tip count with a "1" beside it. In DIBAN levels the count comes from
            // PassLevel instead.
            Lose1Text1.text = Singleton<DataManager>.Instance.iLoseTipCount1.ToString();
            Lose1Text2.text = "1";
            if (Singleton<LevelManager>.Instance.bDIBAN)
            {
                Lose1Text1.text =    PassLevel.action.olddibancount.ToString();
            }
            // 领取的背景图片
            Lose1Image.sprite = PassLevel.action.getNewSprite(Singleton<DataManager>.Instance.iLoseTipCount2);
        }
        else
        {
            Lose1.gameObject.SetActive(false);
            Lose2.gameObject.SetActive(true);
        }
        // 一个关卡只显示 1次
        Singleton<DataManager>.Instance.bLoseTip = false;
    }

    public IEnumerator ShowGoldObj()
    {
        // The gold display appears half a second after opening, and only in the game scene.
        yield return new WaitForSeconds(0.5f);
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
        {
            GoldObj.SetActive(true);
            GoldText.text = Singleton<UserManager>.Instance.getGold().ToString();
        }
    }
    #endregion
    private IEnumerator UpdateClose()
    {
        yield return new WaitForSeconds(0.1f);
        // Each second the label shows iTimeCount and then the value drops by one. Starting at 15,
        // the label runs down to 0 and the loop ends about 16 seconds in. If BuyStep is set, the
        // coroutine ends early without opening anything.
        while (iTimeCount >= 0)
        {
            yield return new WaitForSeconds(1.0f);
           
            CloseTime.text = iTimeCount.ToString();
            iTimeCount--;
            if (BuyStep) { yield break; }
        }
        // If moves were added in the meantime, the Lose panel is not opened.
        if (LevelManager.iNowMove > 0) { yield break; }
        UI.Instance.OpenPanel(UIPanelType.Lose);
    }
    public void MovieIsShow(bool isShow)
    {
        isShow = false;
        if (isShow)
        {
            Pay_BtnMovie.SetActive(true);
            Pay_Btn.SetActive(true);
            Pay_Btn.transform.localPosition -= new Vector3(136, 0, 0);
        }
        else
        {
            Pay_BtnMovie.SetActive(false);
            Pay_Btn.SetActive(true);
        }
        // On iOS the movie button is hidden whatever isShow is.
        if (Singleton<DataManager>.Instance.b_isIOS)
        {
            Pay_BtnMovie.SetActive(false);
        }
        

    }

    /// <summary>
    /// Sets BuyStep and closes, leaving OnExit to resume play. No moves are added here.
    /// </summary>
    public void BuyFree()
    {
        SoundController.Sound.playNow("ui_shop_buy");
        BuyStep = true;
        UI.Instance.ClosePanel(true);
    }
    public void VideoBuyFree()
    {
        SoundController.Sound.playNow("ui_shop_buy");
        GamePanelUI.action.isOpenLoseBuyStep = false;
        Debug.Log("VideoBuyFree|isOpenLoseBuyStep = " + GamePanelUI.action.isOpenLoseBuyStep + " | " + System.DateTime.Now);
        MusicController.Music.ReturnLevelMusic();
        // Adds five moves without charging gold, refreshes the move counter and sets price to 0.
        LevelManager.iNowMove += 5;
        GamePanelUI.action.SetMovesView(LevelManager.iNowMove, 0.68f);
        BuyStep = true;
        price = 0;
        UI.Instance.ClosePanel(true);
    }
    public void BuyMoeny()
    {
        SoundController.Sound.playNow("ui_shop_buy");
        Singleton<DataManager>.Instance.GAEvent("Revival:R_BuyRe_A:Level_" + DataManager.iSelectNowLv);
        BuyStep = true;
        
        MusicController.Music.ReturnLevelMusic();
        // Adds five moves, then charges the current price through buyMove. The gold check happens
        // earlier, in OnBuy_Button.
        LevelManager.iNowMove += 5;
        GamePanelUI.action.SetMovesView(LevelManager.iNowMove, 0.68f);
        Singleton<UserManager>.Instance.buyMove(price);
        UI.Instance.ClosePanel(true);
    }
    #region 退出
    public override void OnExit()
    {
        
        if (SkillLevel.action)
        {
            SkillLevel.action.CloseSkill();
        }
       
        // After a purchase, closing resumes the level: the lose animation plays in its continue
        // form and the stalemate check restarts. bBuySetupOne also rises, so the next offer costs
        // 5 more, up to the 55 cap.
        if (BuyStep)
        {
            BuyStep = false;
            Singleton<DataManager>.Instance.isBuyStep = true;
            PassLevel.action.PlayLoseAn(true);
            RemoveControlle.Controlle.CheckStalemateGoIEnumerator(true);
            GamePanelUI.action.isOpenLoseBuyStep = false;
            Singleton<LevelManager>.Instance.bBuySetupOne++;
            
            return;
        }
        // Without a purchase, closing logs the exit, plays the lose animation and opens the Lose
        // panel.
        Singleton<DataManager>.Instance.GAEvent("Revival:ExitRe_A:Level_" + DataManager.iSelectNowLv);
        PassLevel.action.PlayLoseAn(false);
        UI.Instance.OpenPanel(UIPanelType.Lose);
    }
     
    #endregion
    #region 点击事件
    public override void OnBuy_Button()
    {
		// A tap less than 2 Util.GetNowTime units after the last accepted tap is dropped. A
		// dropped tap does not update the stored time.
		int doubleclick = Singleton<DataManager>.Instance.GetDBKey("DB_BuyMoenyLast",0);
		int currentInterNET = Util.GetNowTime ();
		if(doubleclick > 0 && Mathf.Abs(currentInterNET - doubleclick) < 2)
		{
			Debug.Log("点击频繁");
			return;
		}else{
			Singleton<DataManager>.Instance.SaveDBKey("DB_BuyMoenyLast",currentInterNET);
		}
        // With too little gold, a gold shop opens (BuyGold on Google builds, BuyChina otherwise)
        // and this panel stays open.
        if (Singleton<UserManager>.Instance.getGold() < price)
        {
            if (Singleton<DataManager>.Instance.b_isGoolge)
            {
                UI.Instance.OpenPanel(UIPanelType.BuyGold);
            }
            else
            {
                UI.Instance.OpenPanel(UIPanelType.BuyChina);
            }
            return;
        }
        BuyMoeny();
    }

    public override void OnS_CloseButton()
    {
        Singleton<DataManager>.Instance.GAEvent("Revival:ExitRe_A:Level_" + DataManager.iSelectNowLv);
    
        // Unlike OnExit, this sets isOpenLoseBuyStep to true before opening the Lose panel.
        GamePanelUI.action.isOpenLoseBuyStep = true;
        Debug.Log("OnS_CloseButton|isOpenLoseBuyStep = " + GamePanelUI.action.isOpenLoseBuyStep + " | " + System.DateTime.Now);
        PassLevel.action.PlayLoseAn(false);

        UI.Instance.OpenPanel(UIPanelType.Lose);
    }

    public override void OnBuybtnMovie()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        // Only Android Google builds reach the native showVideo call. Elsewhere the button does
        // nothing.
        if (Application.platform == RuntimePlatform.Android
        && Singleton<DataManager>.Instance.b_isGoolge)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showVideo", "2");
        }
    }
    public override void OnFreeBtn()
    {
        Debug.Log("yc Free");

        // In the Windows editor or player the video callback is called directly, so the reward
        // path runs without a video playing.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            PayManager.pay.VideoCallBack();
        }
        else
        {
            PayManager.pay.showVideo();
        }
    }
    #endregion
    public override void OnResume()
    {
        // Starts a fresh countdown from the remaining iTimeCount, with the initial 0.1 s delay
        // again.
        UC = StartCoroutine(UpdateClose());
        if (!InitGame.isChina)
        {
            StartCoroutine(ShowGoldObj());
        }
    }
    public override void OnPause()
    {
        StopCoroutine(UC);
    }
}
