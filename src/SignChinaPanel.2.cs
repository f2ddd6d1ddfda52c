/*
 * Seven-day check-in for the China build, with progress kept in DataManager keys.
 * "DB_GGQianDaoBooL" plus a day string marks that day as signed, and "DB_GGQianDaoCount" holds the
 * current run of consecutive days. InitUI runs InitData, which loads or resets the run, and then
 * InitDay, which builds seven ChinaSign tiles from it. Continue tries ClickSign for days 1 to 7,
 * and only the day after the run can pass. RewardID then reads that day's row from dDataSignchina,
 * grants each entry through SendReward and shows the popup. The panel closes four seconds later.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

//====================================================
//介面(功能描写):簽到中國版  
//====================================================
public class SignChinaPanel : SignChinaPanelBase
{
    public static SignChinaPanel panel;
    public GameObject ContinueBtn;
    public GameObject SignOblF;
    public GameObject SignObl;
    public GameObject Par7day;
    public GameObject fx_7daylight;

    
    //----定義顯示---
    GameObject[] _SignObl;
    //----
    string nowTime = string.Empty;
    //---簽到---
    int iNowQiandao; //---當天是否簽到---
    int iNowQiandaoCount; //---當天簽到次數---
    //---初始---
    public override void InitUI()
    {
        panel = this;
        // The day string is the key suffix for the visit marker and the signed flag; InitData must
        // run after it is set.
        nowTime = Util.GetNowTime_Day();
        //---判斷當天時否登入---
        Singleton<DataManager>.Instance.SaveDBKey("DB_Sgin_" + nowTime, 1);

        InitData(); 
        InitDay();
    }

    void InitDay()
    { 
        // Eight slots so days index directly as 1 to 7; slot 0 stays null.
        _SignObl = new GameObject[8];
        for (int i = 1; i <= 7; i++)
        {
            _SignObl[i] = Instantiate(SignObl) as GameObject;
            _SignObl[i].transform.SetParent(SignOblF.transform, false);
            _SignObl[i].SetActive(true);
            if (i == 7)
            {
                // Only day 7 gets the two effect prefabs as children; the first is scaled up
                // tenfold.
                GameObject fx_7dayP = Instantiate(Par7day) as GameObject;
                fx_7dayP.transform.SetParent(_SignObl[i].transform, false);
                fx_7dayP.transform.localPosition = Vector3.zero;
                fx_7dayP.transform.localScale = new Vector3(10, 10, 10);
                GameObject fx_7daylight_ = Instantiate(fx_7daylight) as GameObject;
                fx_7daylight_.transform.SetParent(_SignObl[i].transform, false);
                fx_7daylight_.transform.localPosition = Vector3.zero;

            }

            ChinaSign _ChinaSign = _SignObl[i].GetComponent<ChinaSign>();
            _ChinaSign.SetDay(i); 

            if ((iNowQiandaoCount + 1 == 7) && (iNowQiandao != 0) && (i == 7))
            {
                _ChinaSign.SetState(false, false); 
            }

            // Count 3 gives ticked tiles for days 1 to 3 and unticked tiles for days 4 to 7.
            if (i <= iNowQiandaoCount)
            {
                _ChinaSign.SetState(true, false); 
            }
            else
            {
                _ChinaSign.SetState(false, false); 
            }
            // If today is already signed, the next day's tile is set with mingtian(false);
            // ClickSign sets it with mingtian(true) right after signing.
            if (iNowQiandao != 0)
            {
                if (i == (iNowQiandaoCount + 1))
                {
                    _ChinaSign.mingtian(false); 
                }
            } 
        } 
    } 
    //---讀取簽到資訊---
    void InitData()
    {
        iNowQiandao = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL" + nowTime, 0);
        // With neither today nor yesterday signed, the run is broken and the count is reset, e.g.
        // signed Monday and Tuesday but opened Thursday gives 0.
        if (iNowQiandao == 0)
        {
            int iNowQiandao2 = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL" + Util.GetLast_Day(), 0);
            if (iNowQiandao2 == 0)
            {
                Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount", 0);
            }
        }
        iNowQiandaoCount = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoCount", 0);
        // A zero count with today signed means day 7 was completed today, because ClickSign resets
        // the count after day 7. It is shown as 6, so days 1 to 6 appear ticked.
        if (iNowQiandaoCount == 0)
        {
            if (iNowQiandao == 1)
            {
                iNowQiandaoCount = 6;
            }
        }
    } 
    //--------------------
     //---繼續按鈕---
    public override void OnContinue()
    {
        StartCoroutine(Call_UpdateUI(DataManager.btnAnimationTime));
    }
    IEnumerator Call_UpdateUI(float time)
    {
        yield return new WaitForSeconds(time);

        // Each call after the first successful one returns at the signed-today check, so one press
        // signs at most one day, e.g. count 2 means only i = 3 passes.
        int i = 1;
        while (i <= 7)
        {
            ClickSign(i);
            i++;
        }

        yield return new WaitForSeconds(4);
        // Set only after the four-second wait and just before closing.
        Singleton<DataManager>.Instance.bOpenSign = true;
        UI.Instance.ClosePanel();
    }
     
    //---觸發連續點及簽到---
    public void ClickSign(int iDay)
    {
        //---判斷當天是否已經簽到----
        int iNowQiandao = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL" + nowTime, 0);
        // This local shadows the field and rereads the DB, so a day signed by an earlier call in
        // the same loop blocks the rest.
        if (iNowQiandao == 1)
        {
            return;
        }

        //---判斷是否為連續簽到---
        if (iNowQiandaoCount + 1 == iDay)
        {
            Debug.Log("Ok");
            Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoBooL" + nowTime, 1);
        }
        else
        {
            return;
        }


        ChinaSign _ChinaSign = _SignObl[iDay].GetComponent<ChinaSign>();
        _ChinaSign.SetState(true, true);
        // The next tile only exists for days 1 to 6.
        if (iDay + 1 <= 7)
        {
            _ChinaSign = _SignObl[iDay + 1].GetComponent<ChinaSign>();
            _ChinaSign.mingtian(true);
        }
         
        // The stored count is advanced but the field is not. Day 7 then overwrites the count with
        // 0, which InitData later reads back as 6.
        Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount", iNowQiandaoCount + 1);
        if (iDay == 7)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_GGQianDaoCount", 0);
        }

        // The reward is delayed half a second after the tile changes state.
        StartCoroutine(RewardID(iDay));
    }

    IEnumerator RewardID(int iDay)
    { 
        yield return new WaitForSeconds(.5f);
        List<int> Ltype = new List<int>();
        List<int> LNum = new List<int>(); 
        // The row is keyed by the day number as text. "icon" and "inumber1" are parallel '|'
        // lists, so "1|6" with "2|100" grants two spoon skills and AddcnGb(100); inumber1 needs at
        // least as many entries, and int.Parse throws on non-numbers.
        string icon = Singleton<DataManager>.Instance.dDataSignchina[iDay.ToString()]["icon"];
        string inumber1 = Singleton<DataManager>.Instance.dDataSignchina[iDay.ToString()]["inumber1"]; 
        for (int i = 0; i < icon.Split('|').Length; i++)
        {
            Ltype.Add(int.Parse(icon.Split('|')[i]));
            LNum.Add(int.Parse(inumber1.Split('|')[i]));
            SendReward(int.Parse(icon.Split('|')[i]), int.Parse(inumber1.Split('|')[i]));
        }

        BaseUIAnimation.action.ShowProp(Ltype, LNum,panel.gameObject);

    } 

    //---勵內容---
    public void SendReward(int iOverResultiRewardID, int iOverResultiRewardCount)
    {
        // Ids with no branch below grant nothing, but still play the reward sound and hide
        // SignChina.
        if (iOverResultiRewardID == 1)
        {
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_spoon);
        }
        if (iOverResultiRewardID == 2)
        {
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_xipai);
        }
        if (iOverResultiRewardID == 3)
        {
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_brush);
        }
        if (iOverResultiRewardID == 4)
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

        if (iOverResultiRewardID == 6)
        {
            Singleton<UserManager>.Instance.AddcnGb(iOverResultiRewardCount);
        }

        if (iOverResultiRewardID == 7)
        {
            Singleton<UserManager>.Instance.addPower(iOverResultiRewardCount, true);//體力
            LevelSceneUI.action.RefreshUI();
        }

        if (iOverResultiRewardID == 8)
        {//無限生命
            // Each unit adds half a unit, so a count of 2 calls AddLoveInfinite(1.0).
            Singleton<UserManager>.Instance.AddLoveInfinite(0.5f*iOverResultiRewardCount);
        }
        if (iOverResultiRewardID ==13)//5星
        {
            Singleton<UserManager>.Instance.AddLove5(iOverResultiRewardCount);
        }
        if (iOverResultiRewardID ==12)//1星
        {
            Singleton<UserManager>.Instance.AddLove1(iOverResultiRewardCount);
        }
        SoundController.Sound.playNow("reward");
        // Unity's null test skips the hide when no LevelSceneUI is present.
        if (LevelSceneUI.action)
        {
            LevelSceneUI.action.SignChina.SetActive(false);
        }
    }

    IEnumerator IECloseUI()
    {
        yield return new WaitForSeconds(3);
        UI.Instance.ClosePanel();
    }
    //-------

}
