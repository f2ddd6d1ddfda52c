/*
 * Offers a free booster only during two local-time windows each day, 12:00 to 12:30 and 20:00 to
 * 20:30, and closes at once outside them. OnStart picks the booster and its icon. GoURL checks the
 * windows again at claim time and grants the booster once per window, keyed in the saved DB by the
 * string from Util.getInterNetTime. RewardID carries the choice from OnStart to GoURL.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;

public class FreeDropsChinaUI : BaseUI 
{
	public static FreeDropsChinaUI action;

	public GameObject EnterBtn;

	public Image OpenSkillImg;
	public Text TextCount;

	public Text FreeDropsUITitle;
	public Text FreeDropsUIBtn;

	/// <summary>
	/// Reused by GoURL, so the granted item matches the icon shown.
	/// </summary>
	int RewardID = 1;
	public FreeDropsChinaUI()
	{

	}

	public override EnumUIType GetUIType()
	{
		return EnumUIType.FreeDropsChinaUI;
	}

	public void CloseRateUsUI(bool bDouble = false)
	{
		CloseUI();
	}

	public void _CloseRateUsUI()
	{
		CloseUI();
	}
	
	void Update() 
	{
	}

	public override void OnStart()
	{
		action = this;
		BaseUIAnimation.action.CreateButton(EnterBtn.gameObject,true);

		string Time1 = "12:00";
		string Time2 = "12:30";
		string _Time1 = "20:00";
		string _Time2 = "20:30";
		// Only the time since local midnight is compared. The strict < and > make the exact
		// boundaries, such as 12:00:00, fall outside.
		TimeSpan MysgTime1 = DateTime.Parse(Time1).TimeOfDay;
		TimeSpan MysgTime2 = DateTime.Parse(Time2).TimeOfDay;
		TimeSpan _MysgTime1 = DateTime.Parse(_Time1).TimeOfDay;
		TimeSpan _MysgTime2 = DateTime.Parse(_Time2).TimeOfDay;
		DateTime NowTime = DateTime.Now;
		TimeSpan CurTime = NowTime.TimeOfDay;

		if(CurTime > MysgTime1 && CurTime < MysgTime2)
		{
			RewardID = 13;
			// Only the noon window sets the count text, and the evening window leaves TextCount as
			// it was.
			TextCount.text = "x2";
			OpenSkillImg.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_"+RewardID,284,200);
		}
		else if(CurTime > _MysgTime1 && CurTime < _MysgTime2)
		{
			// The upper bound is exclusive, so ran3 is 1 to 99: 41 to 99 gives 11, 21 to 40 gives
			// 10, and 1 to 20 gives 9. For example, 30 gives 10.
			int ran3 = UnityEngine.Random.Range(1,100);
			if(ran3 > 40)
				RewardID = 11;
			else if(ran3 > 20)
				RewardID = 10;
			else
				RewardID = 9;
			OpenSkillImg.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_"+RewardID,284,200);
		}
		else
		{
			CloseUI();
		}
	}

	override protected void OnAwake()
	{
		base.OnAwake();
	}
	
	override protected void OnRelease()
	{
		base.OnRelease();
	}

	public void GoURL()
	{
		SoundController.Sound.playNow("button");
		string	Time1 = "12:00";
		string	Time2 = "12:30";
		string _Time1 = "20:00";
		string _Time2 = "20:30";
		TimeSpan MysgTime1 = DateTime.Parse(Time1).TimeOfDay;
		TimeSpan MysgTime2 = DateTime.Parse(Time2).TimeOfDay;
		TimeSpan _MysgTime1 = DateTime.Parse(_Time1).TimeOfDay;
		TimeSpan _MysgTime2 = DateTime.Parse(_Time2).TimeOfDay;
		DateTime NowTime = DateTime.Now;
		TimeSpan CurTime = NowTime.TimeOfDay;
		// A new string gives fresh claim keys for both windows.
		string InterNetTime = Util.getInterNetTime();

		if(CurTime > MysgTime1 && CurTime < MysgTime2)
		{
			// A missing key reads as 0. Saving 1 before granting makes a repeat tap with the same
			// string grant nothing. The noon grant is two of the item.
			int ints = Singleton<DataManager>.Instance.GetDBKey("FreeDropsChinaUIAM"+InterNetTime,0);
			if(ints == 0)
			{
				Singleton<DataManager>.Instance.SaveDBKey("FreeDropsChinaUIAM"+InterNetTime,1);
				PayManager.pay.buyForIDSendRewardNoShow(RewardID,2);
				List<int> PhotoList = new List<int>();
				List<int> Count = new List<int>();
				PhotoList.Add(RewardID);
				Count.Add(2);
				BaseUIAnimation.action.ShowProp(PhotoList,Count);
			}
		}

		// This is a separate if, but the windows do not overlap, so at most one grant runs. The
		// evening grant is one of the item.
		if(CurTime > _MysgTime1 && CurTime < _MysgTime2)
		{
			int ints = Singleton<DataManager>.Instance.GetDBKey("FreeDropsChinaUIPM"+InterNetTime,0);
			if(ints == 0)
			{
				Singleton<DataManager>.Instance.SaveDBKey("FreeDropsChinaUIPM"+InterNetTime,1);
				PayManager.pay.buyForIDSendRewardNoShow(RewardID,1);
				List<int> PhotoList = new List<int>();
				List<int> Count = new List<int>();
				PhotoList.Add(RewardID);
				Count.Add(1);
				BaseUIAnimation.action.ShowProp(PhotoList,Count);
			}
		}

		if(LevelSceneUI.action != null)
		{
			LevelSceneUI.action.ResBtnChina();
		}
		// The panel closes even when nothing was granted, for example after a tap past 12:30.
		CloseUI();
	}
}
