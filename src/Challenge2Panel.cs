/*
 * Hosts the twelve challenge slots and the weekly cycle. InitGameObj creates the slot buttons
 * under Content/Button1 to Button12 on its first call, and on later calls only re-inits them with
 * the current week. OnUpdate runs SetChallengeTime every frame; it shows the time left in the
 * seven-day period. When the period has elapsed, it advances DB_ChallengeWeek from 1 to 2 to 3 and
 * back to 1, clears progress and claim keys through reset, and rebuilds the slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Challenge2Panel : Challenge2PanelBase{

    public static Challenge2Panel panel;

	public GameObject btnGameObj;

	public GameObject content;

    /// <summary>
    /// 0-based: slot n sits at n-1, which is how Challenge2Btn indexes it.
    /// </summary>
    public List<Challenge2Btn> btn2List = new List<Challenge2Btn>();
	public override void InitUI()
	{
		panel = this;

		InitGameObj();
	}

	public void InitGameObj()
	{
        // A stored week of 0 means first run, so the week starts at 1.
        if(DataManager.Instance.GetDBKey("DB_ChallengeWeek",0) == 0)
		{
			DataManager.Instance.SaveDBKey("DB_ChallengeWeek",1);
		}
		var week = DataManager.Instance.GetDBKey("DB_ChallengeWeek",0);
        // A filled list is reused and only re-initialised; both branches assume exactly twelve
        // slots.
        if (btn2List.Count > 0)
        {
            for (int i = 0; i < 12; i++)
            {
                btn2List[i].Init(i + 1, week);
            }
        }
        else
        {
            for (int i = 0; i < 12; i++)
            {
                Transform parent = base.transform.Find("bg/Scroll View/Viewport/Content/Button" + (i + 1));
                GameObject gameObject = GameObject.Instantiate(btnGameObj, parent);
                gameObject.SetActive(true);
                Challenge2Btn b = gameObject.GetComponent<Challenge2Btn>();
                btn2List.Add(b);
                b.Init(i + 1, week);
            }
        }
	}

    public void reset()
    {
        DataManager.Instance.SaveDBKey("db_Challenge2_level_", 0);
        DataManager.Instance.SaveDBKey("db_Challenge2_start_", 0);
        DataManager.Instance.SaveDBKey("db_Challenge2_useGold_", 0);
        DataManager.Instance.SaveDBKey("db_Challenge2_pay_", 0f);
        for (int i = 1; i <= 12; i++)
        {
            DataManager.Instance.SaveDBKey("db_Challenge2_reward_" + i, 0);
            DataManager.Instance.SaveDBKey("db_Challenge2_rewardAds_" + i, 0);
        }
    }

    public override void OnUpdate()
    {
        SetChallengeTime();
        // Any mouse press hides the guide image shown by ShowGuid.
        if (detail.Image2_Image.gameObject.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {
                detail.Image2_Image.gameObject.SetActive(false);
            }
        }
    }

    public void ShowGuid()
    {
        detail.Image2_Image.gameObject.SetActive(true);
    }
    
	public void SetChallengeTime()
	{
		var nowTime = Util.GetNowTime();
		// DB_ChallengeTime holds the period start; on first use it is set to now. Times are
		// treated as seconds, given the 7 * 24 * 3600 period.
		if(DataManager.Instance.GetDBKey("DB_ChallengeTime",0) == 0)
		{
			DataManager.Instance.SaveDBKey("DB_ChallengeTime",nowTime);
		}
		var endTime = DataManager.Instance.GetDBKey("DB_ChallengeTime",0);

		var waitTime = nowTime - endTime;
        var crayonTiemr = 7 * (24 * 3600);
        int waitCrayon;
        if (waitTime < crayonTiemr)
        {
            waitCrayon = crayonTiemr - waitTime;
        }
        else
        {
            // The week cycles 1, 2, 3, then back to 1.
            var week2 = DataManager.Instance.GetDBKey("DB_ChallengeWeek",0);
            if(week2 == 3)
            {
                DataManager.Instance.SaveDBKey("DB_ChallengeWeek",1);
            }
            else
            {
                DataManager.Instance.SaveDBKey("DB_ChallengeWeek",week2 + 1);
            }
            // The new period starts at the current time, so the week advances only once however
            // long the gap was.
            DataManager.Instance.SaveDBKey("DB_ChallengeTime",nowTime);
            reset();
            InitGameObj();
            return;
        }
        // hh uses TotalHours, so it includes whole days: 90061 s gives DD 1 and hh 25, shown as
        // "25:01:01".
        TimeSpan timeBetween = new TimeSpan(0, 0, waitCrayon);
        int DD = timeBetween.Days;
        int mm = timeBetween.Minutes;
        int hh = (int)timeBetween.TotalHours;
        int ss = timeBetween.Seconds;
        string DDs = DD + "";
        string mms = mm + "";
        string hhs = hh + "";
        string sss = ss + "";
        if (DD < 10)
        {
            DDs = "0" + DDs;
        }
        if (mm < 10)
        {
            mms = "0" + mms;
        }
        if (hh < 10)
        {
            hhs = "0" + hhs;
        }
        if (ss < 10)
        {
            sss = "0" + sss;
        }
        // More than one day left shows whole days only, e.g. 3 days 5 hours shows "3 Days".
        if (DD > 1)
        {
            detail.Text1_Text.text = DD + " Days";
        }
        else
        {
            detail.Text1_Text.text = hhs + ":" + mms + ":" + sss;
        }
    }

	public override void OnS_CloseButton()
	{
        // LevelSceneUI is notified before the panel closes.
        LevelSceneUI.action.ResChallenge();
		UI.Instance.ClosePanel(true, false, false);
	}


}
