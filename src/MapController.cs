/*
 * Runs the level-select map scene. Start sizes the scroll content, works out a button position for
 * every level by repeating a 40-slot page layout, and scrolls to the player's current level. A
 * coroutine then polls until the map pieces report they have loaded. After that it hides the
 * loading screen and either walks the player icon to the newly unlocked level or opens queued
 * popups. After a short delay the China or non-China branch builds a list of panels, such as play,
 * free skill drop, sale offers, rate, sign and VIP reward, and opens them. State is shared through
 * DataManager/UserManager flags and through persistent keys read with GetDBKey and written with
 * SaveDBKey.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Facebook.Unity;
using LitJson;

public class MapController : MonoBehaviour {
	/// <summary>
	/// Set to this in Start; MoveCandyPeople and OpenNextLevelBtn reach NextLevelBtn through it, so
	/// neither may run before Start.
	/// </summary>
	public static MapController controller;
	public ScrollLoopController scroll;
	public Component MapUISceneCamera;
	
	/// <summary>
	/// Indexed by level id from 1 to maxLevel, with slot 0 unused. Each entry is copied from the
	/// matching slot of mapposTmp2.
	/// </summary>
	public Vector2[] mapposTmp;
	/// <summary>
	/// One position for each of the 40 button slots in the layout config, indexed from 1 to 40,
	/// with slot 0 unused.
	/// </summary>
	public Vector2[] mapposTmp2;
	
	public GameObject MapScrollView;
	/// <summary>
	/// Number of map pages. Each page is 1280 units tall, as the content size and scroll offsets
	/// below assume.
	/// </summary>
	public int mapCount;
	public int maxLevel;
	
	public GameObject PeopleObjIcon;
	public GameObject NextLevelBtn;
	
	/// <summary>
	/// Reset to 0 in Start. checkLoadEnd waits until it is nonzero and equal to mapLoadEndCount.
	/// </summary>
	public int LoadMapCount = 0;
	public int mapLoadEndCount;
	
	/// <summary>
	/// Together with TempSaveNowPassStarCount, this tells MoveCandyPeople which button plays the
	/// star animation and how many stars it shows.
	/// </summary>
	public GameObject TempSaveNowPassBtn;
	public int TempSaveNowPassStarCount = 0;
	
	public GameObject LeveStarAniObj;
	
	public GameObject parUI_levelUnlockObj;
	public GameObject parUI_levelSelectObj;
	
	public bool bplayui = true;
	
	public GameObject loadCloudUP;
	public GameObject loadCloudDown;
	
	/// <summary>
	/// The order matters: config sizes, then controller, then positions, then scroll data, then the
	/// branch on progress. At level 3 or below, the map stays on page 0 and the Facebook, banner
	/// and VIP checks are skipped. Past iLevelMax, the method returns before starting checkLoadEnd,
	/// so this code never hides the loading screen in that case.
	/// </summary>
	void Start () {
		mapCount = DataManager.iMapSize;
		maxLevel = DataManager.iLevelMax;

		controller = this;
		LoadMapCount = 0;

		mapposTmp = new Vector2[maxLevel + 1];
		mapposTmp2 = new Vector2[41];

		
		// The content height grows with the page count. For example, 5 pages give 720 x 6400.
		MapScrollView.GetComponent<RectTransform> ().sizeDelta = new Vector2 (720, 1280 * mapCount);


		for (int index = 1; index <= 40; index++)
		{
			// The config x is shifted by -360 to centre it on the 720-wide page. The y is flipped
			// against the 1280 page height, so a config y of 200 becomes 1080.
			int mapx = int.Parse(Singleton<DataManager>.Instance.dDataMapBtnConf[index + ""]["x"]);
			mapx = mapx - 360;
			int mapy = int.Parse(Singleton<DataManager>.Instance.dDataMapBtnConf[index + ""]["y"]);
			mapy = 1280 - mapy;
			Vector2 t = new Vector2(mapx,mapy);
			mapposTmp2[index] = t;
		}

		// Levels wrap onto the 40 slots. Level 41 uses slot 1, and level 80 gives 80 % 40 = 0,
		// which is mapped to slot 40.
		for (int index = 1; index <= DataManager.iLevelMax; index++) {
			int max = index % 40;
			if (max == 0)
				max = 40;
			mapposTmp[index] = mapposTmp2[max];
		}

		// The scroll gets one entry per page, numbered 0 to mapCount-1.
		List<int> mapIndexes = new List<int>();
		for (int i = 0; i < mapCount; i++)
		{
			mapIndexes.Add(i);
		}
		scroll.initWithData(mapIndexes);

		if (Singleton<UserManager>.Instance.iNowPassLevelID <= 3)
		{
			scroll.SetMap(0, mapCount);
			StartCoroutine(checkLoadEnd());
			return;
		}

		if (Singleton<UserManager>.Instance.iNowPassLevelID > DataManager.iLevelMax) {
			return ;
		}

			// Page index for the current level, at ten levels per page. For example, level 25
			// gives (25-1)/10 = 2.
			int mapcount = (Singleton<UserManager>.Instance.iNowPassLevelID - 1) / 10;

            scroll.SetMap(mapcount, mapCount);
			// This is the level's slot y within its page. With it, the content is shifted down by
			// two full pages plus that y plus 200, which brings the button into view.
			int temp = (int)mapposTmp[Singleton<UserManager>.Instance.iNowPassLevelID].y;
	
			MapScrollView.transform.localPosition = new Vector3 (-360, -1280 * mapcount - temp - 200,0);
			
			CheckFaceBookAskList();


            showBanner();
            if (InitGame.isChina) 
            {
                checkVipStateCN();
            }
		// Marks the map as busy moving. MoveCandyPeople or IEOPENUI clears this flag again.
		Singleton<DataManager>.Instance.bLevelMoveing2 = true;
		StartCoroutine (checkLoadEnd());
	}
	
	/// <summary>
	/// Checks every 0.1 s. If LoadMapCount stays 0 or never reaches mapLoadEndCount, the loop never
	/// ends, and neither the loading screen nor the follow-up steps run.
	/// </summary>
	private IEnumerator checkLoadEnd()
	{
		bool isok = false;
		while (!isok) 
		{
            yield return new WaitForSeconds(0.1f);
			if (LoadMapCount == mapLoadEndCount&&LoadMapCount!=0)
			{
				isok = true;
			}
		}
        if(LoadingSceneUI.action)
		    LoadingSceneUI.action.HideLoadingSceneUI ();

		MoveCandyPeople ();
	}
	
	//解锁新关卡
	void MoveCandyPeople()
	{
		// OpenNewLevel decides between animating to a new level and going straight to the popup
		// queue.
		if (Singleton<UserManager>.Instance.OpenNewLevel == true) 
		{
			// The page offset here uses level/10 with no -1, unlike Start. For level 20 it gives
			// 2.
			int mapidnow = (Singleton<UserManager>.Instance.iNowPassLevelID) / 10;

			// On the last level, OpenNewLevel stays set and only bLevelMoveing2 is cleared. No
			// animation or popups follow.
			if (Singleton<UserManager>.Instance.iNowPassLevelID >= DataManager.iLevelMax)
			{
				Singleton<DataManager>.Instance.bLevelMoveing2 = false;
				return ;
			}
			// The flag is cleared before the tween starts, so a second call cannot replay the
			// unlock.
			Singleton<UserManager>.Instance.OpenNewLevel = false;
            Singleton<DataManager>.Instance.bLevelMoveing = true;
			var target = controller.NextLevelBtn.transform.localPosition;

			// Moves the button position into the content's space by adding 360 horizontally, plus
			// the page height and 125 vertically. On page 2 that adds 2685 to y.
			target += new Vector3 (360, mapidnow * 1280 + 125);
			Vector3[] path = new Vector3[]{
				target
			};
			// A one-point CatmullRom path taking 1 s with InSine easing. The unlock work in
			// OpenNextLevelBtn only runs when the move completes.
			PeopleObjIcon.transform.DOLocalPath(path,1,PathType.CatmullRom,PathMode.TopDown2D,20)
				.SetEase(Ease.InSine).OnComplete (()=>{
                    OpenNextLevelBtn();
				});
			// The star animation on the button just passed starts at the same time as the icon
			// moves.
			MapBtn btn = TempSaveNowPassBtn.GetComponent<MapBtn>();
		    btn.StarAni(TempSaveNowPassStarCount);
		} else {
			Singleton<DataManager>.Instance.bLevelMoveing2 = false;
			// Started on the CoroutineController instance instead of this component. A coroutine
			// started here would stop if this object were disabled or destroyed.
			DDOLSingleton<CoroutineController>.Instance.StartCoroutine(IEOPENUI(false));
		}
	}



	/// <summary>
	/// Unlocks the next level, iNowPassLevelID+1. It picks the button sprite from that level's
	/// "type" in dDataLevelSelect, using type 1 when the level is past the table. It makes the
	/// button clickable, selects the level for play and puts two effect prefabs on the button. The
	/// sprite index is type-1, so each configured type must be at least 1 and within MapBtnType1.
	/// </summary>
	public void OpenNextLevelBtn()
	{
		
		int unLevel = Singleton<UserManager>.Instance.iNowPassLevelID + 1;
		int _type = 1;
		if (unLevel > Singleton<DataManager>.Instance.dDataLevelSelect.Count) 
		{
			_type = 1;
		}
		else
		{
			_type = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect[unLevel + ""]["type"]
				.ToString());
		}

		Image im = controller.NextLevelBtn.transform.GetComponent<Image>();
		im.sprite = GameController.Instance.MapBtnType1[_type -1];
		controller.NextLevelBtn.transform.GetComponent<Button>().enabled = true;
		DataManager.iSelectNowLv = unLevel;
		LevelManager.isNetLoadOver = false;
		Singleton<LevelManager>.Instance.iLevelIndex = unLevel;
		
		
		SoundController.Sound.playNow("ui_level_unlock");

		// Each prefab is created at the root, so the position set next is also its local position.
		// SetParent with false keeps that local value, which leaves the effect 15 units above the
		// button's pivot.
		GameObject levelSelectObj = (GameObject)Instantiate (parUI_levelUnlockObj);
		levelSelectObj.transform.position = new Vector3 (0f, 0f + 15f, 0f);
		levelSelectObj.transform.SetParent (controller.NextLevelBtn.transform, false);
		
		GameObject par_levelSelectObj = (GameObject)Instantiate (parUI_levelSelectObj);
		par_levelSelectObj.transform.position = new Vector3 (0f, 0f + 15f, 0f);
		par_levelSelectObj.transform.SetParent (controller.NextLevelBtn.transform, false);


		DDOLSingleton<CoroutineController>.Instance.StartCoroutine(IEOPENUI(true));
	}
	
	
	/// <summary>
	/// The 0.4 s wait lets the unlock effects start. Then both moving flags are cleared before any
	/// panel opens.
	/// </summary>
	IEnumerator IEOPENUI(bool isUnlockLevel = false)
	{
		yield return new WaitForSeconds(0.4f);
		
		Singleton<DataManager>.Instance.bLevelMoveing = false;
		Singleton<DataManager>.Instance.bLevelMoveing2 = false;

        if (InitGame.isChina)
        {
            openChinaUI(isUnlockLevel);
        }
        else
        {
            openGoogleUI(isUnlockLevel);
        }
	}
    
	/// <summary>
	/// Collects panels in order and opens the last one added, passing the rest on in the order they
	/// were added. A replay skips every popup and goes straight to Play.
	/// </summary>
	public void openChinaUI(bool isUnlockLevel)
	{
        List<UIPanelType> panels = new List<UIPanelType>();
        int level = Singleton<UserManager>.Instance.iNowPassLevelID;

        if (isUnlockLevel)
        {
            panels.Add(UIPanelType.Play);
            // Maps a level to a skill id: 5→4, 8→3, 11→2, 14→5, 7→9, 13→10, 17→11. Level 3 maps to
            // 1, which is skipped below.
            if (level == 3 || level == 5 || level == 8 || level == 11 || level == 14 || level == 7 || level == 13 || level == 17)
            {
                int candytype = 1;
                if (level == 3)
                    candytype = 1;
                if (level == 5)
                    candytype = 4;
                if (level == 8)
                    candytype = 3;
                if (level == 11)
                    candytype = 2;
                if (level == 14)
                    candytype = 5;
                if (level == 7)
                    candytype = 9;
                if (level == 13)
                    candytype = 10;
                if (level == 17)
                    candytype = 11;

                if (candytype != 1)
                {
                    // A stored 1 means a free drop is pending for this skill. Writing 0 makes it
                    // show only once.
                    int ind = Singleton<DataManager>.Instance.GetDBKey("DB_SkillOpen_" + candytype, 0);
                    if (ind == 1)
                    {
                        Singleton<DataManager>.Instance.SaveDBKey("DB_SkillOpen_" + candytype, 0);
                        // Ids 4 and 2 are swapped after the key lookup. So level 5 shows skill 2
                        // and level 11 shows skill 4, while the key still uses the unswapped id.
                        if (candytype == 4)
                            candytype = 2;
                        else if (candytype == 2)
                            candytype = 4;
                        Singleton<DataManager>.Instance.FreeDropsCount = 1;
                        ShowSkillIcon(candytype, true);
                        panels.Add(UIPanelType.FreeDrops);
                    }
                }
            }

            // Only when level 1 has just been unlocked, and only while the stored purchase count
            // for this key is 0 or less.
            if (level == 1)
            {
                if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB5", 0) <= 0)
                {
                    Singleton<DataManager>.Instance.iSaleKey = 5;
                    panels.Add(UIPanelType.SaleChina);
                }
            }
        }
        else if (Singleton<DataManager>.Instance.bReplay)
        {
            Singleton<DataManager>.Instance.bReplay = false;
            DataManager.iSelectNowLv = Singleton<DataManager>.Instance.iReplay;
            LevelManager.isNetLoadOver = false;
            Singleton<LevelManager>.Instance.iLevelIndex = Singleton<DataManager>.Instance.iReplay;
            UI.Instance.OpenPanel(UIPanelType.Play, null);
            return;
        }

        string nowtime = Util.GetNowTime_Day();
        // Sale rotation runs only past level 20, only on the first map visit (bFirstLoginMap is
        // cleared here), and only while AddOpen has counted fewer than 5 opens today.
        if (Singleton<UserManager>.Instance.iNowPassLevelID > 20 && Singleton<DataManager>.Instance.bFirstLoginMap && Singleton<DataManager>.Instance.GetDBKey("OpenChinaLogic1" + nowtime, 0) < 5)
        {
            Singleton<DataManager>.Instance.bFirstLoginMap = false;
            int buyLb3 = Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB3", 0);
            int buyLb9 = Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB9", 0);
            int libaoIndex = Singleton<DataManager>.Instance.GetDBKey("DB_LIBAO_INDEX", 0);

            // DB_LIBAO_INDEX works as a rotation cursor, and each branch advances it. With both
            // purchase keys at 0, it goes from 0 (offer 3) to 1 (offer 10, or silent for VIP) to 2
            // (offer 9) and back to 0.
            if (buyLb3 == 1 && buyLb9 == 0)
            {
                if (libaoIndex == 0)
                {
                    if (Singleton<DataManager>.Instance.bvipcn)
                    {
                        Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 1);
                    }
                    else
                    {
                        AddOpen();
                        Singleton<DataManager>.Instance.iSaleKey = 10;
                        SetLogiclast(2);
                        panels.Add(UIPanelType.SaleChina);
                        Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 1);
                    }
                }
                else
                {
                    AddOpen();
                    SetLogiclast(3);
                    Singleton<DataManager>.Instance.iSaleKey = 9;
                    panels.Add(UIPanelType.SaleChina);
                    Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 0);
                }
            }
            else if (buyLb3 == 0 && buyLb9 == 1)
            {
                if (libaoIndex == 0)
                {
                    AddOpen();
                    Singleton<DataManager>.Instance.iSaleKey = 10;
                    SetLogiclast(2);
                    panels.Add(UIPanelType.SaleChina);
                    Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 1);
                }
                else
                {
                    AddOpen();
                    SetLogiclast(3);
                    Singleton<DataManager>.Instance.iSaleKey = 3;
                    panels.Add(UIPanelType.SaleChina);
                    Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 0);
                }
            }
            else if (buyLb3 == 0 && buyLb9 == 0)
            {
                if (libaoIndex == 0)
                {
                    AddOpen();
                    Singleton<DataManager>.Instance.iSaleKey = 3;
                    SetLogiclast(1);
                    panels.Add(UIPanelType.SaleChina);
                    Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 1);
                }
                else if (libaoIndex == 1)
                {
                    if (Singleton<DataManager>.Instance.bvipcn)
                    {
                        Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 2);
                    }
                    else
                    {
                        AddOpen();
                        Singleton<DataManager>.Instance.iSaleKey = 10;
                        SetLogiclast(2);
                        panels.Add(UIPanelType.SaleChina);
                        Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 2);
                    }
                }
                else if (libaoIndex == 2)
                {
                    AddOpen();
                    SetLogiclast(3);
                    Singleton<DataManager>.Instance.iSaleKey = 9;
                    panels.Add(UIPanelType.SaleChina);
                    Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 0);
                }
            }
            else if (buyLb9 == 1 && buyLb3 == 1)
            {
                if (Singleton<DataManager>.Instance.bvipcn)
                {
                    Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 0);
                }
                else
                {
                    AddOpen();
                    Singleton<DataManager>.Instance.iSaleKey = 10;
                    SetLogiclast(2);
                    panels.Add(UIPanelType.SaleChina);
                    Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 0);
                }
            }
        }

        // The VIP reward is queued once per day, until today's reward key becomes nonzero.
        if (Singleton<DataManager>.Instance.bvipcn)
        {
            string vipDay = Util.GetNowTime_Day();
            int vipReward = Singleton<DataManager>.Instance.GetDBKey("DB_RewardChinaVIP_" + vipDay, 0);
            if (vipReward == 0)
            {
                panels.Add(UIPanelType.VipRewardChina);
            }
        }

        // The day-stamped keys reset the check each day. Sign is queued only at level 20 or above,
        // while today's sale key and today's sign key are both 0.
        string saleDay = Util.GetNowTime_Day();
        int saleOpened = Singleton<DataManager>.Instance.GetDBKey("DB_in_map_openSale" + saleDay, 0);
        if (saleOpened == 0 && Singleton<UserManager>.Instance.iNowPassLevelID >= 20)
        {
            string signDay = Util.GetNowTime_Day();
            int signed = Singleton<DataManager>.Instance.GetDBKey("DB_Sgin_" + signDay, 0);
            if (signed == 0)
            {
                panels.Add(UIPanelType.SignChina);
            }
        }

        if (panels.Count == 0)
            return;

        // Takes the last panel added as the first to open. For example, [Play, FreeDrops] opens
        // FreeDrops and passes [Play].
        UIPanelType first = panels[panels.Count - 1];
        panels.Remove(panels[panels.Count - 1]);
        if (panels.Count > 0)
            UI.Instance.OpenPanel(first, panels);
        else
            UI.Instance.OpenPanel(first, null);
    }

	/// <summary>
	/// Same queue rules as openChinaUI, but it adds a rate prompt, the gift rotation from
	/// GiftPopup, and the Sign panel from level 11 upward.
	/// </summary>
	public void openGoogleUI(bool isUnlockLevel)
	{
        List<UIPanelType> panels = new List<UIPanelType>();
        int level = Singleton<UserManager>.Instance.iNowPassLevelID;

        if (isUnlockLevel)
        {
            panels.Add(UIPanelType.Play);
            if (level == 3 || level == 5 || level == 8 || level == 11 || level == 14 || level == 7 || level == 13 || level == 17)
            {
                int candytype = 1;
                if (level == 3)
                    candytype = 1;
                if (level == 5)
                    candytype = 4;
                if (level == 8)
                    candytype = 3;
                if (level == 11)
                    candytype = 2;
                if (level == 14)
                    candytype = 5;
                if (level == 7)
                    candytype = 9;
                if (level == 13)
                    candytype = 10;
                if (level == 17)
                    candytype = 11;

                if (candytype != 1)
                {
                    int ind = Singleton<DataManager>.Instance.GetDBKey("DB_SkillOpen_" + candytype, 0);
                    if (ind == 1)
                    {
                        Singleton<DataManager>.Instance.SaveDBKey("DB_SkillOpen_" + candytype, 0);
                        if (candytype == 4)
                            candytype = 2;
                        else if (candytype == 2)
                            candytype = 4;
                        Singleton<DataManager>.Instance.FreeDropsCount = 1;
                        ShowSkillIcon(candytype, true);
                        panels.Add(UIPanelType.FreeDrops);
                    }
                }
            }

            // On non-iOS, the rate prompt appears at level 20 while DataManager.rate is false, and
            // at every multiple of 40 (40, 80, …) whatever the flag says.
            if (!Singleton<DataManager>.Instance.b_isIOS)
            {
                if (level == 20 && !DataManager.rate)
                    panels.Add(UIPanelType.RateUs);
                else if (level % 40 == 0)
                    panels.Add(UIPanelType.RateUs);
            }
        }
        else if (Singleton<DataManager>.Instance.bReplay)
        {
            Singleton<DataManager>.Instance.bReplay = false;
            DataManager.iSelectNowLv = Singleton<DataManager>.Instance.iReplay;
            LevelManager.isNetLoadOver = false;
            Singleton<LevelManager>.Instance.iLevelIndex = Singleton<DataManager>.Instance.iReplay;
            UI.Instance.OpenPanel(UIPanelType.Play, null);
            return;
        }

        // Adds a gift when InToCount reaches exactly 3, then resets it to 0.
        if (level >= 20 && Singleton<DataManager>.Instance.InToCount == 3)
        {
            GiftPopup(panels);
            Singleton<DataManager>.Instance.InToCount = 0;
        }

        // Adds a gift while OpenSugerGiftNumber is 0, then raises it. When both conditions hold,
        // two gifts are queued and the cursor advances twice.
        if (level > 15 && Singleton<DataManager>.Instance.OpenSugerGiftNumber == 0)
        {
            GiftPopup(panels);
            Singleton<DataManager>.Instance.OpenSugerGiftNumber++;
        }

        string saleDay = Util.GetNowTime_Day();
        int saleOpened = Singleton<DataManager>.Instance.GetDBKey("DB_in_map_openSale" + saleDay, 0);
        if (saleOpened == 0 && Singleton<UserManager>.Instance.iNowPassLevelID > 10)
        {
            string signDay = Util.GetNowTime_Day();
            int signed = Singleton<DataManager>.Instance.GetDBKey("DB_Sgin_" + signDay, 0);
            if (signed == 0)
            {
                panels.Add(UIPanelType.Sign);
            }
        }

        if (panels.Count == 0)
            return;

        UIPanelType first = panels[panels.Count - 1];
        panels.Remove(panels[panels.Count - 1]);
        if (panels.Count > 0)
            UI.Instance.OpenPanel(first, panels);
        else
            UI.Instance.OpenPanel(first, null);
	}

    /// <summary>
    /// Appends one gift panel and advances DB_LIBAO_INDEX, the same cursor the China rotation uses.
    /// With the purchase key at 1, the cycle is Lb1, Lb2, SugerGift. Otherwise it is Lb1,
    /// SuperSale, Lb2, SugerGift. When the key is not 1, an index above 3 adds nothing.
    /// </summary>
    private static void GiftPopup(List<UIPanelType> list)
    {
        int bought = Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_499_02", 0);
        int libaoIndex = Singleton<DataManager>.Instance.GetDBKey("DB_LIBAO_INDEX", 0);
        if (bought == 1)
        {
            if (libaoIndex == 0)
            {
                list.Add(UIPanelType.BuyDaojuLb1);
                Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 1);
            }
            else if (libaoIndex == 1)
            {
                list.Add(UIPanelType.BuyDaojuLb2);
                Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 2);
            }
            else
            {
                list.Add(UIPanelType.SugerGift);
                Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 0);
            }
        }
        else if (libaoIndex == 0)
        {
            list.Add(UIPanelType.BuyDaojuLb1);
            Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 1);
        }
        else if (libaoIndex == 1)
        {
            list.Add(UIPanelType.SuperSale);
            Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 2);
        }
        else if (libaoIndex == 2)
        {
            list.Add(UIPanelType.BuyDaojuLb2);
            Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 3);
        }
        else if (libaoIndex == 3)
        {
            list.Add(UIPanelType.SugerGift);
            Singleton<DataManager>.Instance.SaveDBKey("DB_LIBAO_INDEX", 0);
        }
    }


    /// <summary>
    /// China only. Opens sale 3 at level 9 or above while its purchase key is 0 or less, and
    /// returns whether the panel was opened.
    /// </summary>
    public bool open_yiyuantehui()
	{
		if (!InitGame.isChina)
            return false;
        
		if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB3", 0) > 0)
			return false;

		bool b = Singleton<UserManager>.Instance.iNowPassLevelID >= 9;
		if(b ){
			Singleton<DataManager>.Instance.iSaleKey = 3;
			UI.Instance.OpenPanel(UIPanelType.SaleChina, null);
			return true;
		}else
			return false;
	}


    /// <summary>
    /// Only sets iSaleKey to 5 and returns true. The caller has to open the panel itself.
    /// </summary>
    public bool open_NewLB()
    {
        if (!InitGame.isChina)
            return false;

        if (Singleton<UserManager>.Instance.iNowPassLevelID < 1)
            return false;

        if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB5", 0) > 0)
            return false;

        Singleton<DataManager>.Instance.iSaleKey = 5;
        return true;

    }

	public bool open_LBLogic()
	{
		return false;
	}
   

	/// <summary>
	/// Same level-to-skill map as the UI builders, but any id up to 5 returns false. So only levels
	/// 7, 13 and 17 can return true. A true result uses up the pending key and sets FreeDropsCount
	/// to 1, without opening a panel.
	/// </summary>
	public bool open_skill()
	{
		int level = Singleton<UserManager>.Instance.iNowPassLevelID;

        if (level == 3 ||
            level == 5 ||
            level == 8 ||
            level == 11 ||
            level == 14 ||
            level == 7 ||
            level == 13 ||
            level == 17)
        {
            int candytype = 1;
            if (level == 3)
                candytype = 1;
            if (level == 5)
                candytype = 4;
            if (level == 8)
                candytype = 3;
            if (level == 11)
                candytype = 2;
            if (level == 14)
                candytype = 5;
            if (level == 7)
                candytype = 9;
            if (level == 13)
                candytype = 10;
            if (level == 17)
                candytype = 11;
			
            if(candytype <= 5)
                return false;
			
            int ind = Singleton<DataManager>.Instance.GetDBKey ("DB_SkillOpen_" + candytype, 0);
            if (ind == 1) {
                Singleton<DataManager>.Instance.SaveDBKey ("DB_SkillOpen_" + candytype, 0);
                if(candytype == 4)
                    candytype = 2;
                else if (candytype == 2)
                    candytype = 4;
				
                Singleton<DataManager>.Instance.FreeDropsCount = 1;
                return true;
            }
        }

        return false;
	}

    /// <summary>
    /// The only effect here is storing the id in DataManager.FreeDropsID.
    /// </summary>
    public void ShowSkillIcon(int iSkillID, bool bHideRewardIcon = false)
    {
        Singleton<DataManager>.Instance.FreeDropsID = iSkillID;
    }

    /// <summary>
    /// The reward sound plays for every id. Ids 1–5 and 9–11 grant skills, 6 gives gold with a coin
    /// effect, 7 gives power and refreshes the UI, and 8 adds 0.5 × count of infinite lives (count
    /// 4 gives 2.0). Other ids grant nothing.
    /// </summary>
    public void SendReward(int iOverResultiRewardID, int iOverResultiRewardCount)
    {
        SoundController.Sound.playNow("reward");
        if (iOverResultiRewardID == 1)
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_spoon);
        if (iOverResultiRewardID == 2)
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_xipai);
        if (iOverResultiRewardID == 3)
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_brush);
        if (iOverResultiRewardID == 4)
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_dropper);
        if (iOverResultiRewardID == 5)
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.skill_cream);
        if (iOverResultiRewardID == 9)
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.play1);
        if (iOverResultiRewardID == 10)
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.play2);
        if (iOverResultiRewardID == 11)
            Singleton<UserManager>.Instance.SendRewardSkill(0, iOverResultiRewardCount, Put_SkillType.play3);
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
        if (iOverResultiRewardID == 8)
        {
            Singleton<UserManager>.Instance.AddLoveInfinite(0.5f * iOverResultiRewardCount);
        }
    }

	/// <summary>
	/// Waits 0.2 s, then runs OpenChinaLogic once.
	/// </summary>
	public IEnumerator IEOpenChinaLogic()
	{
		yield return new WaitForSeconds(0.2f);
		OpenChinaLogic ();
	}

	/// <summary>
	/// Opens at most one China sale. It checks the same gates as openChinaUI, but with a daily
	/// limit of under 2. It loops over i from 1 to 6, skipping the two indices last stored. Offers
	/// 1, 2 and 3 map to i and i+3. For example, with last1=1 and last2=2, i=3 tries offer 9, and
	/// if that is bought, i=4 tries offer 3 again.
	/// </summary>
	public void OpenChinaLogic()
	{
		string nowtime = Util.GetNowTime_Day ();
		if (Singleton<UserManager>.Instance.iNowPassLevelID > 20 && Singleton<DataManager>.Instance.bFirstLoginMap && Singleton<DataManager>.Instance.GetDBKey("OpenChinaLogic1" + nowtime, 0) < 2)
		{
			Singleton<DataManager>.Instance.bFirstLoginMap = false;
			
			for (int i = 1; i <= 6; i++) 
			{
				if (Singleton<DataManager>.Instance.GetDBKey ("OpenChinaLogiclast1", 0) == i)
					continue;
				if (Singleton<DataManager>.Instance.GetDBKey ("OpenChinaLogiclast2", 0) == i)
					continue;
				
				if (i == 1 || i == 4) {
					if (Singleton<DataManager>.Instance.GetDBKey ("PayKeyLogCandyDay_BUYLB3", 0) == 0) {
						AddOpen();
						Singleton<DataManager>.Instance.iSaleKey = 3;
						SetLogiclast(1);
						UI.Instance.OpenPanel (UIPanelType.SaleChina, null);
						return;
					}
				}

				if (i == 2 || i == 5) {
					if (Singleton<DataManager>.Instance.GetDBKey ("PayKeyLogCandyDay_BUYLB10",0) == 0) 
					{
						AddOpen ();
						Singleton<DataManager>.Instance.iSaleKey = 10;
						SetLogiclast(2);
						UI.Instance.OpenPanel (UIPanelType.SaleChina, null);
						return;
					}
				}

				if (i == 3 || i == 6) {
					if (Singleton<DataManager>.Instance.GetDBKey ("PayKeyLogCandyDay_BUYLB9", 0) == 0) 
					{
						AddOpen ();
						SetLogiclast(3);
						Singleton<DataManager>.Instance.iSaleKey = 9;
						UI.Instance.OpenPanel (UIPanelType.SaleChina, null);
						return;
					}
				}
			}  
		}
	}
	
	/// <summary>
	/// Raises today's open counter, which gates openChinaUI (under 5) and OpenChinaLogic (under 2).
	/// </summary>
	public void AddOpen()
	{
		string nowtime = Util.GetNowTime_Day ();
		int _Logic1 = Singleton<DataManager>.Instance.GetDBKey("OpenChinaLogic1" + nowtime, 0);
		Singleton<DataManager>.Instance.SaveDBKey("OpenChinaLogic1" + nowtime, _Logic1 + 1);
	}

	
	/// <summary>
	/// Keeps a two-entry history of shown offers. For example, (last1=1, last2=0) followed by
	/// SetLogiclast(3) gives (3, 1). The shift happens only when last1 is nonzero.
	/// </summary>
	void SetLogiclast(int index)
	{
		if (Singleton<DataManager>.Instance.GetDBKey ("OpenChinaLogiclast1", 0) == 0) {
			Singleton<DataManager>.Instance.SaveDBKey ("OpenChinaLogiclast1", index);
		} else {
			Singleton<DataManager>.Instance.SaveDBKey("OpenChinaLogiclast2",Singleton<DataManager>.Instance.GetDBKey("OpenChinaLogiclast1", 0));
			Singleton<DataManager>.Instance.SaveDBKey ("OpenChinaLogiclast1", index);
		}
	}

    public void CheckVip()
    {
    }

	/// <summary>
	/// Per-i counter that cycles 0→1→2→3→0. It returns true only when the stored value was 0, which
	/// is the first of every four calls.
	/// </summary>
	public bool GetOpenCount(int i)
	{
		int no = Singleton<DataManager>.Instance.GetDBKey ("DB_MapCount_" + i, 0);
		if (no == 0) {
			no += 1;
			Singleton<DataManager>.Instance.SaveDBKey ("DB_MapCount_" + i, no);
			return true;
		} else {
			no += 1;
			if(no == 4)
				no = 0;
			Singleton<DataManager>.Instance.SaveDBKey ("DB_MapCount_" + i, no);
			return false;
		}
	}
	
	public void OpenSign()
	{
	}
   
    /// <summary>
    /// Opens the Sign panel after 1 s.
    /// </summary>
    private IEnumerator IEOpenSig ()
    {
        yield return new WaitForSeconds (1f);
        UI.Instance.OpenPanel (UIPanelType.Sign, null);
    }

    public void LevelMapUpdate()
    {
    }

    private void RePlay()
    {
    }

    /// <summary>
    /// Unlike ShowSkillIcon, this also sets the count to 1 and opens the FreeDrops panel directly.
    /// </summary>
    public void ShowSkillIconForSuperSaleUI(int iSkillID)
    {
        Singleton<DataManager>.Instance.FreeDropsID = iSkillID;
        Singleton<DataManager>.Instance.FreeDropsCount = 1;
        UI.Instance.OpenPanel(UIPanelType.FreeDrops, null);
    }

    /// <summary>
    /// Works only while logged in to Facebook, and the callback runs whenever the Graph request
    /// returns. Requests whose message matches FacebookAskString are answered through SendLoveList.
    /// Each one answered successfully is then deleted. The first failure stores DB_FacebookLogin,
    /// opens the Lives panel and stops the loop. Requests with other messages are left alone.
    /// </summary>
    public void CheckFaceBookAskList()
    {
        if (FB.IsLoggedIn)
        {
            FB.API("/me/apprequests", HttpMethod.GET, (IGraphResult result) =>
            {
                if (!string.IsNullOrEmpty(result.Error)) return;
                JsonData _data = JsonMapper.ToObject(result.RawResult);
                for (int index = 0; index < _data["data"].Count; index++)
                {
                    // FaceBookMessage is a struct, so its fields can be filled in without new.
                    FaceBookMessage _FaceBookMessage;
                    _FaceBookMessage.id = _data["data"][index]["id"].ToString();
                    _FaceBookMessage.from_id = _data["data"][index]["from"]["id"].ToString();
                    _FaceBookMessage.from_name = _data["data"][index]["from"]["name"].ToString();
                    _FaceBookMessage.message = _data["data"][index]["message"].ToString();
                    _FaceBookMessage.created_time = _data["data"][index]["created_time"].ToString();
                    Debug.Log("Map _FaceBookMessage.message = " + _FaceBookMessage.message);
                    if (_FaceBookMessage.message == FaceBookApi.FacebookAskString)
                    {                         
                        Debug.Log("Map 1 _FaceBookMessage.message = " + _FaceBookMessage.message);
                        if (FaceBookApi.Action.SendLoveList(_FaceBookMessage.from_id))
                        {
                            FB.API(_FaceBookMessage.id, HttpMethod.DELETE, (IGraphResult _result) =>
                            {
                               
                            }, null);
                        }
                        else
                        {

                            Singleton<DataManager>.Instance.SaveDBKey("DB_FacebookLogin", 1);
                            UI.Instance.OpenPanel(UIPanelType.Lives, null);
                            break;
                        }
                    }
                }
            }, null);
        }
    }

    /// <summary>
    /// Android and b_isGoolge only. No banner if the ad-free key is 1 or the player is below level
    /// 23. Otherwise it calls showBanner on the current Unity activity through JNI.
    /// </summary>
    public void showBanner()
    {
        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge == true)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("db_ADFree", 0) == 1 || Singleton<UserManager>.Instance.iNowPassLevelID < 23)
                return;

            // 获得UnityPlayer类 
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showBanner"); 
        }
    }

    /// <summary>
    /// Opens the SaleChina panel after 0.2 s.
    /// </summary>
    public IEnumerator IEOpenSignChinaUI()
    {
        yield return new WaitForSeconds(0.2f);
        UI.Instance.OpenPanel(UIPanelType.SaleChina, null);
    }

    /// <summary>
    /// A stored open time of 0 means no VIP. Otherwise the close time is compared with
    /// Util.GetNowTime(). On expiry it calls GuoQiVip and, on Android with b_isGoolge, asks the
    /// activity to run queryVip.
    /// </summary>
    private void checkVipState()
    {
        int OpenTime = Singleton<DataManager>.Instance.GetDBKey("dbVipOpenTime", 0);
        if (OpenTime == 0)
        {
            Singleton<DataManager>.Instance.bvip = false;
        }
        else
        {
            int now = Util.GetNowTime();
            int CloseTime = Singleton<DataManager>.Instance.GetDBKey("dbVipCloseTime", 0);
            if (CloseTime > now)
            {
                Singleton<DataManager>.Instance.bvip = true;
            }
            else
            {
                PayManager.pay.GuoQiVip();
                if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge == true)
                {
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("queryVip");
                }
            }
        }
    }

    /// <summary>
    /// The stored end time is compared directly with Util.GetNowTime(), so both must use the same
    /// time unit. Active VIP sets ResTime to 150 and the life cap to 35. No VIP or expired VIP sets
    /// 300 and 30.
    /// </summary>
    public void checkVipStateCN()
    {
        int OverTime = Singleton<DataManager>.Instance.GetDBKey("CnVipOverTime", 0);
        if (OverTime == 0) {
            Singleton<DataManager>.Instance.bvipcn = false;
            Singleton<LevelManager>.Instance.ResTime = 300;
            Singleton<DataManager>.Instance.iLoveMaxAll = 30;
            return;
        }
        
        int now = Util.GetNowTime();
        int CloseTime = Singleton<DataManager>.Instance.GetDBKey ("CnVipOverTime", 0);

        if (CloseTime > now)
        {
            Singleton<DataManager>.Instance.bvipcn = true;
            Singleton<LevelManager>.Instance.ResTime = 150;
            Singleton<DataManager>.Instance.iLoveMaxAll = 35;
        }
        else
        {
            Singleton<DataManager>.Instance.bvipcn = false;
            Singleton<LevelManager>.Instance.ResTime = 300;
            Singleton<DataManager>.Instance.iLoveMaxAll = 30;
        }
    }


}
