/*
 * Builds the challenge panel. OnStart reads the three stored slot IDs through setChallengeID and
 * clones the hidden ChallengeObj template once per nonzero ID. Each clone is initialised with its
 * slot number. When fewer than three cards exist, one empty placeholder card is added. Slot 2 also
 * gets a countdown overlay while less than a day has passed since a stored start time, and
 * SetLbTime updates its text once a second. Resbtn2 passes the greyed refresh state to every
 * created card, and Quit closes the panel after the button animation delay.
 */
using UnityEngine;
using System.Collections;

public class ChallengeUI : BaseUI {
    public GameObject Close_Btn;
    public static ChallengeUI action;
    public GameObject ChallengeFather;
    public GameObject ChallengeObj;
    public GameObject NullObj;
    GameObject[] tmp;
    ChallengeObj ChallengeObjScript1;
    ChallengeObj ChallengeObjScript2;
    ChallengeObj ChallengeObjScript3;
    string sTime = string.Empty;
    private int _xTime;

    int ChallengeID1;
    int ChallengeID2;
    int ChallengeID3;
    bool bnull = true;

    public override EnumUIType GetUIType()
    {
        return EnumUIType.ChallengeUI;
    }

    public override void OnStart()
    {
        action = this;

        tmp = new GameObject[3];
        //获取数据 写入3个页面
        setChallengeID();
        // The template itself stays hidden; only its clones are shown.
        ChallengeObj.SetActive(false);

        int ic = 0;
        if (ChallengeID1 > 0)
        {
            ic++;
            tmp[0] = Instantiate(ChallengeObj);
            tmp[0].transform.SetParent(ChallengeFather.transform, false);
            ChallengeObjScript1 = tmp[0].GetComponent<ChallengeObj>();
            ChallengeObjScript1.InitObj(ChallengeID1, 1);
            tmp[0].SetActive(true);
        }

        if (ChallengeID2 > 0)
        {
            ic++;
            tmp[1] = Instantiate(ChallengeObj);
            tmp[1].transform.SetParent(ChallengeFather.transform, false);
            ChallengeObjScript2 = tmp[1].GetComponent<ChallengeObj>();
            // Only slot 2 runs the countdown check, and it does so before its card is filled.
            CheckLBTime();
            ChallengeObjScript2.InitObj(ChallengeID2,2);
            tmp[1].SetActive(true);
        }

        if (ChallengeID3 > 0)
        {
            ic++;
            tmp[2] = Instantiate(ChallengeObj);
            tmp[2].transform.SetParent(ChallengeFather.transform, false);
            ChallengeObjScript3 = tmp[2].GetComponent<ChallengeObj>();
            ChallengeObjScript3.InitObj(ChallengeID3,3);
            tmp[2].SetActive(true);
        }

        NullObj.SetActive(false);
        // bnull true means no placeholder has been added, which lets AddNull add one later. With
        // fewer than three cards, the placeholder is added now and bnull is cleared.
        if (ic >= 3)
        {
            NullObj.SetActive(false);
            bnull = true;
        }
        else
        {
            GameObject obj = Instantiate(NullObj);
            obj.transform.SetParent(ChallengeFather.transform, false);
            obj.SetActive(true);
            bnull = false;
        }
    }


    //读取2个页面的时间 判断是否要开始倒计时
    private void CheckLBTime()
    {
        // The first call stores the current time under DB_sGoogleTime, and later calls measure
        // elapsed seconds from it. Example: stored 1000 and now 4600 give 3600 seconds elapsed and
        // a countdown of 86400 - 3600 = 82800.
        int iTemp = Singleton<DataManager>.Instance.GetDBKey("DB_sGoogleTime", 0);
        if (iTemp == 0)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_sGoogleTime", Util.GetNowTime());
            iTemp = Util.GetNowTime();
        }
        int now = Util.GetNowTime();
        int temp = now - iTemp;
        int uTemp = 24 * 60 * 60;
        if (temp < uTemp)
        {
            ChallengeObjScript2.jiesuo.SetActive(true);
            _xTime = uTemp - temp;
            // The coroutine runs on the CoroutineController instance rather than on this panel.
            DDOLSingleton<CoroutineController>.Instance.StartCoroutine(SetLbTime());
        }
    }

    public IEnumerator SetLbTime()
    {
        Debug.Log(_xTime);
        // Counts down to and including 0, so 00:00:00 is shown before the overlay is hidden. sH
        // holds hours, sF minutes and sM seconds, each padded to two digits, so 3725 seconds reads
        // 01:02:05. TimeSpan.Hours stays below 24, which holds because the remaining time is under
        // 86400.
        while (_xTime >= 0)
        {
            System.TimeSpan ts = new System.TimeSpan(0, 0, _xTime);
            int iF_ = ts.Minutes;
            int iH_ = ts.Hours;
            int iM_ = ts.Seconds;
            string sF = iF_ + string.Empty;
            string sH = iH_ + string.Empty;
            string sM = iM_ + string.Empty;

            if (iF_ < 10)
            {
                sF = "0" + sF;
            }
            if (iH_ < 10)
            {
                sH = "0" + sH;
            }
            if (iM_ < 10)
            {
                sM = "0" + sM;
            }
            // Unity's null check is false for destroyed objects, so the text and overlay stop
            // updating once those objects are gone.
            if (ChallengeObjScript2.H24Text)
            {
                ChallengeObjScript2.H24Text.text = sH + ":" + sF + ":" + sM;
            }
            _xTime = _xTime - 1;
            yield return new WaitForSeconds(1f);
        }

        if (ChallengeObjScript2.jiesuo)
        {
            ChallengeObjScript2.jiesuo.SetActive(false);
        }
    }

    public void AddNull()
    {
        // Adds at most one placeholder: only while bnull is still true and at least one slot key
        // reads 0.
        if (bnull)
        {
            bnull = false;

            int itemp1 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID1", 0);
            int itemp2 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID2", 0);
            int itemp3 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID3", 0);
            if (itemp1 == 0 || itemp2 == 0 || itemp3 == 0)
            {
                GameObject obj = Instantiate(NullObj);
                obj.transform.SetParent(ChallengeFather.transform, false);
                obj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 刷新按钮
    /// </summary>
    public void Resbtn2()
    {
        // Cards that were never created stay null and are skipped.
        if (ChallengeObjScript1 != null)
        {
            ChallengeObjScript1.Resbtn2();
        }
        if (ChallengeObjScript2 != null)
        {
            ChallengeObjScript2.Resbtn2();
        }
        if (ChallengeObjScript3 != null)
        {
            ChallengeObjScript3.Resbtn2();
        }
    }

    public void setChallengeID()
    {
        // While DB_ChallengeOpen is 0, all IDs stay 0, so OnStart creates no cards and only the
        // placeholder.
        int itemp6 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeOpen", 0);
        if(itemp6 == 0)
        {
            return;
        }

        int itemp1 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID1", 0);
        //按状态为1显示1  2显示2  3显示3
        if (itemp1 > 0)
        {
            ChallengeID1 = itemp1;
        }

        itemp1 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID2", 0);
        if (itemp1 > 0)
        {
            ChallengeID2 = itemp1;
        }
        else
        {
            // An empty slot 2 gets ID 21 once, guarded by the itmepChallengeID flag. That ID is
            // held only in memory and is not written to DB_ChallengeID2.
            int itemp2 = Singleton<DataManager>.Instance.GetDBKey("itmepChallengeID", 0);
            if (itemp2 == 0)
            {
                ChallengeID2 = 21;
                Singleton<DataManager>.Instance.SaveDBKey("itmepChallengeID", 1);
            }
            
        }

        itemp1 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID3", 0);
        if (itemp1 > 0)
        {
            ChallengeID3 = itemp1;
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void OnRelease()
    {
    }

    IEnumerator Call_Quit(float time)
    {
        yield return new WaitForSeconds(time);

        SoundController.Sound.playNow("button");
        LevelSceneUI.action.ResChallenge();
        CloseUI(false);
    }

    public void Quit()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        // Closing waits DataManager.btnAnimationTime after ClickButton starts the press animation.
        BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);
        StartCoroutine(Call_Quit(DataManager.btnAnimationTime));
    }
}
