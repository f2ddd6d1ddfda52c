/*
 * Runs the pre-level panel. OnStart resets the booster-selection flags in DataManager, fills the
 * goal and level texts, hides stars above the stored count and sets up three booster buttons. The
 * Play and Close buttons first play a click animation through BaseUIAnimation, and a coroutine
 * then waits DataManager.btnAnimationTime before acting. Call_PlayGame compares power with
 * iCutLove: when it is short, the player is sent to a lives panel, a daily sale or BuyLivesUI.
 * Otherwise bDayPlayGame may send the player to a once-a-day sale before the level data loads and
 * the panel closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayUI : BaseUI
{
    /// <summary>
    /// Set in OnStart, so it holds the panel started most recently; ResultVideo uses it to anchor
    /// the reward popup.
    /// </summary>
    public static PlayUI action; 
	/// <summary>
	/// At least three images are needed, because OnStart hides them by index from the end.
	/// </summary>
	public Image[] star;
	public Text TextRemark;
	public Text Common_Start;
	public Text Level_Interface_LevelS;

	public GameObject AdRewardBtn;
	public GameObject Close_Btn;
	public GameObject Play_Btn;
	public GameObject SkillFather;
	public GameObject FacebookRank;
	public GameObject AdRewardBtn2;
	
	public override EnumUIType GetUIType()
	{
		return EnumUIType.PlayUI;
	}
	
	/// <summary>
	/// Clears bBuyPlaySkill, then maps skill ids 9 to 11 to children SkillPlayBtn1 to SkillPlayBtn3
	/// through i - 8, so id 9 goes to SkillPlayBtn1. Each child must exist under SkillFather and
	/// carry a SkillPlayBtn.
	/// </summary>
	private void InitSkill() {
        Singleton<DataManager>.Instance.bBuyPlaySkill = false;
        for(int i = 9;i <= 11;i++) {
            GameObject skillbtn = SkillFather.transform.FindChild("SkillPlayBtn" + (i - 8)).gameObject;
            SkillPlayBtn scp = skillbtn.GetComponent<SkillPlayBtn>();
            scp.InitSkill(i);
        }
    }

	public override void OnStart()
	{
		try{
            action = this; 
            Singleton<DataManager>.Instance.b_openGoolgeVideo = false;
            // The three selection flags start false on every opening; bDayPlayGame reads them
            // later to choose the sale key.
            Singleton<DataManager>.Instance.bSelectPlaySkill1 = false;
            Singleton<DataManager>.Instance.bSelectPlaySkill2 = false;
            Singleton<DataManager>.Instance.bSelectPlaySkill3 = false;
            // An index of 0 or less becomes level 1 before any of the lookups keyed by level
            // below.
            if(Singleton<LevelManager>.Instance.iLevelIndex <= 0) {
                Singleton<LevelManager>.Instance.iLevelIndex = 1;
            }
            Singleton<DataManager>.Instance.bHaoPin = false;
            InitLanguageFont();
            // The key is built from the index, so level 12 reads DB_LevelStar_12; a level with
            // nothing saved gives 0.
            int level_Star = Singleton<DataManager>.Instance.GetDBKey("DB_LevelStar_" + Singleton<LevelManager>.Instance.iLevelIndex, 0) ;
            // Hides the stars above the earned count. A count of 0 hides all, 1 hides the second
            // and third, and 2 hides the third; 3 or more leaves all shown.
            if(level_Star == 0) {
                for (int i = 0; i < star.Length; i++)
                {
                    star[i].enabled = false;
                }
            } else if(level_Star == 1) {
                star[1].enabled = false;
                star[2].enabled = false;
            } else if(level_Star == 2) {
                star[2].enabled = false;
            }
		
		    BaseUIAnimation.action.CreateButton(Play_Btn.gameObject, true);
        } catch(Exception e) {
            Debug.Log(" OnStart Play  err " + e);
        }

        if(Application.platform == RuntimePlatform.WindowsEditor)
        {
            adAwardShow(true);
        } else {
            adAwardShow(false);
        }

        InitSkill();
    }
	
    /// <summary>
    /// Hides the reward button for levels below 20 and leaves it as it is from level 20 up.
    /// </summary>
    public void adAwardShow(bool isshow) {
		if(Singleton<LevelManager>.Instance.iLevelIndex < 20) {
			AdRewardBtn.SetActive(false);
			return;
		}
	}
	/// <summary>
	/// On Android with b_isGoolge set, this calls showVideo with "1" on the current Android
	/// activity. In the Windows editor it grants the reward at once through ResultVideo.
	/// </summary>
	public void RewardBtnClick() {
        if(Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge) {
            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject playerActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");

            playerActivity.Call("showVideo", "1");
        }
        if(Application.platform == RuntimePlatform.WindowsEditor)
        {
            ResultVideo();
        }
    }
	 /// <summary>
	 /// Sets badrewardadd3, then passes two lists paired by index to ShowProp, giving entry 30 a
	 /// count of 1, on the open panel.
	 /// </summary>
	 public void ResultVideo() {
		Singleton<DataManager>.Instance.badrewardadd3 = true;
                    List<int> plist = new List<int>();
                    List<int> numlist = new List<int>();
                    plist.Add(30);
                    numlist.Add(1);
                    SoundController.Sound.playNow("reward");
                    BaseUIAnimation.action.ShowProp(plist, numlist,PlayUI.action.gameObject);
                    AdRewardBtn.SetActive(false);
	 }

	 /// <summary>
	 /// Styles three texts, then fills them from dDataLanguage for DataManager.Language. The goal
	 /// text is chosen by the level's type in dDataLevelSelect. For types up to 4, 7 and 8 the %s
	 /// is replaced with the level's iNumber, so type 2 with iNumber 25 shows 25. BR markers become
	 /// line breaks.
	 /// </summary>
	 public void InitLanguageFont() {
		
		Singleton<DataManager>.Instance.SetLanguageFont(Common_Start,Singleton<DataManager>.Instance.LanguageColor[0],
		Singleton<DataManager>.Instance.LanguageColor[2],
		0,"Common_Start","Public");
		Singleton<DataManager>.Instance.SetLanguageFont(Level_Interface_LevelS,Singleton<DataManager>.Instance.LanguageColor[0],
		Singleton<DataManager>.Instance.LanguageColor[2],
		0.2f,"Level_Interface_Level","Public");

		// type and iNumber are stored as objects and parsed from their text; a missing level entry
		// or a non-numeric value throws, and OnStart's catch logs it.
		int type = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect["" + Singleton<LevelManager>.Instance.iLevelIndex]["type"].ToString());
		Singleton<DataManager>.Instance.SetLanguageFont(TextRemark,Singleton<DataManager>.Instance.LanguageColor[3],
		Singleton<DataManager>.Instance.LanguageColor[3],
		0,"Level_Type_" + type,"Public");

		string str = Singleton<DataManager>.Instance.dDataLanguage["Level_Type_" + type][DataManager.Language];
		
		if(type <= 4 || type == 7) {
			int num = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect["" + Singleton<LevelManager>.Instance.iLevelIndex]["iNumber"].ToString());
			str = str.Replace("%s",num + "");
		}
		if(type == 8) {
			int num = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect["" + Singleton<LevelManager>.Instance.iLevelIndex]["iNumber"].ToString());
			str = str.Replace("%s",num + "");
		}
		str = str.Replace("BR","\n");
		TextRemark.text = str;

		string levelstr = Singleton<DataManager>.Instance.dDataLanguage["Level_Interface_Level"][DataManager.Language];
		levelstr = levelstr.Replace("%s",Singleton<LevelManager>.Instance.iLevelIndex + "");
		Level_Interface_LevelS.text = levelstr;
	
	}
	
   protected override void OnAwake()
	{
		base.OnAwake();
	}

    void Update()
    {
    }

    protected override void OnRelease()
    {
		base.OnRelease();
    }
	
	
	
	public void Play_CloseUI()
	{
		// DataManager.bClick gates both buttons; while it is false, taps are ignored.
		if(!DataManager.bClick) {return;}
		 BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);
		  StartCoroutine(Call_CloseUI(DataManager.btnAnimationTime));
	}
	
	/// <summary>
	/// Waiting first lets the click animation finish before the panel closes.
	/// </summary>
	IEnumerator Call_CloseUI(float time)
	{
		yield return new WaitForSeconds(time);
		CloseUI();
	}
	
	 IEnumerator Call_PlayGame(float time)
    {
        yield return new WaitForSeconds(time);
	
	  // In every branch inside, the panel closes and the level is not started.
	  if(Singleton<UserManager>.Instance.getPower() < Singleton<UserManager>.Instance.iCutLove && Singleton<UserManager>.Instance.getLoveInfinite() <= 0)  {//判断体力
		 // The lives panel opens only when all of these hold: b_isGoolge is set, iNowPassLevelID
		 // is above 26, db_PayLog is 0, PayManager.pay.bhasVideo is true, and the GGVideoCallBack
		 // counter keyed by Util.getInterNetTime() is at most 2.
		 if(Singleton<DataManager>.Instance.b_isGoolge && Singleton<UserManager>.Instance.iNowPassLevelID > 26 && Singleton<DataManager>.Instance.GetDBKey("db_PayLog",0) == 0&& PayManager.pay.bhasVideo && Singleton<DataManager>.Instance.GetDBKey("GGVideoCallBack" + Util.getInterNetTime(), 0) <= 2) {
						CloseUI();
						UI.Instance.OpenPanel(UIPanelType.Lives);
        } else {
            // The sale opens at most twice a day. The day's DB_OPenSaleKey4 counter is read,
            // raised and saved before the panel opens, going 0 to 1 to 2. After that, BuyLivesUI
            // is shown instead.
            if(InitGame.isChina && Singleton<DataManager>.Instance.GetDBKey("DB_OPenSaleKey4" + Util.GetNowTime_Day(),0) < 2) {
					string stime = Util.GetNowTime_Day();
					int iCount = Singleton<DataManager>.Instance.GetDBKey("DB_OPenSaleKey4" + stime, 0);
					Singleton<DataManager>.Instance.SaveDBKey("DB_OPenSaleKey4" + stime,iCount + 1);
					CloseUI();
					Singleton<DataManager>.Instance.iSaleKey = 4;
					UI.Instance.OpenPanel(UIPanelType.SaleChina);
			  }
			  else {
				   Debug.Log("Call_PlayGame ======  3");
				  Singleton<UIManager>.Instance.OpenUI(EnumUIType.BuyLivesUI, default(EnumUIType));
						 CloseUI();
                }
			  }
		 yield break;
	  }
	 	// With enough power, bDayPlayGame may take this tap for the daily sale; the panel then
	 	// only closes.
	 	if(bDayPlayGame()) {
		  CloseUI();
		 } else {
		   if(DataManager.isLocalDataLeve)
            {
				LevelManager.isNetLoadOver = false;
				Singleton<LevelManager>.Instance.LoadLevelData();
			}
			CloseUI();
			BaseUIAnimation.action.ClosePlayUI(gameObject);
		}
		
	}

	/// <summary>
	/// Returns true only when InitGame.isChina is set, iNowPassLevelID is at least 20, and the
	/// day's bDayPlayGame counter is still 0. In that case it saves the counter as 1, sets
	/// OpenSaleChina, and picks iSaleKey 8 if any booster was selected, or 6 if none was. From
	/// level 20 on it clears OpenSaleChina first, so later calls that day leave it false.
	/// </summary>
	public bool bDayPlayGame() {
        if(!InitGame.isChina)
        {
            return false;
        }
		if(Singleton<UserManager>.Instance.iNowPassLevelID < 20)  {
			return false;
		}
		Singleton<DataManager>.Instance.OpenSaleChina = false;
		 string stime = Util.GetNowTime_Day();
		int iCount = Singleton<DataManager>.Instance.GetDBKey("bDayPlayGame" + stime, 0);
		 if(iCount == 0) {
			 if(Singleton<DataManager>.Instance.bSelectPlaySkill1 || Singleton<DataManager>.Instance.bSelectPlaySkill2 || Singleton<DataManager>.Instance.bSelectPlaySkill3) {
				 Singleton<DataManager>.Instance.iSaleKey = 8;
			 } else {
			       Singleton<DataManager>.Instance.iSaleKey = 6;
			 }
			 Singleton<DataManager>.Instance.SaveDBKey("bDayPlayGame" + stime,1);
			 Singleton<DataManager>.Instance.OpenSaleChina = true;
		 
			return true;
		 }
		return false;
	}

    /// <summary>
    /// Uses the same gate and delay as Play_CloseUI, so the lives and sale checks run after the
    /// button animation.
    /// </summary>
    public void PlayGame()
	{
		if(!DataManager.bClick) {return;}
		 BaseUIAnimation.action.ClickButton(Play_Btn.gameObject);
          StartCoroutine(Call_PlayGame(DataManager.btnAnimationTime));  
	}
}
