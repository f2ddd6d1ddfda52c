/*
 * Runs a dialog that refills lives for coins. OnStart shows either a full state or the time left
 * until lives refill, which IELoadTime counts down once a second through LoadTime, and it cuts the
 * price to 30 for the first purchase each day. buyPower plays the click animation, then
 * Call_buyPower checks lives and coins again. It either sends the player to the coin shop, or
 * fills lives, records the daily purchase and closes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class BuyLivesChinaUI : BaseUI {
	
	public static BuyLivesChinaUI action;
	public GameObject NextGameText;
	public GameObject BuyGameObj;
	public GameObject Add_Power_Btn;
	public Text iGoldText;
	public Text LoveCount;
	public Text FullTime;
	public GameObject FullObj;
	public GameObject WuzheObj;
	
	/// <summary>
	/// Seconds left until lives are full, set in OnStart and decremented by LoadTime.
	/// </summary>
	private int iRtime;
	
	public override EnumUIType GetUIType ()
	{
		return EnumUIType.BuyLivesChinaUI;
	}
	
	/// <summary>
	/// Coin price: 60 normally, lowered to 30 by OnStart for the day's first purchase.
	/// </summary>
	private int iGold = 60;
	public override void OnStart ()
	{
		
		// Full or unlimited lives: only the count is shown, and the price label still reads 60.
		if(Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0){
			NextGameText.gameObject.SetActive(true);
			BuyGameObj.gameObject.SetActive(false);
			FullTime.gameObject.SetActive(false);
			// The /30 is fixed text, separate from iLoveMaxAll.
			LoveCount.text = Singleton<UserManager>.Instance.getPower() + "/30";
			FullObj.gameObject.SetActive (true);
			
			
		}else{
			
			int iUserTime = Singleton<DataManager>.Instance.GetDBKey("DB_FullLoveTime",0);
			int iNowTime = Util.GetNowTime(); //秒
			// Stored refill time minus now, in seconds; 0 or less hides the timer on the first
			// LoadTime call.
			iRtime = iUserTime - iNowTime;
			LoveCount.text = Singleton<UserManager>.Instance.getPower() + "/30";		
			LoadTime();
			
			StartCoroutine(IELoadTime());
			
			// The key includes the current day, so each new day starts with the flag unset and the
			// discount returns.
			int FirstBuy = Singleton<DataManager>.Instance.GetDBKey ("DB_FirstBuyPower"+Util.GetNowTime_Day(),0); //每天第一次
			if( FirstBuy == 0){
				
				WuzheObj.gameObject.SetActive(true);
				iGold = 30;
				
				
			}
			

		}
		iGoldText.text = iGold.ToString ();
	}
	
	/// <summary>
	/// Ticks once a second while time remains. With 1 second left, the last tick shows 00:00 and
	/// the loop ends without hiding the label.
	/// </summary>
	IEnumerator IELoadTime(){
		yield return new WaitForSeconds (0.1f);
		bool b = true;
		while(b){
			if(iRtime > 0){
				b = true; //继续循环
				yield return new WaitForSeconds (1f);
				LoadTime();
			}else{
				b = false; //停止循环
			}
		}
	}
	
	public void LoadTime(){
		
		if(iRtime > 0){
			
			// Decrements before drawing, so each call both ticks and displays, e.g. 125 becomes
			// 124 and shows 02:04. Hours are not shown: 3700 becomes 3699 and shows 01:39.
			iRtime --; //每1秒 -1
			TimeSpan t = new TimeSpan(0,0,iRtime);
			int iMiute = t.Minutes ;
			int iSecond = t.Seconds;
			
			string s_Minute = iMiute + "";
			string s_Second = iSecond + "";
			
			if( iMiute < 10 ){
				s_Minute = "0"+s_Minute;
			}
			
			if(iSecond < 10){
				s_Second = "0"+iSecond;
			}
			
			FullTime.text = s_Minute+":"+s_Second;
		}else{
			FullTime.gameObject.SetActive(false);
		}
	}
	
	void Update(){
		
	}
	
	protected override void OnAwake ()
	{
		base.OnAwake ();
		
	}
	protected override void OnRelease ()
	{
		base.OnRelease ();
	}
	
	
	//购买体力service
	private IEnumerator Call_buyPower(float time){
		
		yield return new WaitForSeconds (time);
		
		// Checked again because the state may have changed since OnStart; when lives are full
		// nothing happens and the dialog stays open.
		if(Singleton<UserManager>.Instance.getPower() < Singleton<DataManager>.Instance.iLoveMaxAll && Singleton<UserManager>.Instance.getLoveInfinite()<= 0){
			
			
			
			// Amount to add is the gap to the maximum, e.g. a maximum of 30 with 12 lives adds 18.
			int iPower =  Singleton<DataManager>.Instance.iLoveMaxAll - Singleton<UserManager>.Instance.getPower();
			
			if (iPower <= 0) {
				iPower = Singleton<DataManager>.Instance.iLoveMaxAll;
			}
			
			// Short on coins: the coin shop opens with this dialog as its return target, and
			// nothing is charged.
			if(Singleton<UserManager>.Instance.getGold() < iGold){
				Singleton<UIManager>.Instance.OpenUI(EnumUIType.BuyGoldUI, EnumUIType.BuyLivesChinaUI);
				CloseUI(false);
				yield break;
			}
			
			// The daily flag is saved before the purchase, so reaching this point uses up the
			// discount.
			Singleton<DataManager>.Instance.SaveDBKey("DB_FirstBuyPower"+Util.GetNowTime_Day(),1);
			Singleton<UserManager>.Instance.buyPower(iGold,iPower);
			
			
			LoveCount.text = "30/30";
			FullTime.gameObject.SetActive(false);
			Umeng.Analytics.Event("FullLove");
			LevelSceneUI.action.RefreshUI();
			CloseUI(false);
		}
	}
	
	/// <summary>
	/// In China a full or unlimited state closes the dialog at once; elsewhere the coroutine always
	/// starts and its own check decides.
	/// </summary>
	public void buyPower(){
		
		if(!DataManager.bClick) return;
		
		BaseUIAnimation.action.ClickButton (Add_Power_Btn.gameObject);
		
		if(InitGame.isChina){
			
			if(Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0){
				CloseUI(false);
			}
			else{
				StartCoroutine(Call_buyPower(DataManager.btnAnimationTime));
			}
			
		}else{
			
			StartCoroutine(Call_buyPower(DataManager.btnAnimationTime));
		}
	}
}
