/*
 * Shows a seven-day sign-in streak as cards, lets the player claim the single day that is due
 * today, and grants that day's rewards. OnStart loads the streak counters in InitData and then
 * builds the cards from them in InitDay. ClickSign marks today as signed and advances or resets
 * the stored count. Half a second later it grants each listed reward through SendReward, which
 * also schedules the window to close.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;
using System.Collections.Generic;
public class SignChinaUI:BaseUI 
{
	public static SignChinaUI action;
	public GameObject Close_Btn;//关闭按钮
	public GameObject ContinueBtn;//继续按钮
	public GameObject SignOblF;//父类
	public GameObject SignObl;
	public GameObject Par7day;
	public GameObject fx_7daylight;
	/// <summary>
	/// Indexed by day number, so eight slots are allocated and slot 0 stays empty.
	/// </summary>
	GameObject[] _SignObl;
	int iNowQiandao;
	/// <summary>
	/// Days already claimed in this streak; day n can be claimed only when this equals n-1.
	/// </summary>
	int iNowQiandaoCount;
	string nowTime=string.Empty;
	public override  EnumUIType GetUIType()
	{
		return EnumUIType.SignChinaUI;
	}
	public override void OnStart()
	{	
		action=this;
		nowTime=Util.GetNowTime_Day();
		Singleton<DataManager>.Instance.SaveDBKey("DB_Sgin_"+nowTime,1);
		// InitData must run first, because InitDay draws the cards from the counters it loads.
		InitData();
		InitDay();
		Canvas c=this.gameObject.transform.GetComponent<Canvas>();
		c.renderMode = RenderMode.ScreenSpaceCamera;
		// Needs MapController.controller to exist, since the canvas renders through its UI scene
		// camera.
		c.worldCamera=MapController.controller.MapUISceneCamera.GetComponent<Camera>();
    }
	
	public IEnumerator autoSig()
	{
		yield return new WaitForSeconds(1);
		for (int i=1;i<=7;i++)
		{
			ClickSign(i);
		}
	}
	void InitDay()
	{	//创建签到进度的Obl
		_SignObl=new GameObject[8];
		for (int i=1;i<=7;i++)
		{
			_SignObl[i]= GameObject.Instantiate(SignObl) as GameObject;
			_SignObl[i].transform.SetParent(SignOblF.transform,false);
			_SignObl[i].SetActive(true);
			if(i==7)
			{
				//创建第七天的特效
				GameObject par7=GameObject.Instantiate(Par7day) as GameObject;
				par7.transform.SetParent(_SignObl[i].transform,false);
				par7.transform.localPosition=Vector3.zero;
				par7.transform.localScale=new Vector3(10,10,10);
				//创建sin7daylight
				GameObject fxsin7daylight=GameObject.Instantiate(fx_7daylight) as GameObject;
				fxsin7daylight.transform.SetParent(_SignObl[i].transform,false);
				fxsin7daylight.transform.localPosition=Vector3.zero;
			}
			ChinaSign cs=_SignObl[i].GetComponent<ChinaSign>();
			cs.SetDay(i);
			if(iNowQiandaoCount+1==7&&iNowQiandao!=0&&i==7)
			{
				cs.SetState(false,false);
			}
			if(i<=iNowQiandaoCount)
			{
				cs.SetState(true,false);
			}
			else
			{
				cs.SetState(false,false);
			}
			// Before today's claim no card gets mingtian; once today is signed, the card after the
			// last claimed day gets mingtian(false).
			if(iNowQiandao==0)
			{
				continue;
			}
			if(i==iNowQiandaoCount+1)
			{
				cs.mingtian(false);
			}
		}
	}
	void InitData()
	{
		iNowQiandao=Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL"+nowTime,0);//今天是否已经签到
		if(iNowQiandao==0)
		{
			// A gap breaks the streak: if neither today nor yesterday is signed, the stored count
			// goes back to 0.
			int last=Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL"+Util.GetLast_Day(),0);
			if(last==0)
			{
				Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount",0);
			}
		}
		iNowQiandaoCount=Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoCount",0);	
		
		// Claiming day 7 stores a count of 0, so reopening the window that same day would show an
		// empty streak; using 6 keeps days 1 to 6 drawn as claimed.
		if(iNowQiandaoCount==0&&iNowQiandao==1)
		{
			iNowQiandaoCount=6;
		}
	}
	protected override void OnAwake() {
		base.OnAwake ();
	}
	protected override void OnRelease() {

	}
	IEnumerator Call_UpdateUI(float time) 
	{  
		yield return new WaitForSeconds(time);
		// Every day is offered to ClickSign, which accepts at most the due one, and the window
		// closes straight after.
		for (int i=1;i<=7;i++)
		{
			ClickSign(i);
		}
		CloseUI();
	}
	IEnumerator Call_CloseUI(float time) 
	{  
		yield return new WaitForSeconds(time);
		SoundController.Sound.playNow("button");
		CloseUI();
	}

	public void ClickUpdate()
	{
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(this.ContinueBtn.gameObject);
        StartCoroutine(Call_UpdateUI(DataManager.btnAnimationTime));
	}
	public void ClickClose()
	{
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(this.Close_Btn.gameObject);
        StartCoroutine(Call_CloseUI(DataManager.btnAnimationTime));
	}

	public void AutoSign()
	{
		for (int i=1;i<=7;i++)
		{
			ClickSign(i);
		}
	}

	public void ClickSign(int iDay)
	{		
		// At most one claim per day. For example, with a count of 2, a loop over days 1 to 7 signs
		// day 3; that sets today's flag, so days 4 to 7 return early.
		int res=Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL"+nowTime, 0);		
		if(res==1) {
			 	return;
		}else{
			 if(iNowQiandaoCount+1==iDay)
			 {
				Debug.Log("Ok");
			 	Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoBooL" + nowTime, 1);
			 }
			 else
			 {
				return;
			 }
		}
		
		ChinaSign cs=_SignObl[iDay].GetComponent<ChinaSign>();
		cs.SetState(true,true);
		if(iDay+1<=7)
		{
			cs =_SignObl[iDay+1].GetComponent<ChinaSign>();
			cs.mingtian(true);
		}
		// Only storage gets the new count, not the field; finishing day 7 stores 0, so the next
		// cycle starts at day 1.
		Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount", iNowQiandaoCount+1);   
		if (iDay == 7)
			Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount",0);
		
		
		StartCoroutine(RewardID(iDay));
	}
	
	/// <summary>
	/// After half a second, reads the day's row from dDataSignchina, where icon and inumber1 are
	/// parallel '|'-separated lists of reward IDs and amounts. For example, icon "1|6" with
	/// inumber1 "2|100" grants 2 of reward 1 and 100 of reward 6.
	/// </summary>
	IEnumerator RewardID(int iDay)
	{
		yield return new WaitForSeconds(0.5f);
		List<int>Ltype=new List<int>();
		List<int>LNum=new List<int>();
		string icon=Singleton<DataManager>.Instance.dDataSignchina[iDay.ToString()]["icon"];
		string inumber1=Singleton<DataManager>.Instance.dDataSignchina[iDay.ToString()]["inumber1"];
		for (int i=0;i<icon.Split('|').Length;i++)
		{
			Ltype.Add(int.Parse(icon.Split('|')[i]));
			LNum.Add(int.Parse(inumber1.Split('|')[i]));
			SendReward(int.Parse(icon.Split('|')[i]),int.Parse(inumber1.Split('|')[i]));
		}
		
		BaseUIAnimation.action.ShowProp(Ltype, LNum, action.gameObject);
	}
	
	
	/// <summary>
	/// Maps a reward ID to a grant: 1 to 5 and 9 to 11 give skills, 6 calls AddcnGb, 7 adds power
	/// and refreshes the level screen, 8 calls AddLoveInfinite with half the count, and 12 and 13
	/// call AddLove1 and AddLove5. Any other ID grants nothing but still plays the sound and
	/// schedules the close.
	/// </summary>
	public void SendReward(int iOverResultiRewardID,int iOverResultiRewardCount)
	{
		//1世界大师印勺 2世界大师印刷 3世界大师印笔 4世界大师印管 5 蛋糕魔术师
		if(iOverResultiRewardID==1)
		{
			Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_spoon);
		}
		if(iOverResultiRewardID==2)
		{
			Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_xipai);
		}
		if(iOverResultiRewardID==3)
		{
			Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_brush);
		}
		if(iOverResultiRewardID==4)
		{
			Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_dropper);
		}
        if (iOverResultiRewardID == 5)
        {
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_cream);
        }
        if (iOverResultiRewardID == 9)
        {
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.play1);
        }
        if (iOverResultiRewardID == 10)
        {
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.play2);
        }
        if (iOverResultiRewardID == 11)
        {
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.play3);
        }
		if(iOverResultiRewardID==6)
		{
			Singleton<UserManager>.Instance.AddcnGb(iOverResultiRewardCount);
		}
        if (iOverResultiRewardID == 7)
        {
            Singleton<UserManager>.Instance.addPower(iOverResultiRewardCount, true);
			if(LevelSceneUI.action)
				LevelSceneUI.action.RefreshUI();
        }
        if (iOverResultiRewardID == 8)
        {
            Singleton<UserManager>.Instance.AddLoveInfinite(0.5f*iOverResultiRewardCount);
        }
        if (iOverResultiRewardID == 13)
        {
            Singleton<UserManager>.Instance.AddLove5(iOverResultiRewardCount);
        }
        if (iOverResultiRewardID == 12)
        {
            Singleton<UserManager>.Instance.AddLove1(iOverResultiRewardCount);
        }
        SoundController.Sound.playNow("reward");
        if(LevelSceneUI.action)
			LevelSceneUI.action.SignChina.SetActive(false);
		// Each reward starts its own six-second close timer, so a day with several rewards
		// schedules several.
		StartCoroutine(IECloseUI());
	}
	IEnumerator IECloseUI()
	{
		yield return new WaitForSeconds(6);
		CloseUI();
	}
}
