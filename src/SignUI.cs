/*
 * Shows a seven-day sign-in board built from fixed buttons btn1 to btn7 under SignObl, and lets
 * the player claim the day that is due today. It uses the same streak keys and claim rule as the
 * card-based sign window. InitData loads and resets the counters, and InitDay fills each button's
 * amount and icon from dDataSign and animates the next day. ClickSign marks the day, punches its
 * check image and grants the rewards at once through MapController.controller.SendReward.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class SignUI:BaseUI 
{
	public static SignUI action;
	public GameObject Close_Btn;//关闭按钮
	public GameObject ContinueBtn;//继续按钮
	public GameObject SignObl;
	int iNowQiandao;
	int iNowQiandaoCount;
	string nowTime=string.Empty;

	public override  EnumUIType GetUIType()
	{
		return EnumUIType.SignUI;
	}
	public override void OnStart()
	{	
		action=this;
		nowTime=Util.GetNowTime_Day();
		// Records that the sign window was opened today; InitData must then run before InitDay,
		// which reads its counters.
		Singleton<DataManager>.Instance.SaveDBKey("DB_Sgin_"+nowTime,1);
		InitData();
		InitDay();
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
	{
		// Reached when the count is 6 and today is signed, as InitData sets after a day 7 claim,
		// so btn7's check is shown.
		if(iNowQiandaoCount+1==7&&iNowQiandao!=0)
		{
			SignObl.transform.FindChild("btn7").FindChild("ok").gameObject.SetActive(true);			
		}
		for (int i=1;i<=7;i++)
		{
			GameObject btn=SignObl.transform.FindChild("btn"+i).gameObject;
			// Day 7 shows two rewards, taken from the first two '|' parts of its row; days 1 to 6
			// each hold a single ID and amount.
			if(i==7)//第七天
			{
				string inumber1=Singleton<DataManager>.Instance.dDataSign[i.ToString()]["inumber1"];
				string icon=Singleton<DataManager>.Instance.dDataSign[i.ToString()]["icon"];
				btn.transform.FindChild("num1").gameObject.GetComponent<Text>().text="x"+inumber1.Split('|')[0];
				btn.transform.FindChild("Image1").gameObject.GetComponent<Image>().sprite = 
					Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_"+ icon.Split('|')[0],284,200);
				btn.transform.FindChild("num2").gameObject.GetComponent<Text>().text="x"+inumber1.Split('|')[1];
				btn.transform.FindChild("Image2").gameObject.GetComponent<Image>().sprite = 
					Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_"+ icon.Split('|')[1],284,200);
			}
			else
			{	if(i<=iNowQiandaoCount)
				{
					SignObl.transform.FindChild("btn"+i).FindChild("ok").gameObject.SetActive(true);
				}
				btn.transform.FindChild("num").gameObject.GetComponent<Text>().text="x"+Singleton<DataManager>.Instance.dDataSign[i.ToString()]["inumber1"];
				btn.transform.FindChild("Image").gameObject.GetComponent<Image>().sprite = 
					Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_"+ Singleton<DataManager>.Instance.dDataSign[i.ToString()]["icon"],284,200);
			}
		}
		Debug.Log("iNowQiandaoCount="+iNowQiandaoCount);
		// Plays the "add" trigger on the next day's button. For example, a count of 2 animates
		// btn3, and 6 or more animates btn7, so no btn8 is looked up.
		if(iNowQiandaoCount>=6)
		{
			Animator tx=SignObl.transform.FindChild("btn7").gameObject.GetComponent<Animator>();
			tx.SetTrigger("add");
		}
		else
		{
			Animator tx=SignObl.transform.FindChild("btn"+(iNowQiandaoCount+1)).gameObject.GetComponent<Animator>();
			tx.SetTrigger("add");
		}
	}
	void InitData()
	{
		iNowQiandao=Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL"+nowTime,0);//今天是否已经签到
		// With no sign-in today or yesterday, the stored streak resets to 0; a stored 0 with today
		// signed means day 7 was just claimed, so 6 is used.
		if(iNowQiandao==0)
		{
			int last=Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL"+Util.GetLast_Day(),0);
			if(last==0)
			{
				Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount",0);
			}
		}
		iNowQiandaoCount=Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoCount",0);	
		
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
	/// <summary>
	/// After the button animation, offers every day to ClickSign, waits three seconds, sets
	/// bOpenSign and closes.
	/// </summary>
	IEnumerator Call_UpdateUI(float time) 
	{  
		yield return new WaitForSeconds(time);
		for (int i=1;i<=7;i++)
		{
			ClickSign(i);
		}
		yield return new WaitForSeconds(3);
		Singleton<DataManager>.Instance.bOpenSign=true;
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

	public void ClickSign(int iDay)
	{		
		// Allows at most one claim per day, and only for day iNowQiandaoCount+1; the first
		// accepted call sets today's flag, so the rest of a 1-to-7 loop returns early.
		int res=Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL"+nowTime, 0);		
		if(res==1) {
			 	return;
		}else{
			 if(iNowQiandaoCount+1==iDay)
			 {
			 	Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoBooL" + nowTime, 1);
			 }
			 else
			 {
				return;
			 }
		}
		GameObject img=SignObl.transform.FindChild("btn"+iDay).FindChild("ok").gameObject;         
       	GameObject img2=SignObl.transform.FindChild("btn"+iDay).FindChild("ok/Image (1)").gameObject;
		// Stores the advanced count; day 7 overwrites it with 0, so the next cycle starts at day
		// 1.
		Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount", iNowQiandaoCount+1);   
		if (iDay == 7)
			Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount",0);
		
		 // Resetting the scale first makes the punch start from normal size; DOTween punches by
		 // 0.2 over one second with 5 vibrations and 0.7 elasticity.
		 img2.transform.localScale=new Vector3(1, 1, 1);
        img.SetActive(true);
        img2.transform.DOPunchScale(new Vector3(0.2f, 0.2f,1 ), 1f, 5, 0.7f);
		
		RewardID(iDay);
	}
	void RewardID(int iDay)
	{
	    List<int>Ltype=new List<int>();
		List<int>LNum=new List<int>();
		// The day 7 row must hold at least three '|' parts in both fields, since three rewards are
		// granted here although InitDay shows two.
		if(iDay==7)//最后一天
		{
			string inumber1=Singleton<DataManager>.Instance.dDataSign[iDay.ToString()]["inumber1"];
			string icon=Singleton<DataManager>.Instance.dDataSign[iDay.ToString()]["icon"];	
			Ltype.Add(int.Parse(icon.Split('|')[0]));
			LNum.Add(int.Parse(inumber1.Split('|')[0]));
			Ltype.Add(int.Parse(icon.Split('|')[1]));
			LNum.Add(int.Parse(inumber1.Split('|')[1]));
			Ltype.Add(int.Parse(icon.Split('|')[2]));
			LNum.Add(int.Parse(inumber1.Split('|')[2]));
			
			MapController.controller.SendReward(int.Parse(icon.Split('|')[0]), int.Parse(inumber1.Split('|')[0]));
			MapController.controller.SendReward(int.Parse(icon.Split('|')[1]), int.Parse(inumber1.Split('|')[1]));
			MapController.controller.SendReward(int.Parse(icon.Split('|')[2]), int.Parse(inumber1.Split('|')[2]));
			
		}
		else
		{
			// Days 1 to 6 parse the whole field as one number, so a '|' in either field would make
			// int.Parse throw.
			int iconID=int.Parse(Singleton<DataManager>.Instance.dDataSign[iDay.ToString()]["icon"]);
			int iCount=int.Parse(Singleton<DataManager>.Instance.dDataSign[iDay.ToString()]["inumber1"]);
			Ltype.Add(iconID);
			LNum.Add(iCount);
			MapController.controller.SendReward(iconID, iCount);
		}
		BaseUIAnimation.action.ShowProp(Ltype, LNum, action.gameObject);
	}
	
}
