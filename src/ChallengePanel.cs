/*
 * Builds the challenge list from up to three challenge IDs saved in DataManager, cloning the
 * ChallengeObj template under ChallengeFather for each positive ID and adding a clone of NullObj
 * as a placeholder when fewer than three are built. setChallengeID must run before the clones are
 * made, since it fills the ID fields they read. AddNull can add the placeholder later if InitUI
 * left it out, and Resbtn2 passes a refresh to each created entry. CheckLBTime and SetLbTime drive
 * a 24-hour countdown on the second entry.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChallengePanel : ChallengePanelBase 
{
	public static ChallengePanel panel;
    public GameObject ChallengeFather;
    public GameObject ChallengeObj;
    public GameObject NullObj;
	// Use this for initialization
	public override void InitUI () 
	{
		panel = this;
        // Holds the clones by slot; slots whose ID is not positive stay null.
        tmp = new GameObject[3];
        setChallengeID();

        ChallengeObj.SetActive(false);

        int ga = 0;
        if (ChallengeID1 > 0)
        {
            ga++;
            tmp[0] = Instantiate(ChallengeObj);
            tmp[0].transform.SetParent(ChallengeFather.transform, false);
            ChallengeObjScript1 = tmp[0].GetComponent<ChallengeObj>();
            ChallengeObjScript1.InitObj(ChallengeID1, 1);
            tmp[0].SetActive(true);
        }
        if (ChallengeID2 > 0)
        {
            ga++;
            tmp[1] = Instantiate(ChallengeObj);
            tmp[1].transform.SetParent(ChallengeFather.transform, false);
            ChallengeObjScript2 = tmp[1].GetComponent<ChallengeObj>();
            ChallengeObjScript2.InitObj(ChallengeID2, 2);
            tmp[1].SetActive(true);
        }
        if (ChallengeID3 > 0)
        {
            ga++;
            tmp[2] = Instantiate(ChallengeObj);
            tmp[2].transform.SetParent(ChallengeFather.transform, false);
            ChallengeObjScript3 = tmp[2].GetComponent<ChallengeObj>();
            ChallengeObjScript3.InitObj(ChallengeID3, 3);
            tmp[2].SetActive(true);
        }
        // Both templates stay hidden; bnull records whether the placeholder was left out, which
        // AddNull checks.
        NullObj.SetActive(false);
        if (ga >= 3)
        {
            NullObj.SetActive(false);
            bnull = true;
        }
            
        else
        {
            GameObject NullObj1 = Instantiate(NullObj);
            NullObj1.transform.SetParent(ChallengeFather.transform, false);
            NullObj1.SetActive(true);

            bnull = false;
        } 
	}



    private GameObject[] tmp;
    private ChallengeObj ChallengeObjScript1;
    private ChallengeObj ChallengeObjScript2;
    private ChallengeObj ChallengeObjScript3;

    int ChallengeID1,ChallengeID2,ChallengeID3;
    public void setChallengeID()
    {
        // With DB_ChallengeOpen at 0 the three IDs are left unchanged, 0 on a new panel, so no
        // entry is built.
        int open = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeOpen", 0);
        if (open == 0)
            return;

        int getChallengeID = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID1", 0);
        if (getChallengeID > 0)
            ChallengeID1 = getChallengeID;

        getChallengeID = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID2", 0);
        if (getChallengeID > 0)
            ChallengeID2 = getChallengeID;

        getChallengeID = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID3", 0);
        if (getChallengeID > 0)
            ChallengeID3 = getChallengeID;

      

    }
    /// <summary>
    /// Stores the start time on the first call; while under 86400 s (24 h) have passed it shows the
    /// lock object on the second entry and starts the countdown with the time left. The coroutine
    /// runs on DDOLSingleton&lt;CoroutineController&gt; rather than on this panel, and
    /// ChallengeObjScript2 must exist.
    /// </summary>
    private void CheckLBTime() // gogle挑战 
    {
        int startTime = Singleton<DataManager>.Instance.GetDBKey("DB_sGoogleTime", 0);
        if (startTime == 0)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_sGoogleTime", Util.GetNowTime());
            startTime = Util.GetNowTime();
        }
        int nowTime = Util.GetNowTime();
        
        
        int passtime = nowTime - startTime;
        int totaltime = 86400;
        if (passtime < totaltime)
        {
            ChallengeObjScript2.jiesuo.SetActive(true);
            _xTime = totaltime - passtime;
            DDOLSingleton<CoroutineController>.Instance.StartCoroutine(SetLbTime());
        }

    }
    int _xTime = 0; //倒计时
    string sTime = string.Empty;
    public IEnumerator SetLbTime()
    {
        // Ticks once a second down to 0 inclusive, showing hours:minutes:seconds with two digits
        // each, so 3725 s shows "01:02:05"; the lock object is hidden after the loop.
        for (; _xTime >= 0; _xTime--)
        {
            System.TimeSpan _time = new System.TimeSpan(0, 0, _xTime);
            int _iF = _time.Minutes;
            int _iH = _time.Hours;
            int _iM = _time.Seconds;

            string sF = _iF + "";
            string sH = _iH + "";
            string sM = _iM + "";

            if (_iF < 10)
                sF = "0" + sF;
            if (_iH < 10)
                sH = "0" + sH;
            if (_iM < 10)
                sM = "0" + sM;

            // Unity's object check skips the update once the text object has been destroyed.
            if (ChallengeObjScript2.H24Text)
            {
                ChallengeObjScript2.H24Text.text = sH + ":" + sF + ":" + sM;
            }
            yield return new WaitForSeconds(1);
        }

        if (ChallengeObjScript2.jiesuo)
        {
            ChallengeObjScript2.jiesuo.SetActive(false);
        } 
    }

    bool bnull = true;
    /// <summary>
    /// Acts once after InitUI left the placeholder out, and adds it only if one of the three saved
    /// IDs is now 0, reading them fresh from DataManager rather than from the fields.
    /// </summary>
    public void AddNull() // 轮替效果
    {
        if (bnull)
        {
            bnull = false;
            int ChallengeID1=Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID1", 0);
            int ChallengeID2=Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID2", 0);
            int ChallengeID3=Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID3", 0);

            if (ChallengeID1 == 0 || ChallengeID2== 0 || ChallengeID3 == 0)
            {
                GameObject NullObj1 = Instantiate(NullObj);
                NullObj1.transform.SetParent(ChallengeFather.transform, false);
                NullObj1.SetActive(true);
            }
        } 
    }

    public void Resbtn2()
    {
        // Only entries that were created get the refresh.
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
}
