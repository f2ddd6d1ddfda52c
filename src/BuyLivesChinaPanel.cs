/*
 * Shows a power refill panel: the current power against a cap of 35 for bvipcn players or 30
 * otherwise, a countdown to full power, and a gold price for a refill. InitUI chooses between a
 * full state and a buy state. In the buy state it reads DB_FullLoveTime, starts a countdown that
 * ticks once per second, and lowers the price from 60 to 30 if no refill is recorded for today.
 * OnRetrytBtn waits for the button animation, then Call_buyPower spends iGold and fills power up
 * to iLoveMaxAll.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class BuyLivesChinaPanel : BuyLivesChinaPanelBase
{
    public static BuyLivesChinaPanel panel;
    public GameObject NextGameText, BuyGameObj;
    public GameObject Add_Power_Btn;
    public Text Remark;
    public Text iGoldText;
    public Text LoveCount;
    public Text FullTime;
    public GameObject FullObj, WuzheObj;
    /// <summary>
    /// Seconds left until power is full. LoadTime counts it down.
    /// </summary>
    private int iRtime;
    /// <summary>
    /// Price in gold. It stays 60 unless InitUI finds no refill recorded for today, in which case
    /// it becomes 30.
    /// </summary>
    private int iGold=60;
    public override void InitUI()
    {
        panel = this;

        // Chooses the remark string that matches the 35 or 30 cap.
        if (Singleton<DataManager>.Instance.bvipcn)
        {
            Remark.text = "后恢复至35点体力";
        }
        else
        {
            Remark.text = "后恢复至30点体力";
        }
        // Power counts as full when it is at or above iLoveMaxAll or the infinite-lives value is
        // positive. Then only the next-game text and the full marker show, and the countdown is
        // not started.
        if (Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
        {
            NextGameText.gameObject.SetActive(true);
            BuyGameObj.gameObject.SetActive(false);
            FullTime.gameObject.SetActive(false);
            if (Singleton<DataManager>.Instance.bvipcn)
            {
                LoveCount.text = Singleton<UserManager>.Instance.getPower() + "/35";
            }
            else
            {
                LoveCount.text = Singleton<UserManager>.Instance.getPower() + "/30";
            }
            FullObj.gameObject.SetActive(true);
        }
        else
        {
            int iTime = Singleton<DataManager>.Instance.GetDBKey("DB_FullLoveTime");
            int iNowTime = Util.GetNowTime();
            // For example, a stored 1000 and a current 880 give 120 seconds. A time already past
            // gives a negative value, which LoadTime treats as finished and hides the timer.
            iRtime = iTime - iNowTime;
            if (Singleton<DataManager>.Instance.bvipcn)
            {
                LoveCount.text = Singleton<UserManager>.Instance.getPower() + "/35";
            }
            else
            {
                LoveCount.text = Singleton<UserManager>.Instance.getPower() + "/30";
         }
            LoadTime();
            StartCoroutine(IELoadTime());
            // The key includes the current day, so each day has its own flag; 0 means no refill
            // has been bought today.
            int iFirstPower = Singleton<DataManager>.Instance.GetDBKey("DB_FirstBuyPower" + Util.GetNowTime_Day());
            if (iFirstPower == 0)
            {
                WuzheObj.gameObject.SetActive(true);
                iGold = 30;
            }
        }
        iGoldText.text = iGold.ToString();

    }
    /// <summary>
    /// Waits 0.1 s, then calls LoadTime once per second until iRtime reaches 0. InitUI also calls
    /// LoadTime directly, so the first decrement happens right away.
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
    /// <summary>
    /// Decrements first, then formats the result. For example, 3725 becomes 3724, which is 1 h 2
    /// min 4 s and shows as "01:02:04". Under an hour only minutes and seconds show, so 125 becomes
    /// 124 and shows "02:04". TimeSpan.Hours wraps at 24, so whole days are not shown.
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
    /// DataManager.bClick gates all input. On China builds a player who is already full just closes
    /// the panel.
    /// </summary>
    public override void OnRetrytBtn()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        if (InitGame.isChina)
        {
            if (Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
            {
                UI.Instance.ClosePanel(true);
            }
            else
            {
                StartCoroutine(Call_buyPower(DataManager.btnAnimationTime));
            }
        }
        else
        {
            StartCoroutine(Call_buyPower(DataManager.btnAnimationTime));
        }
    }
    /// <summary>
    /// The full check is repeated after the delay. iPower is the amount missing up to iLoveMaxAll.
    /// If gold is short, BuyChina opens and no flag is saved. Otherwise today's flag is set, so any
    /// later refill today costs 60, and buyPower receives the price and the amount.
    /// </summary>
    IEnumerator Call_buyPower(float time)
    {
        yield return new WaitForSeconds(time);
        if (Singleton<UserManager>.Instance.getPower() < Singleton<DataManager>.Instance.iLoveMaxAll && Singleton<UserManager>.Instance.getLoveInfinite() <= 0)
        {
            int iPower = Singleton<DataManager>.Instance.iLoveMaxAll - Singleton<UserManager>.Instance.getPower();
            if (iPower <= 0)
            {
                iPower = Singleton<DataManager>.Instance.iLoveMaxAll;
            }
            if (Singleton<UserManager>.Instance.getGold() < iGold)
            {
                UI.Instance.OpenPanel(UIPanelType.BuyChina);
                yield break;
            }
            Singleton<DataManager>.Instance.SaveDBKey("DB_FirstBuyPower" + Util.GetNowTime_Day(), 1);
            Singleton<UserManager>.Instance.buyPower(iGold, iPower);
            if (Singleton<DataManager>.Instance.bvipcn)
            {
                // The label is fixed to the cap text rather than read back from UserManager.
                LoveCount.text = "35/35";
            }
            else
            {
                LoveCount.text = "30/30";
            }
            FullTime.gameObject.SetActive(false);
            // Logs the refill as a Umeng analytics event before the level UI refreshes and the
            // panel closes.
            Umeng.Analytics.Event("FullLove");
            LevelSceneUI.action.RefreshUI();
            UI.Instance.ClosePanel(true);
        }
    }

}
