/*
 * Runs the level-select map scene. Start reads saved state through DataManager, builds one map
 * page for each map index, turns the map button config into positions, scrolls the background to
 * the current level and moves the player icon toward a newly unlocked level. checkLoadEnd waits
 * until the map pages report that loading is done. After that, Update keeps only the pages near
 * the visible one active while the player scrolls. Other methods show at most one popup at a time
 * (sign-in, sale, skill gift or the Play panel), chosen from per-day and per-count keys kept with
 * GetDBKey/SaveDBKey. The static action field holds the live instance, so Start sets it before
 * InitMap and SetMapPos use it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using LitJson;
using Facebook.Unity;

public class LevelMapUI : MonoBehaviour
{
    /// <summary>
    /// Live instance, assigned in Start. checkLoadEnd polls its load counters, and other methods
    /// here reach the shared dictionaries and objects through it.
    /// </summary>
    public static LevelMapUI action = null;

    public Component    MapUISceneCamera;
    public GameObject	background;
    public GameObject   MapBase;
    public GameObject   MapFather;
    public GameObject	LevelSceneUI_Obj;


    /// <summary>
    /// Button positions indexed by level ID from 1 to iLevelMax, filled by InitBtnPos. Start
    /// allocates 551 slots, so index 0 stays empty and iLevelMax must be 550 or less.
    /// </summary>
    public Vector2[]    mapposTmp;
    public GameObject[] BtnObj = null;
    public GameObject	PeopleObj;
    public GameObject	PeopleObjIcon;
    public GameObject	NextLevelBtn;
    public GameObject	NextLevelPeopleParent;
    public GameObject	parUI_levelSelectObj;
    public GameObject	parUI_levelUnlockObj;
    public GameObject	TempSaveNowBtn;
    public GameObject	TempSaveNowPassBtn;
    public int			TempSaveNowPassStarCount;
    public GameObject	LeveStarAniObj;
    public GameObject[]	LBtnGameObj = null;

    public bool bplayui = true;

    /// <summary>
    /// Per-level lookups keyed by level ID. Start replaces them with empty dictionaries. SetMapPos
    /// reads DBtnID_PosV and MoveCandyPeople reads LocalDBtnID_PosV.
    /// </summary>
    public Dictionary<int, int> DBtnID_MapID = new Dictionary<int, int>();
    public Dictionary<int, Vector3> DBtnID_PosV = new Dictionary<int,Vector3>();
    public Dictionary<int, Vector3> LocalDBtnID_PosV = new Dictionary<int, Vector3>();
    public List<SelcetLevel>	LBtnScript = new List<SelcetLevel>();
	public List<MapRewardBtnScript>	LRewardBtnScript = new List<MapRewardBtnScript>();
	public GameObject	MaxMapFather;
    public GameObject	mapScroll;

    bool bOpenNewLevel;

    /// <summary>
    /// Index of the map page currently nearest the view. Pages from mapIndex-2 to mapIndex+1 stay
    /// active once loading ends.
    /// </summary>
    int mapIndex;

    /// <summary>
    /// mapInitEnd lets Update start paging after Start finishes. mapLoadEnd lets Update enforce the
    /// active-page window after checkLoadEnd succeeds.
    /// </summary>
    bool mapInitEnd = false;
    bool mapLoadEnd = false;

    public List<MapBaseScript>    LMapBaseScript;

    /// <summary>
    /// This class only compares these two counters. Loading counts as finished when they are equal
    /// and not zero.
    /// </summary>
    public int    mapLoadCount;

    public int    mapLoadEndCount;

    static FacebookDelegate<IGraphResult> vk;
    static FacebookDelegate<IGraphResult> vl;
    bool bload = true;
    // Use this for initialization
    void Start ()
    {
		// The VIP checks run first so that bvip, bvipcn, ResTime and iLoveMaxAll are set before
		// any popup logic reads them. A nonzero BUFAPay key is passed to PayManager as a reward ID
		// string.
		checkVipState ();
		if (InitGame.isChina) 
		{
			checkVipStateCN ();
			int stre = Singleton<DataManager>.Instance.GetDBKey("BUFAPay",0);
			if(stre!=0)
			{
                PayManager.pay.onPaySuccessChinaRewardID(stre.ToString());
			}
		}

        mapposTmp = new Vector2[551];
        bOpenNewLevel = Singleton<UserManager>.Instance.OpenNewLevel;
        DBtnID_MapID = new Dictionary<int, int>();
        DBtnID_PosV = new Dictionary<int,Vector3>();
        LocalDBtnID_PosV = new Dictionary<int, Vector3>();
        LBtnScript = new List<SelcetLevel>();
		LRewardBtnScript = new List<MapRewardBtnScript>();
        // One slot per level. It is allocated here because Start runs before any button is stored.
        BtnObj = new GameObject[DataManager.iLevelMax];
        InitBtnPos();
		
		// action is set before InitMap, SetMapPos and MoveCandyPeople, which all reach shared data
		// through it.
		action = this;
		// The range is inclusive, so this creates iMapSize pages, and LMapBaseScript[0] holds page
		// 1.
		InitMap (1, DataManager.iMapSize, false);
        SetBtnToMaxMap();

        // SetMapPos and MoveCandyPeople come after InitMap because they read the button position
        // dictionaries.
        SetMapPos();

		MoveCandyPeople ();

        RectTransform background_rt = background.transform.GetComponent<RectTransform>();
        // The background is 720 wide and 1280 per page, so 10 pages give a height of 12800.
        background_rt.sizeDelta = new Vector2(720, DataManager.iMapSize * 1280);

		// CheckUpdate may already call in_map_openSale through OpenSign. Once that call has saved
		// DB_in_map_openSale as 1, the call on the next line returns early.
		if (!InitGame.isChina)
            CheckUpdate();
        in_map_openSale();

        showBanner();
        ChinaOpenUI();
        mapInitEnd = true;
        StartCoroutine(checkLoadEnd());
    }

    /// <summary>
    /// Polls every 0.1 seconds instead of blocking the frame. It ends only when both load counters
    /// match and are nonzero.
    /// </summary>
    IEnumerator checkLoadEnd()
    {
        LoadingSceneUI.action.HideLoadingSceneUI();
        bool isok = false;

        while (!isok)
        {
            yield return new WaitForSeconds(0.1f);
            if (action &&  action.mapLoadCount == action.mapLoadEndCount && action.mapLoadCount != 0)
            {
                isok = true;
            }
        }

        mapLoadEnd = isok;


		// Vertical scrolling turns on only after every page has loaded. Disabling the
		// GridLayoutGroup keeps the layout from moving the pages again when some of them are
		// deactivated below.
		mapScroll.GetComponent<ScrollRect>().vertical =   true; 
		background.GetComponent<GridLayoutGroup>().enabled=false;

        for (int i = 0; i < DataManager.iMapSize; i++)
        {
            // Keeps a four-page window. For example, with mapIndex 5, pages 3, 4, 5 and 6 stay
            // active.
            if (i >= mapIndex - 2 && i <= mapIndex + 1)    
                continue;

            LMapBaseScript[i].gameObject.SetActive(false);
        }

        LoadingSceneUI.action.HideLoadingSceneUI();

    }




    /// <summary>
    /// Runs only when isChina is set. The sign-in UI wins if the player has passed level 6 or
    /// later, today's DB_GGQianDaoBooL key is 0, and the internet date string matches the local
    /// yyyyMMdd date. Otherwise the sale logic runs. Both paths start after a 0.2-second delay on
    /// CoroutineController.
    /// </summary>
    void ChinaOpenUI()
    {
        if (InitGame.isChina)
        {
            string str1 = Util.GetNowTime_Day();
            int ikey1 = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL" + str1, 0);
            if (Singleton<UserManager>.Instance.iNowPassLevelID >= 6 && ikey1 == 0)
            {
                string str3 = Util.getInterNetTime();
                string str4 = System.DateTime.Now.ToString("yyyyMMdd");
                if (str3 == str4)
                {
                    DDOLSingleton<CoroutineController>.Instance.StartCoroutine(IEOpenSignChinaUI());
                    return;
                }
            }
            DDOLSingleton<CoroutineController>.Instance.StartCoroutine(IEOpenChinaLogic());
        }
    }

    /// <summary>
    /// Maps a reward ID to a grant. IDs 1–5 and 9–11 give skills, 6 gives gold with an icon effect,
    /// 7 gives power and refreshes LevelSceneUI, and 8 passes 0.5 × count to AddLoveInfinite (a
    /// count of 4 gives 2.0). Any other ID grants nothing, but the reward sound still plays.
    /// </summary>
    public void SendReward(int iOverResultiRewardID, int iOverResultiRewardCount)
    {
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
        if(iOverResultiRewardID == 9)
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
            Singleton<UserManager>.Instance.addGold(iOverResultiRewardCount);
			StartCoroutine(LevelSceneUI.action.CreateGoldIcon(iOverResultiRewardCount));
        }
        if (iOverResultiRewardID == 7)
        {
            Singleton<UserManager>.Instance.addPower(iOverResultiRewardCount, true);
            LevelSceneUI.action.RefreshUI();
        }
		if(iOverResultiRewardID == 8)
		{
			Singleton<UserManager> .Instance.AddLoveInfinite (0.5f* iOverResultiRewardCount);
		}
		SoundController.Sound.playNow("reward");
    }
    public IEnumerator IEOpenSignChinaUI()
    {
        yield return new WaitForSeconds(0.2f);
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.SignChinaUI);
    }
    public IEnumerator IEOpenChinaLogic()
    {
        yield return new WaitForSeconds(0.2f);
        OpenChinaLogic();
    }
    /// <summary>
    /// 开启弹出框逻辑
    /// </summary>
    public void OpenChinaLogic()
    {
        string str1 = Util.GetNowTime_Day();
        // Requires the player to be past level 20, the first map visit in this run
        // (bFirstLoginMap), and fewer than 2 opens today as counted by AddOpen. Clearing
        // bFirstLoginMap stops a second popup until that flag is set again.
        if (Singleton<UserManager>.Instance.iNowPassLevelID > 20 && Singleton<DataManager>.Instance.bFirstLoginMap && Singleton<DataManager>.Instance.GetDBKey("OpenChinaLogic1" + str1, 0) < 2)
        {
            Singleton<DataManager>.Instance.bFirstLoginMap = false;
            // Loops over six slots that map onto three offers: 1 and 4 use BUYLB3, 2 and 5 use
            // BUYLB10, 3 and 6 use BUYLB9. SetLogiclast only stores 1–3, so slots 4–6 are never
            // skipped. For example, with last1=2 and last2=1, slot 3 tries BUYLB9. If that is
            // already bought, slot 4 offers BUYLB3 again.
            for (int i = 1; i <= 6; i++)
            {
                if (Singleton<DataManager>.Instance.GetDBKey("OpenChinaLogiclast1", 0) == i)
                    continue;
                if (Singleton<DataManager>.Instance.GetDBKey("OpenChinaLogiclast2", 0) == i)
                    continue;
                if (i == 1 || i == 4)
                {
                    if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB3", 0) == 0)
                    {
                        AddOpen();
                        Singleton<DataManager>.Instance.iSaleKey = 3;
                        SetLogiclast(1);
                        Singleton<UIManager>.Instance.OpenUI(EnumUIType.SaleChinaUI);
                        return;
                    }
                }
                if (i == 2 || i == 5)
                {
                    if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB10", 0) == 0)
                    {
                        AddOpen();
                        Singleton<DataManager>.Instance.iSaleKey = 10;
                        SetLogiclast(2);
                        Singleton<UIManager>.Instance.OpenUI(EnumUIType.SaleChinaUI);
                        return;
                    }
                }
                if (i == 3 || i == 6)
                {
                    if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB9", 0) == 0)
                    {
                        AddOpen();
                        SetLogiclast(3);
                        Singleton<DataManager>.Instance.iSaleKey = 9;
                        Singleton<UIManager>.Instance.OpenUI(EnumUIType.SaleChinaUI);
                        return;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Keeps a two-entry history of the offers shown, with the newest in last1. A stored 0 means
    /// the slot is empty, so the first call only fills last1. Later calls shift last1 into last2
    /// before writing.
    /// </summary>
    void SetLogiclast(int index)
    {
        if (Singleton<DataManager>.Instance.GetDBKey("OpenChinaLogiclast1", 0) == 0)
        {
            Singleton<DataManager>.Instance.SaveDBKey("OpenChinaLogiclast1", index);
        }
        else
        {
            Singleton<DataManager>.Instance.SaveDBKey("OpenChinaLogiclast2", Singleton<DataManager>.Instance.GetDBKey("OpenChinaLogiclast1", 0));
            Singleton<DataManager>.Instance.SaveDBKey("OpenChinaLogiclast1", index);
        }
    }
    /// <summary>
    /// Increments today's open counter. The key includes today's day string, so each day starts
    /// counting from 0.
    /// </summary>
    public void AddOpen()
    {
        string str1 = Util.GetNowTime_Day();
        int ikey1 = Singleton<DataManager>.Instance.GetDBKey("OpenChinaLogic1" + str1, 0);
        Singleton<DataManager>.Instance.SaveDBKey("OpenChinaLogic1" + str1, ikey1 + 1);
    }
	/// <summary>
	/// A zero dbVipOpenTime means VIP was never opened. Otherwise VIP is active while
	/// dbVipCloseTime is later than Util.GetNowTime. When it has expired, PayManager.GuoQiVip is
	/// called, and on Android with b_isGoolge the current activity is asked to queryVip through
	/// UnityPlayer.currentActivity.
	/// </summary>
	void checkVipState()
	{
        int sess = Singleton<DataManager>.Instance.GetDBKey("dbVipOpenTime", 0);
        if (sess == 0)
        {
            Singleton<DataManager>.Instance.bvip = false;
        }
        else
        {
            int tim = Util.GetNowTime();
            int vipSess = Singleton<DataManager>.Instance.GetDBKey("dbVipCloseTime", 0);
            if (vipSess>tim)
            {
                Singleton<DataManager>.Instance.bvip = true;
            }
            else
            {
					PayManager.pay.GuoQiVip ();
					if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge) 
					{
						AndroidJavaClass AndroidPluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						AndroidPluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						AndroidJavaObject jo = AndroidPluginClass.GetStatic<AndroidJavaObject>("currentActivity");
						jo.Call("queryVip");
					}
            }
        }
	}
	/// <summary>
	/// An unset CnVipOverTime (0) and an expired one end the same way. Active status halves ResTime
	/// from 300 to 150 and raises iLoveMaxAll from 30 to 35.
	/// </summary>
	void checkVipStateCN()
	{
		int sess = Singleton<DataManager>.Instance.GetDBKey("CnVipOverTime", 0);
		if(sess == 0)
		{
			Singleton<DataManager>.Instance.bvipcn = false;
			Singleton<LevelManager>.Instance.ResTime = 300;
			Singleton<DataManager> .Instance.iLoveMaxAll =30;
		}else{
			int tim = Util.GetNowTime();
			int vipSess = Singleton<DataManager>.Instance.GetDBKey("CnVipOverTime", 0);
			if(vipSess>tim)
			{
				Singleton<DataManager>.Instance.bvipcn = true;
				Singleton<LevelManager>.Instance.ResTime = 150;
				Singleton<DataManager>.Instance.iLoveMaxAll  = 35;
			}else{
				Singleton<DataManager>.Instance.bvipcn = false;
				Singleton<LevelManager>.Instance.ResTime = 300;
				Singleton<DataManager>.Instance.iLoveMaxAll = 30;
			}
		}
	}
    public void LevelMapUpdate()
    {
        RePlay();
    }
    public void showBanner()
    {
        // Shows a banner only on Android with b_isGoolge set, not when db_ADFree is 1, and only
        // once the passed level is 23 or higher.
        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("db_ADFree", 0) == 1 || Singleton<UserManager>.Instance.iNowPassLevelID < 23)
                return;
            AndroidJavaClass AndroidPluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidPluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = AndroidPluginClass.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showBanner");
        }
    }
    public void CheckUpdate()
    {
        OpenSign();
    }
    /// <summary>
    /// A VIP player who has no DB_RewardVIP_ key for today gets the daily VIP reward UI. Non-VIP
    /// players fall through to the sale popup.
    /// </summary>
    public void CheckVip()
    {
        if(Singleton<DataManager>.Instance.bvip)
        {
            string date = Util.GetNowTime_Day();
            int iVIP1 = Singleton<DataManager>.Instance.GetDBKey("DB_RewardVIP_" + date, 0);
            if (iVIP1 == 0)
            {
                Singleton<UIManager>.Instance.OpenUI(EnumUIType.VipReward2UI);
            }
        }
        else
        {
            in_map_openSale();
        }
    }
    /// <summary>
    /// Opens the sign panel after a 1-second delay if today's DB_Sgin_ key is 0 and the player has
    /// passed level 19 or later. Otherwise it tries the sale popup.
    /// </summary>
    public void OpenSign()
    {
        string date = Util.GetNowTime_Day();
        int iSginKey = Singleton<DataManager>.Instance.GetDBKey("DB_Sgin_" + date, 0);
        if (iSginKey == 0 && Singleton<UserManager>.Instance.iNowPassLevelID >= 19)
        {
            StartCoroutine(IEOpenSig());
        }
        else
        {
            in_map_openSale();
        }
    }
    IEnumerator IEOpenSig()
    {
        yield return new WaitForSeconds(1);
        UI.Instance.OpenPanel(UIPanelType.Sign, null);
    }
    public void in_map_openSale()
    {
        if (InitGame.isChina)
        {
            return;
        }
        if (Singleton<UserManager>.Instance.iNowPassLevelID < 26)
        {
            return;
        }
        // DB_in_map_openSale is saved as 1 before any branch is taken. So this logic shows at most
        // one choice for as long as that key stays 1, even when that choice opens nothing.
        int inkey = Singleton<DataManager>.Instance.GetDBKey("DB_in_map_openSale", 0);
        if (inkey == 1)
        {
            return;
        }
        int payiSale = Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_499_02", 0);
        Singleton<DataManager>.Instance.SaveDBKey("DB_in_map_openSale", 1);
        if (FaceBookApi.Action.bLoginState())
        {
            if (payiSale == 1)
            {
                // Random.Range with ints excludes the upper bound, so this yields 1–99. A value of
                // 50 or less gives 50 chances in 99 of LoveSale, and only on the calls where
                // GetOpenCount(1) returns true.
                int iFBSale = Random.Range(1, 100);
                if (GetOpenCount(1))
                {
                    if (iFBSale <= 50)
                    {
                        UI.Instance.OpenPanel(UIPanelType.LoveSale, null);
                    }
                }
                else
                {
                    FaceBookApi.Action.Invite();
                }

            }
            else
            {
                if (GetOpenCount(2))
                {
                    UI.Instance.OpenPanel(UIPanelType.SuperSale, null);
                }
            }

        }
        else
        {
            if (payiSale == 1)
            {
                if (GetOpenCount(2))
                {
                    UI.Instance.OpenPanel(UIPanelType.LoveSale, null);
                }
                else
                {
                    UI.Instance.OpenPanel(UIPanelType.Friends, null);
                }
            }
            else
            {
                // This yields 1–3999. Values 1–999 open LoveSale, 1000–1999 SuperSale, 2000–2999
                // BuyDaojuLb1 and 3000–3999 BuyDaojuLb2.
                int iFBSale = Random.Range(1, 4000);
                if (GetOpenCount(1))
                {
                    if (iFBSale < 1000)
                    {
                        UI.Instance.OpenPanel(UIPanelType.LoveSale, null);
                    }
                    else if (iFBSale < 2000)
                    {
                        UI.Instance.OpenPanel(UIPanelType.SuperSale, null);
                    }
                    else if (iFBSale < 3000)
                    {
                        UI.Instance.OpenPanel(UIPanelType.BuyDaojuLb1, null);
                    }
                    else if (iFBSale <= 4000)
                    {
                        UI.Instance.OpenPanel(UIPanelType.BuyDaojuLb2, null);
                    }

                }
                else
                {
                    UI.Instance.OpenPanel(UIPanelType.Friends, null);
                }
            }
        }
    }
    /// <summary>
    /// A cyclic counter stored per key. 0 returns true and stores 1. Then 1→2 and 2→3 return false,
    /// and 3→4 wraps to 0 and returns false. So the pattern is true, false, false, false, true and
    /// so on. Counters 1 and 2 are shared by every branch that uses them.
    /// </summary>
    public bool GetOpenCount(int i)
    {
        int iValue = Singleton<DataManager>.Instance.GetDBKey("DB_MapCount_" + i, 0);
        if (iValue == 0)
        {
            iValue++;
            Singleton<DataManager>.Instance.SaveDBKey("DB_MapCount_" + i, iValue);
            return true;
        }
        else
        {
            iValue++;
            if (iValue == 4)
            {
                iValue = 0;
            }
            Singleton<DataManager>.Instance.SaveDBKey("DB_MapCount_" + i, iValue);
            return false;
        }
    }
    public void SetBtnToMaxMap()
    {
    }
    /// <summary>
    /// Uses up the bReplay flag so the Play panel opens only once for each time the flag is set.
    /// </summary>
    void RePlay()
    {
        if (Singleton<DataManager>.Instance.bReplay)
        {
            Singleton<DataManager>.Instance.bReplay = false;
            UI.Instance.OpenPanel(UIPanelType.Play, null);
            return;
        }
    }
    /// <summary>
    /// Keeps polling every 0.1 seconds while LevelSceneUI_Obj is null. Toggling the object off and
    /// on reruns its OnDisable and OnEnable handlers.
    /// </summary>
    IEnumerator IEShowLevelSceneUI()
    {
        yield return new WaitForSeconds(0.1f);

        while (true)
        {
            yield return new WaitForSeconds(0.1f);

            if (LevelSceneUI_Obj)
            {
                LevelSceneUI_Obj.SetActive(false);
                LevelSceneUI_Obj.SetActive(true);
                break;
            }
        }
    }

    void SetMapPos()
    {
        // Passed level 3 or below, or any level beyond iLevelMax, leaves the background where it
        // is.
        if (Singleton<UserManager>.Instance.iNowPassLevelID <= 3)
        {
            return;
        }
        if (Singleton<UserManager>.Instance.iNowPassLevelID > DataManager.iLevelMax)
        {
            return;
        }

        int mapindex = int.Parse(Singleton<DataManager>.Instance.dDataMapBtnConf[Singleton<UserManager>.Instance.iNowPassLevelID.ToString()]["mapid"]);
        mapIndex = mapindex;


        Vector3 pos = action.DBtnID_PosV[Singleton<UserManager>.Instance.iNowPassLevelID];
        float y = pos.y;
        // Example: mapid 2 with the button at y=400 gives y = 1280 − 400 + 360 = 1240 and yy = −3
        // × 1280 = −3840. The background then sits at (−360, −2600).
        y = 1280-y;
        y += 360;

		float yy = (mapindex + 1) * 1280;
        yy *= -1f;
        background.transform.localPosition = new Vector3(-360, yy+y, 0);

        RectTransform background_rt = background.transform.GetComponent<RectTransform>();
        background_rt.sizeDelta = new Vector2(720, DataManager.iMapSize * 1280);
    }
    void MoveCandyPeople()
    {             
        // OpenNewLevel is cleared here, so the move animation plays once per unlock. Nothing
        // happens if the passed level is already the last one.
        if (Singleton<UserManager>.Instance.OpenNewLevel)
        {
            if (Singleton<UserManager>.Instance.iNowPassLevelID >= DataManager.iLevelMax)
            {
                return;
            }
            Singleton<UserManager>.Instance.OpenNewLevel = false;

            // Passing true keeps the icon's world position while it changes parent, so the tween
            // starts from where the icon is on screen.
            PeopleObjIcon.transform.SetParent(action.NextLevelPeopleParent.transform,true);

            Vector3 pos = action.LocalDBtnID_PosV[Singleton<UserManager>.Instance.iNowPassLevelID + 1];
            // The target is the next level's button shifted by (120, 10), so the icon sits beside
            // the button instead of on top of it.
            pos += new Vector3(100 + 20, 10, 0);
            

            Vector3 oldPos = PeopleObjIcon.transform.localPosition;
            // A start point more than 800 units from the target is moved down one 1280-tall page.
            // This handles an icon that was placed relative to the previous page.
            if ((oldPos - pos).magnitude > 800)
            {
                oldPos -= new Vector3(0, 1280, 0);
                PeopleObjIcon.transform.localPosition = oldPos;
            }
            Vector3[] pathPoints = { pos };
            // bLevelMoveing stays true until IEOPENUI clears it 0.7 seconds after the tween
            // completes.
            Singleton<DataManager>.Instance.bLevelMoveing = true;
            DG.Tweening.ShortcutExtensions.DOLocalPath(PeopleObjIcon.transform, pathPoints, 1f * 1f, pathType: PathType.CatmullRom, pathMode: PathMode.TopDown2D, resolution: 20).SetEase(Ease.InSine).OnComplete(() =>
            {
                OpenNextLevelBtn();
            });
            SelcetLevel ss = TempSaveNowPassBtn.GetComponent<SelcetLevel>();
            ss.StarAni(TempSaveNowPassStarCount);
        }
    }
    public void OpenNextLevelBtn()
    {
        // The next level's button type comes from dDataLevelSelect, and defaults to 1 past the end
        // of that table. Type 8 uses a 120×129 sprite and other types use 106×99. For example,
        // type 3 loads "Img/btn1/Btn3".
        int nowLvId = Singleton<UserManager>.Instance.iNowPassLevelID + 1;

        int selBtnT = 1;
        if (nowLvId > Singleton<DataManager>.Instance.dDataLevelSelect.Count)
        {
            selBtnT = 1;
        }
        else
        {
            selBtnT = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect["" + nowLvId]["type"].ToString());
        }
        Image iii = action.NextLevelBtn.transform.GetComponent<Image>();
        if (selBtnT == 8)
        {
            iii.sprite =  Util.GetResourcesSprite("Img/btn1/Btn" + selBtnT,120,129);
        }
        else
        {
            iii.sprite = Util.GetResourcesSprite("Img/btn1/Btn" + (selBtnT), 106, 99);
        }

        DataManager.iSelectNowLv = nowLvId;
        LevelManager.isNetLoadOver = false;
        Singleton<LevelManager>.Instance.iLevelIndex = nowLvId;

        
        SoundController.Sound.playNow("ui_level_unlock");

        GameObject lul = GameObject.Instantiate(parUI_levelUnlockObj) as GameObject;
        // The position is set while the effect has no parent, so SetParent with worldPositionStays
        // false leaves it at local (0, 15, 0) under TempSaveNowBtn.
        lul.transform.position = new Vector3(0, 15, 0);
        lul.transform.SetParent(TempSaveNowBtn.transform, false);


        GameObject lsul = GameObject.Instantiate(action.parUI_levelSelectObj) as GameObject;
        lsul.transform.position = new Vector3(0, 15, 0);
        lsul.transform.SetParent(TempSaveNowBtn.transform, false);

        DDOLSingleton<CoroutineController>.Instance.StartCoroutine(IEOPENUI());
    }
    /// <summary>
    /// Shows the first popup that applies, in this order: skill gift, new sale, sign-in, one-off
    /// sale, sale logic, then the Play panel. Branches that open a sale or sign-in end here. The
    /// skill branch waits 3 seconds and then, like the Play branch, waits for PlayUI.action.
    /// </summary>
    IEnumerator IEOPENUI()
    {
        yield return new WaitForSeconds(0.7f);
        Singleton<DataManager>.Instance.bLevelMoveing = false;
        if (open_skill())
        {
            yield return new WaitForSeconds(3);
        }
        else if (open_NewLB())
        {
            yield break;
        }
        else if (open_NewSIG())
        {
            yield break;
        }
        else if (open_yiyuantehui())
        {
            yield break;
        }
        else if (open_LBLogic())
        {
            yield break;
        }
        else
        {
            UI.Instance.OpenPanel(UIPanelType.Play, null);
        }
        bool bWait = true;
        // Setting bplayui to false skips the PlayUI wait once. It is reset to true at the end.
        if (bplayui)
        {
            while (bWait)
            {
                yield return new WaitForSeconds(0.1f);
                if (PlayUI.action)
                {
                    PlayUI.action.gameObject.SetActive(false);
                    PlayUI.action.gameObject.SetActive(true);
                    bWait = false;
                }
            }
        }
        bplayui = true;
    }
    /// <summary>
    /// Uses the same conditions as ChinaOpenUI and OpenSign, but opens the UI immediately and
    /// returns whether it opened. That return value stops IEOPENUI from trying lower-priority
    /// popups.
    /// </summary>
    public bool open_NewSIG()
    {
        if (InitGame.isChina)
        {
            string str1 = Util.GetNowTime_Day();
            int ikey1 = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL" + str1, 0);
            if (Singleton<UserManager>.Instance.iNowPassLevelID >= 6 && ikey1 == 0)
            {
                string str3 = Util.getInterNetTime();
                string str4 = System.DateTime.Now.ToString("yyyyMMdd");
                if (str3 == str4)
                {
                    Singleton<UIManager>.Instance.OpenUI(EnumUIType.SignChinaUI);
                    return true;
                }
            }
            return false;
        }

        string sdate1 = Util.GetNowTime_Day();
        int sSginKey = Singleton<DataManager>.Instance.GetDBKey("DB_Sgin_" + sdate1, 0);
        if (sSginKey == 0 && Singleton<UserManager>.Instance.iNowPassLevelID >= 19)
        {
            UI.Instance.OpenPanel(UIPanelType.Sign, null);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Shows the sale with key 3 once the player has passed level 9, until BUYLB3 has been bought.
    /// </summary>
    public bool open_yiyuantehui()
    {
        if (!InitGame.isChina)
        {
            return false;
        }
        if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB3", 0) > 0)
        {
            return false;
        }
        if (Singleton<UserManager>.Instance.iNowPassLevelID >= 9)
        {
            Singleton<DataManager>.Instance.iSaleKey = 3;

            Singleton<UIManager>.Instance.OpenUI(EnumUIType.SaleChinaUI);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Shows the sale with key 5 for every passed level of 1 or more until BUYLB5 has been bought.
    /// It comes before open_NewSIG and open_yiyuantehui in IEOPENUI, so it takes priority over
    /// both.
    /// </summary>
    public bool open_NewLB()
    {
        #region open_LB
        if (!InitGame.isChina)
        {
            return false;
        }
        if (Singleton<UserManager>.Instance.iNowPassLevelID < 1)
        {
            return false;
        }
        if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB5", 0) > 0)
        {
            return false;
        }
        Singleton<DataManager>.Instance.iSaleKey = 5;
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.SaleChinaUI);
        return true;
        #endregion
    }
    public bool open_LBLogic()
    {
        return false;
    }
    public bool open_skill()
    {
        int sLevel = Singleton<UserManager>.Instance.iNowPassLevelID;
        if (sLevel == 3 || sLevel == 5 || sLevel == 8 || sLevel == 11 || sLevel == 14 ||
            sLevel == 7 || sLevel == 13 || sLevel == 17)
        {
            int SKillid = 1;
            if (sLevel == 3)    SKillid = 1;
            if (sLevel == 5)    SKillid = 4;
            if (sLevel == 8)    SKillid = 3;
            if (sLevel == 11)    SKillid = 2;
            if (sLevel == 14)    SKillid = 5;

            if (sLevel == 7)    SKillid = 9;
            if (sLevel == 13)    SKillid = 10;
            if (sLevel == 17)    SKillid = 11;
            // IDs 1–5 return false here, so only levels 7, 13 and 17 (IDs 9, 10 and 11) go on. For
            // example, level 13 checks the key "DB_SkillOpen_10".
            if (SKillid <= 5)
            {
                return false;
            }
            int iiCiShu1 = Singleton<DataManager>.Instance.GetDBKey("DB_SkillOpen_" + SKillid, 0);
            if (iiCiShu1 == 1)
            {
                // The key is reset to 0, so each gift is given once for each time the key is set
                // to 1.
                Singleton<DataManager>.Instance.SaveDBKey("DB_SkillOpen_" + SKillid, 0);

                if (SKillid == 4)
                {
                    SKillid = 2;
                }
                else if (SKillid == 2)
                {
                    SKillid = 4;
                }

                Singleton<DataManager>.Instance.FreeDropsCount = 1;
                ShowSkillIcon(SKillid, true);
                return true;
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// Hides the reward icon at the index equal to the passed level ID, so LRewardBtnScript must be
    /// at least that long.
    /// </summary>
    public void ShowSkillIcon(int iSkillID, bool bHideRewardIcon = false)
    {
        int iLv = Singleton<UserManager>.Instance.iNowPassLevelID;
        action.LRewardBtnScript[iLv].HideRewardIcon();
        Singleton<DataManager>.Instance.FreeDropsID = iSkillID;
        UI.Instance.OpenPanel(UIPanelType.FreeDrops, null);
        
    }
    public void ShowSkillIconForSuperSaleUI(int iSkillID)
    {
        Singleton<DataManager>.Instance.FreeDropsID = iSkillID;
        Singleton<DataManager>.Instance.FreeDropsCount = 1;
        UI.Instance.OpenPanel(UIPanelType.FreeDrops, null);
    }

    /// <summary>
    /// With bUpdate set, it destroys the current level buttons and the reward buttons at the same
    /// indexes. It then re-initialises pages iStartIndex through iEndIndex−1 (exclusive end)
    /// through LMapBaseScript[i−1]. Without bUpdate, it creates pages iStartIndex through iEndIndex
    /// (inclusive) and leaves MaxMapFather on the last one created.
    /// </summary>
    public void InitMap(int iStartIndex, int iEndIndex, bool bUpdate = false)
    {
        if (LMapBaseScript == null)
        {
            LMapBaseScript = new List<MapBaseScript>();
        }
        if (bUpdate)
        {
            for (int i = 0; i < action.LBtnScript.Count; i++)
            {
                if (action.LBtnScript[i] != null)
                {
                    action.LBtnScript[i].DesMe();
                    Destroy(action.LBtnScript[i]);
                    Destroy(action.LBtnScript[i].thisobj);

                    if (action.LRewardBtnScript[i])
                    {
                        action.LRewardBtnScript[i].DesMe();
                    }
                    if (action.LRewardBtnScript[i])
                        Destroy(action.LRewardBtnScript[i]);

                    if (action.LRewardBtnScript[i])
                        Destroy(action.LRewardBtnScript[i].thisobj);
                }
            }
            action.LBtnScript = new List<SelcetLevel>();
            action.LRewardBtnScript = new List<MapRewardBtnScript> ();
            for (int i = iStartIndex; i < iEndIndex; i++)
            {
                LMapBaseScript[i - 1].InitBtn(i, true);
            }
        }
        else
        {
            for (int i = iStartIndex; i <= iEndIndex; i++)
            {
                GameObject obj = GameObject.Instantiate(MapBase) as GameObject;
                obj.transform.SetParent(MapFather.transform, false);
                obj.SetActive(true);

                MapBaseScript mmm = obj.GetComponent<MapBaseScript>();
                mmm.SetMapBg(mapScroll, i, 1);
                mmm.InitBtn(i, false);

                MaxMapFather = obj;
                LMapBaseScript.Add(mmm);
            }
        }
    }
    /// <summary>
    /// Converts config coordinates to positions centred on a 720×1280 page: x − 360 and 640 − y.
    /// For example, level 80 with config (500, 200) becomes (140, 440 − 30) = (140, 410). Every
    /// level from 1 to iLevelMax needs "x" and "y" entries.
    /// </summary>
    public void InitBtnPos()
    {
        for (int i = 1; i <= DataManager.iLevelMax; i++)
        {
            int iX = int.Parse(Singleton<DataManager>.Instance.dDataMapBtnConf[i.ToString()]["x"]);
            iX -= 360;
            int iY = int.Parse(Singleton<DataManager>.Instance.dDataMapBtnConf[i.ToString()]["y"]);
            iY = 640 - iY;
            if (i >= 79 && i <= 90)
            {
                iY -= 30;
            }
            else if (i >= 91 && i <= 100)
            {
                iY -= 20;
            }
            else if (i > 430)
            {
                iY -= 20;
            }

            mapposTmp[i] = new Vector2(iX, iY);
        }
    }
    void Update()
    {
		// A null hit or a hit on a "ClickRewardIcon" object returns from Update, so paging and the
		// network check are skipped for that frame.
		if (Input.GetMouseButtonDown (0)) {
			GameObject	Pointer = TouchChecker(Input.mousePosition);

			if (Pointer == null)
				return;

			if(Pointer.name.LastIndexOf ("ClickRewardIcon")>=0)
			{
				Debug.Log ("Pointer.name=" + Pointer.name);
				return;
			}
			
		}

		if (background && mapInitEnd) 
		{
			// Computes the page from scroll depth. (int)detalY is cast before the integer
			// division, so a background y of −2600 gives (2600 + 640) / 1280 = 2.
			float detalY = Mathf.Abs( background.transform.localPosition.y) + 640;

			int tttt = (int)detalY / (1280);

			// Moving down a page activates the page after the new index and refreshes its
			// background with mode 1. The branch below does the same for the page before, with
			// mode 2.
			if(tttt>=mapIndex+1 )
			{
				mapIndex = tttt;
				if(mapIndex+1<LMapBaseScript.Count)
				{
					LMapBaseScript[mapIndex+1].gameObject.SetActive(true);
					LMapBaseScript [mapIndex + 1].UpBG (mapScroll,1);
				}
			}

			if(tttt<=mapIndex-1 )
			{
				mapIndex = tttt;
				if(mapIndex-1>=0)
				{
					LMapBaseScript[mapIndex-1].gameObject.SetActive(true);
					LMapBaseScript [mapIndex - 1].UpBG (mapScroll,2);
				}
			}

			// Once loading has ended, the mapIndex-2 to mapIndex+1 window is applied every frame,
			// matching checkLoadEnd.
			if(mapLoadEnd)
			{
		        for (int i = 0; i < DataManager.iMapSize; i++)
		        {
		            if (i >= mapIndex - 2 && i <= mapIndex + 1)    
		                LMapBaseScript[i].gameObject.SetActive(true);
		            else
		                LMapBaseScript[i].gameObject.SetActive(false);
		        }
			}
		}
        // Turns vertical scrolling off while offline. In this class, only checkLoadEnd turns it
        // on.
        if(Application.internetReachability == NetworkReachability.NotReachable && mapScroll && mapScroll.GetComponent<ScrollRect>())
        {
            mapScroll.GetComponent<ScrollRect>().vertical = false; 
        }
    }
    /// <summary>
    /// Tries three points in order and returns the object of the first 2D collider hit, or null.
    /// The points are the raw screen position, that position converted to world space by
    /// Camera.main, and the raw position treated as a world point and converted to screen space.
    /// </summary>
    public GameObject TouchChecker(Vector3 mouseposition)
    {
        if (Physics2D.OverlapPoint(mouseposition))
        {
            GameObject retval;
            retval = Physics2D.OverlapPoint(mouseposition).gameObject;
            return retval;
        }
        
		Vector3 pppp = Camera.main.ScreenToWorldPoint(mouseposition);
		Vector2 worldpos = new Vector2(pppp.x, pppp.y);
        if (Physics2D.OverlapPoint(worldpos))
        {
            GameObject retval;
			retval = Physics2D.OverlapPoint(worldpos).gameObject;
            return retval;
        }

        pppp = Camera.main.WorldToScreenPoint(mouseposition);
        worldpos = new Vector2(pppp.x, pppp.y);
        if (Physics2D.OverlapPoint(worldpos))
        {
            GameObject retval;
            retval = Physics2D.OverlapPoint(worldpos).gameObject;

            return retval;
        }
        return null;
    }
    

    
    public void selectMap()
    {

    }

	/// <summary>
	/// Does nothing unless FB.IsLoggedIn. Each request that matches FacebookAskString is sent to
	/// SendLoveList. Requests it accepts are deleted through the Graph API. The first one it
	/// rejects saves DB_FacebookLogin as 1, opens the Lives panel and stops the loop.
	/// </summary>
	public void CheckFaceBookAskList()
	{
		int iSendKey = Singleton<DataManager>.Instance.GetDBKey("DB_FacebookLogin", 0);
		if(FB.IsLoggedIn == true)
		{
			FB.API("/me/apprequests", HttpMethod.GET, delegate(IGraphResult result)
			{
				// An error result is ignored, and no state changes.
				if (!string.IsNullOrEmpty(result.Error)) return;
				JsonData _Json = JsonMapper.ToObject(result.RawResult);
				
				for (int i = 0; i < _Json["data"].Count; i++)
				{
					FaceBookMessage _FaceBookMessage;
					_FaceBookMessage.id = _Json["data"][i]["id"].ToString();
					_FaceBookMessage.from_id = _Json["data"][i]["from"]["id"].ToString();
					_FaceBookMessage.from_name = _Json["data"][i]["from"]["name"].ToString();
					_FaceBookMessage.message = _Json["data"][i]["message"].ToString();
					_FaceBookMessage.created_time = _Json["data"][i]["created_time"].ToString();
					Debug.Log("Map _FaceBookMessage.message = " + _FaceBookMessage.message);
					if (_FaceBookMessage.message == FaceBookApi.FacebookAskString)
					{
                        Debug.Log("Map 1 _FaceBookMessage.message = " + _FaceBookMessage.message);
						if (FaceBookApi.Action.SendLoveList(_FaceBookMessage.from_id))
						{
							FB.API(_FaceBookMessage.id, HttpMethod.DELETE, delegate (IGraphResult _result)
							{
								return;
							});
						}
						else
						{
							Singleton<DataManager>.Instance.SaveDBKey("DB_FacebookLogin", 1);
							UI.Instance.OpenPanel(UIPanelType.Lives, null);
							return;
						}
					}
				}
			}, null);
		}
	}

}
