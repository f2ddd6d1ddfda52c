/*
 * Seven-day check-in that uses the same DB keys and streak rules as SignChinaPanel. Instead of
 * building tiles, it drives children "N_btn1" to "N_btn7" that already exist under SignObl.
 * Rewards come from dDataSign and are granted through MapController.controller.SendReward. Each
 * day shows one reward, except day 7, which shows three from '|' lists. Signing turns on the day's
 * "ok" child, punches its effect image with DOTween and swaps the animator trigger.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

//====================================================
//介面(功能描写):簽到 
//====================================================
public class SignPanel : SignPanelBase
{
    public static SignPanel panel;
    public GameObject SignObl;

    string nowTime = string.Empty;
    //---簽到---
    int iNowQiandao; //---當天是否簽到---
    int iNowQiandaoCount; //---當天簽到次數---

    public override void InitUI()
    {
        panel = this;
        // Sets the day string that InitData uses to read today's signed flag.
        nowTime = Util.GetNowTime_Day();
        //---判斷當天時否登入---
        Singleton<DataManager>.Instance.SaveDBKey("DB_Sgin_" + nowTime, 1);

        // Must run before InitDay, which reads the count and today's flag it loads.
        InitData();


        InitDay();
    }
     
 
    //---讀取簽到資訊---
    void InitData()
    {
        iNowQiandao = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL" + nowTime, 0);
        if (iNowQiandao == 0)
        {
            int iNowQiandao2 = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL" + Util.GetLast_Day(), 0);
            if (iNowQiandao2 == 0)
            {
                Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount", 0);
            }
        }
        iNowQiandaoCount = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoCount", 0);
        if (iNowQiandaoCount == 0)
        {
            if (iNowQiandao == 1)
            {
                iNowQiandaoCount = 6;
            }
        }
    }
    //---初始---
    void InitDay()
    {
        //---7day 特別處理---
        if ((iNowQiandaoCount + 1 == 7) && (iNowQiandao != 0) && (Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoCount", 0) == 0))
        {
            // Stored count 0 with today signed and an in-memory count of 6 means day 7 was
            // finished today, so its tick is shown; the loop below never ticks day 7.
            SignObl.transform.FindChild("N_btn7/ok").gameObject.SetActive(true);
        }

        for (int i = 1; i <= 7; i++)
        {
            GameObject SignOblI = SignObl.transform.FindChild("N_btn" + i).gameObject;
            if (i == 7)
            {
                // Day 7 always reads three entries from each list, so both table strings need at
                // least three '|' parts.
                string inumber1 = Singleton<DataManager>.Instance.dDataSign[i.ToString()]["inumber1"];
                string icon = Singleton<DataManager>.Instance.dDataSign[i.ToString()]["icon"];
                SignOblI.transform.FindChild("num1").gameObject.GetComponent<Text>().text = "x" + inumber1.Split('|')[0];
                SignOblI.transform.FindChild("Image1").gameObject.GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + icon.Split('|')[0],284,200);

                SignOblI.transform.FindChild("num2").gameObject.GetComponent<Text>().text = "x" + inumber1.Split('|')[1];
                SignOblI.transform.FindChild("Image2").gameObject.GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + icon.Split('|')[1],284,200);

                SignOblI.transform.FindChild("num3").gameObject.GetComponent<Text>().text = "x" + inumber1.Split('|')[2];
                SignOblI.transform.FindChild("Image3").gameObject.GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + icon.Split('|')[2],284,200);
            }
            else
            {
                if (i <= iNowQiandaoCount)
                {
                    SignObl.transform.FindChild("N_btn" + i + "/ok").gameObject.SetActive(true);
                }
                // A single value per day, e.g. inumber1 "3" and icon "2" show "x3" with
                // "Img/ShowIcon/boosters_icon_2".
                SignOblI.transform.FindChild("num").gameObject.GetComponent<Text>().text = "x" + Singleton<DataManager>.Instance.dDataSign[i.ToString()]["inumber1"];
                SignOblI.transform.FindChild("Image").gameObject.GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + Singleton<DataManager>.Instance.dDataSign[i.ToString()]["icon"],284,200);
            }
        }
        Debug.Log("iNowQiandaoCount=" + iNowQiandaoCount);
        // Highlights the next day to sign, e.g. count 2 triggers "add" on N_btn3. Counts of 6 or
        // more stay on N_btn7, so there is no lookup of N_btn8.
        if (iNowQiandaoCount >= 6)
        {
            Animator p = SignObl.transform.FindChild("N_btn7").gameObject.GetComponent<Animator>();
            p.SetTrigger("add");
        }
        else
        {
            Animator p = SignObl.transform.FindChild("N_btn" + (iNowQiandaoCount + 1)).gameObject.GetComponent<Animator>();
            p.SetTrigger("add");
        }
    }
    //--------------------
 
    //---繼續按鈕---
    public override void OnContinue_Button()
    {
        StartCoroutine(Call_UpdateUI(DataManager.btnAnimationTime));
    }
    IEnumerator Call_UpdateUI(float time)
    {
        yield return new WaitForSeconds(time);

        int i = 1;
        // As in the China panel, only the day equal to count + 1 signs, and later calls stop at
        // today's flag; the close follows three seconds later.
        while(i <= 7)
        {
            ClickSign(i);
            i++;
        }
       
        yield return new WaitForSeconds(3);
        Singleton<DataManager>.Instance.bOpenSign = true;
        UI.Instance.ClosePanel();
    }
     
    //---觸發連續點及簽到---
    public void ClickSign(int iDay)
    {
        //---判斷當天是否已經簽到----
        int iNowQiandao = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL" + nowTime, 0);
        // This local rereads the DB, so a day signed earlier in the same loop blocks the remaining
        // calls.
        if (iNowQiandao == 1)
        {
            return;
        }

        //---判斷是否為連續簽到---
        if (iNowQiandaoCount + 1 == iDay)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoBooL" + nowTime, 1);
            SoundController.Sound.playNow("ui_reward_7days");
        }
        else
        {
            return;
        }

        GameObject okObl = SignObl.transform.FindChild("N_btn" + iDay + "/ok").gameObject;
        GameObject fxObl = SignObl.transform.FindChild("N_btn" + iDay + "/ok/Image (1)").gameObject;
        // Resets the scale before the punch, so it starts from normal size. The punch grows by 0.2
        // over one second with vibrato 5 and elasticity 0.7.
        fxObl.transform.localScale = new Vector3(1, 1, 1);
        okObl.SetActive(true);
        fxObl.transform.DOPunchScale(new Vector3(0.2f, 0.2f, 1), 1.0f, 5, 0.7f);

        // Same count rule as the China panel: advance by one, and on day 7 overwrite with 0.
        Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount", iNowQiandaoCount + 1);
        if (iDay == 7)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount", 0);
        }

        Animator p = SignObl.transform.FindChild("N_btn" + iDay).gameObject.GetComponent<Animator>();
        // Replaces the "add" highlight trigger set in InitDay.
        p.SetTrigger("none");
        // Called directly, so rewards are granted in the same frame, with no half-second delay.
        RewardID(iDay);
    }

    void RewardID(int iDay)
    {
        List<int> Ltype = new List<int>();
        List<int> LNum = new List<int>();
        if (iDay == 7)
        {
            string inumber1 = Singleton<DataManager>.Instance.dDataSign[iDay.ToString()]["inumber1"];
            string icon = Singleton<DataManager>.Instance.dDataSign[iDay.ToString()]["icon"];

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
            // Days 1 to 6 must hold one plain integer each; a '|' list here makes int.Parse throw.
            int itype = int.Parse(Singleton<DataManager>.Instance.dDataSign[iDay.ToString()]["icon"]);
            int iNum = int.Parse(Singleton<DataManager>.Instance.dDataSign[iDay.ToString()]["inumber1"]);

            Ltype.Add(itype);
            LNum.Add(iNum);
            MapController.controller.SendReward(itype, iNum);
        }

        BaseUIAnimation.action.ShowProp(Ltype, LNum, panel.gameObject);
        // Refreshes the level UI after the grants so any new counts show at once.
        LevelSceneUI.action.RefreshUI();
    }
}
