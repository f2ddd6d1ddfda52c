/*
 * Runs a seven-day sign-in pack: once the pack is bought, the player claims one reward per
 * calendar day, and the rewards grow with each day. InitUI stores today's day string and hides the
 * buy button and no-ads frame when they no longer apply. It then calls InitData, which reloads the
 * claimed-day count and today's claimed flag, and initUI, which draws the day slots and calls the
 * handler for the next day. The OnBtnBG2 to OnBtnBG7 handlers each act only when the count matches
 * their slot, today is unclaimed and the pack is bought. The flag key includes the day string, so
 * a claim is possible once per day.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class DaySignLibaoPanel : DaySignLibaoPanelBase
{
	/// <summary>
	/// Set in InitUI so that other code can reach the open panel instance.
	/// </summary>
	public static DaySignLibaoPanel panel;

    /************新按鈕**************/
    //****礼包界面按钮****//
    public Image[] BtnGou;
    /// <summary>
    /// Number of days already claimed, read from "DB_DaySignCount"; it is also the index of the
    /// next slot to claim.
    /// </summary>
    public int DaySignCount = 0;
    /// <summary>
    /// 1 when a day was already claimed today; the key ends with nowTime, so a new day reads the
    /// default 0.
    /// </summary>
    public int DaySignBool = 0;
    /// <summary>
    /// One button per day slot; its BtnAnimationBase type is switched between NONE and STATIC as
    /// days are claimed.
    /// </summary>
    public Button[] BtnSign;
    //****今日可领取按钮贴图****//
    public Sprite NextDayImg,GetDayImg;
    //****NoADS按钮****//
    public GameObject NOADS;

    /// <summary>
    /// Day string appended to the per-day keys; it must be set before InitData reads them.
    /// </summary>
    public string nowTime = String.Empty;
    
	public override void InitUI()
	{
        panel = this;
        nowTime = Util.GetNowTime_Day();
        // A saved 1 here means the pack was bought, so the buy button is hidden.
        if (Singleton<DataManager>.Instance.GetDBKey("DB_DayPackageBuy", 0) == 1)
        {
            detail.BuyButton_Button.gameObject.SetActive(false);
        }

        //****限時禮包#移除AD按鈕****//
        if (GoogleAndroidCall.Instance.GetIsNoADs())
        {
            NOADS.SetActive(false);//****限時禮包礼包按钮外#移除AD按鈕****//
        }
        // InitData must run first, because initUI reads DaySignCount and DaySignBool.
        InitData();
        initUI();
	}

    public void InitData()
    {
        DaySignCount = Singleton<DataManager>.Instance.GetDBKey("DB_DaySignCount", 0);
        // On a new day nowTime changes, the composed key has no saved value, and the flag reads 0,
        // so a claim is allowed again.
        DaySignBool = Singleton<DataManager>.Instance.GetDBKey("DB_DaySignBool" + nowTime, 0);
    }
    public void initUI()
    {
        // Slots before the count show their marker; the slot at the count gets NextDayImg only if
        // the pack is bought.
        for (int x = 0; x < 7; x++)//*****激活按鈕
        {
            if (x < DaySignCount)//*****可領取按鈕
            {
                BtnGou[x].gameObject.SetActive(true);
            }
            if (x == DaySignCount)//*****最近的可领取按鈕{**今天要領取的浮空狗狗圖標
            {
                if (Singleton<DataManager>.Instance.GetDBKey("DB_DayPackageBuy", 0) == 1)//***玩家是否购买
                {
                    BtnGou[x].gameObject.SetActive(true);
                    BtnGou[x].GetComponent<Image>().sprite = NextDayImg;
                }
              

            }
        }

        // For example, with a count of 3, BtnSign[3] is set to NONE.
        BtnSign[DaySignCount].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.NONE);//禁止btn上下浮动动画

        // The else-if chain has no braces and sits wholly inside this purchase check. With a count
        // of 0 no handler is called. Otherwise the panel claims on open: a count of 2 with today
        // unclaimed runs OnBtnBG3, which raises the count to 3 and pays 35. Reopening later the
        // same day does nothing, because DaySignBool is then 1.
        if (Singleton<DataManager>.Instance.GetDBKey("DB_DayPackageBuy", 0) == 1)
            if (DaySignCount == 1)
            {
                OnBtnBG2();
            }
            else if (DaySignCount == 2)
            {
                OnBtnBG3();
            }
            else if (DaySignCount == 3)
            {
                OnBtnBG4();
            }
            else if (DaySignCount == 4)
            {
                OnBtnBG5();
            }
            else if (DaySignCount == 5)
            {
                OnBtnBG6();
            }
            else if (DaySignCount == 6)
            {
                OnBtnBG7();
            }
    }

    

	public override void OnBuyButton()
	{
        // Starts the purchase by product id; this panel never writes "DB_DayPackageBuy" itself.
        PayManager.pay.Pay("CandyDay_DaySignPackage");
	}

    
	/// <summary>
	/// Claims nothing: when the saved count is 1, it marks slot 0 as claimed and slot 1 as next,
	/// then reloads state.
	/// </summary>
	public override void OnBtnBG1()
	{
        if (Singleton<DataManager>.Instance.GetDBKey("DB_DaySignCount", 0) == 1)
        {
            BtnGou[0].gameObject.SetActive(true);
            BtnGou[0].GetComponent<Image>().sprite = GetDayImg;
            BtnGou[1].gameObject.SetActive(true);
            BtnGou[1].GetComponent<Image>().sprite = NextDayImg;

            BtnSign[0].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.STATIC);//BTN换图禁止btn上下浮动动画
            BtnSign[1].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.NONE);//禁止btn上下浮动动画
            
            this.InitData();
        }

	}

	public override void OnBtnBG2()
    {
        // Requires the count to match this slot and no claim today; the purchase check follows.
        if (DaySignCount == 1 && DaySignBool != 1)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("DB_DayPackageBuy", 0) == 1)//***玩家是否购买
            {
                // The new count is saved before today's flag, and both are saved before the
                // sprites change.
                DaySignCount += 1;
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignCount", DaySignCount);
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignBool" + nowTime, 1);
                BtnGou[1].GetComponent<Image>().sprite = GetDayImg;
                BtnGou[2].gameObject.SetActive(true);
                BtnGou[2].GetComponent<Image>().sprite = NextDayImg;
                BtnSign[1].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.STATIC);//BTN换图禁止btn上下浮动动画
                BtnSign[2].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.NONE);//禁止btn上下浮动动画
                
                // Reloads state, so DaySignBool is now 1 and later calls today fail the guard.
                this.InitData();
                // Rewards by handler are 30, 35, 40, 45 and 50 for days two to six, then 100 on
                // day seven.
                this.RewardID(30);
            }
        }
	}

	public override void OnBtnBG3()
    {
        if (DaySignCount == 2 && DaySignBool != 1)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("DB_DayPackageBuy", 0) == 1)
            {//***玩家是否购买
                DaySignCount += 1;
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignCount", DaySignCount);
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignBool" + nowTime, 1);
                BtnGou[2].GetComponent<Image>().sprite = GetDayImg;
                BtnGou[3].gameObject.SetActive(true);
                BtnGou[3].GetComponent<Image>().sprite = NextDayImg;
                BtnSign[2].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.STATIC);//BTN换图禁止btn上下浮动动画
                BtnSign[3].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.NONE);//禁止btn上下浮动动画

                this.InitData();
                this.RewardID(35);
            }
        }
	}

	public override void OnBtnBG4()
    {
        if (DaySignCount == 3 && DaySignBool != 1)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("DB_DayPackageBuy", 0) == 1)
            {//***玩家是否购买
                DaySignCount += 1;
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignCount", DaySignCount);
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignBool" + nowTime, 1);
                BtnGou[3].GetComponent<Image>().sprite = GetDayImg;
                BtnGou[4].gameObject.SetActive(true);
                BtnGou[4].GetComponent<Image>().sprite = NextDayImg;
                BtnSign[3].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.STATIC);//BTN换图禁止btn上下浮动动画
                BtnSign[4].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.NONE);//禁止btn上下浮动动画

                this.InitData();
                this.RewardID(40);
            }
        }
	}

	public override void OnBtnBG5()
    {
        if (DaySignCount == 4 && DaySignBool != 1)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("DB_DayPackageBuy", 0) == 1)
            {//***玩家是否购买
                DaySignCount += 1;
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignCount", DaySignCount);
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignBool" + nowTime, 1);
                BtnGou[4].GetComponent<Image>().sprite = GetDayImg;
                BtnGou[5].gameObject.SetActive(true);
                BtnGou[5].GetComponent<Image>().sprite = NextDayImg;
                BtnSign[4].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.STATIC);//BTN换图禁止btn上下浮动动画
                BtnSign[5].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.NONE);//禁止btn上下浮动动画
                
                this.InitData();
                this.RewardID(45);
            }
        }
	}

	public override void OnBtnBG6()
    {
        if (DaySignCount == 5 && DaySignBool != 1)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("DB_DayPackageBuy", 0) == 1)
            {//***玩家是否购买
                DaySignCount += 1;
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignCount", DaySignCount);
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignBool" + nowTime, 1);
                BtnGou[5].GetComponent<Image>().sprite = GetDayImg;
                BtnGou[6].gameObject.SetActive(true);
                BtnGou[6].GetComponent<Image>().sprite = NextDayImg;
                BtnSign[5].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.STATIC);//BTN换图禁止btn上下浮动动画
                BtnSign[6].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.NONE);//禁止btn上下浮动动画

                this.InitData();
                this.RewardID(50);
            }
        }
	}

    //领取100金币
	public override void OnBtnBG7()
    {
        // Final day: there is no next slot to mark, and the map's sign button is hidden
        // afterwards.
        if (DaySignCount == 6 && DaySignBool != 1)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("DB_DayPackageBuy", 0) == 1)
            {//***玩家是否购买
                DaySignCount += 1;
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignCount", DaySignCount);
                Singleton<DataManager>.Instance.SaveDBKey("DB_DaySignBool" + nowTime, 1);
                BtnGou[6].GetComponent<Image>().sprite = GetDayImg;
                BtnSign[6].gameObject.GetComponent<BtnAnimationBase>().SetType(BtnType.STATIC);//BTN换图禁止btn上下浮动动画

                this.InitData();
                this.RewardID(100);

				// Unity's object check skips the hide when no LevelSceneUI instance exists.
				if (LevelSceneUI.action)
				{
					LevelSceneUI.action.DaySignBtn.SetActive (false);
				}
            }
        }
	}

    /// <summary>
    /// Wraps a single entry of reward type 6 with the given amount in parallel lists for ShowProp.
    /// It also sends the reward through MapController, refreshes the level UI and hides the map
    /// sign icon.
    /// </summary>
    public void RewardID(int Number)
    {
        List<int> p_typelist = new List<int>();
        List<int> p_numberlist = new List<int>();


        p_typelist.Add(6);
        p_numberlist.Add(Number);
        MapController.controller.SendReward(6, Number);//****每日签到礼包界面金币发送
        BaseUIAnimation.action.ShowProp(p_typelist, p_numberlist, null);//****飞金币动画
        LevelSceneUI.action.RefreshUI();//点前g界面显示的金额

        LevelSceneUI.action.DaySignicon.SetActive(false);//隐藏地图界面签到的图标
    }
}
