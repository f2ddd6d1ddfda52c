/*
 * Drives the map-screen heads-up display: gold, premium-currency and lives counters, the lives
 * refill timer, offer and event buttons, and a collapsible settings menu. Start runs once and does
 * the setup. It publishes the instance in the static action field, hides every optional button,
 * then shows buttons again by region flag (InitGame.isChina, b_isGoolge) and by stored keys.
 * Long-lived coroutines refresh countdowns each second and re-check the region buttons every few
 * seconds. Update routes the Android back key, taps outside the open menu, and taps on world
 * colliders. Most persistent state lives in DataManager keys, many of them suffixed with a day
 * string so they reset daily.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Facebook.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Other scripts reach this HUD through the static action field rather than a scene reference, so
/// most public methods assume Start has already run on the live instance.
/// </summary>
public class LevelSceneUI : MonoBehaviour
{
	/// <summary>
	/// Set at the top of Start and again later in it; the icon-spawning helpers parent new objects
	/// under action rather than this, so they rely on this field pointing at the live HUD.
	/// </summary>
	public static LevelSceneUI action;

	public GameObject LevelSceneUIShowGBObj;

	public Component MapUISceneCamera;

	public GameObject SettingBtn;

	public GameObject SaleBtn;

	/// <summary>
	/// Not read or written by any method in this class.
	/// </summary>
	private Button btn;

	/// <summary>
	/// Overwritten in Start with the settings button's world-space y position; the value 28 only
	/// holds until then.
	/// </summary>
	private float SettingBtnHight = 28f;

	public Text GoldGameParent;

	public Text GoldChinaGBText;

	public GameObject PowerMoneyNumber;

	public GameObject ParentRight;

	public GameObject ParentRightLevelSceneUIShowGBObj;

	public GameObject ParentLeft;

	public GameObject ParentstaIcon;

	public GameObject GoldIcon;

	public GameObject LiveIcon;

	public GameObject staIcon;

	public GameObject LiveIcon1;

	public GameObject MaskBg;

	public GameObject ExtendObj;

	public GameObject Setting_Btn_01;

	public GameObject Setting_Btn_02;

	public GameObject Setting_Btn_03;

	public GameObject Setting_Btn_04;

	public GameObject Setting_Btn_05;

	public TextMeshProUGUI SaleText;

	public GameObject SaleImage;

	public Sprite LSaleImage;

	public GameObject CdKeyBtn;

	public GameObject TopPanel;

	public GameObject PayCreateGoldIcon;

	public GameObject PayCreateGoldIconChina;

	public GameObject LotterUIHongdian;

	public GameObject LotterUIBtn;

	public GameObject SignBtn;

	public GameObject DaySignBtn;

	public GameObject DaySignicon;

	public GameObject FaceBookKeyBtn;

	public GameObject GoogleLibaoBtn;

	public GameObject GoogleVIPBtn;

	public GameObject ChinaLB1Btn;

	public GameObject ChinaLBeibaoBtn;

	public GameObject ChinaVIPBtn;

	public GameObject ChallengeBtn;

	public GameObject ChallengeBtn_;

	public GameObject SignChina;

	public GameObject DaojuLibaoChina;

	public GameObject H24Btn;

	public GameObject dingshijiangliBtn;

	public GameObject H96Btn;

	public Text H96Text;

	public Text H24Text;

	public GameObject vipCion_____;

	public Text GoogleLibaoTime;

	/// <summary>
	/// True while the settings menu is expanded. It is static, so the state outlives this instance;
	/// Start resets it to false, and OpenBtn flips it each time it toggles.
	/// </summary>
	public static bool bLevelOpenBtn = false;

	/// <summary>
	/// Sprites indexed directly by the number passed to AddNumber and AddLive, so that number must
	/// be a valid index into this array.
	/// </summary>
	public Sprite[] lPowerAndMoney;

	public GameObject addStar;

	public GameObject addGold;

	public GameObject addChinaGB;

	public GameObject SetBtn;

	/// <summary>
	/// Index 0 is shown while the menu is expanded and index 1 while it is collapsed, as OpenBtn
	/// sets them.
	/// </summary>
	public Sprite[] SetBtnSprite;

	/// <summary>
	/// Gates the world-tap handling at the end of Update; SetLevelSceneUIOpenUI is the only setter
	/// in this class.
	/// </summary>
	private bool bOpenUI = true;

	/// <summary>
	/// Day string taken in Start and appended to per-day DataManager keys such as DB_iNowZhuan and
	/// DB_GGQianDaoBooL. It is not refreshed, so a session that runs past midnight keeps using the
	/// earlier day's keys.
	/// </summary>
	private string sTime = string.Empty;

	/// <summary>
	/// Gold value currently shown in the counter; the count-up animation in _IEUpdateGold starts
	/// from this value.
	/// </summary>
	private int iNowGold;

	/// <summary>
	/// Stays true while _IEUpdateGold is animating, so IEUpdateGold cannot start a second count-up
	/// alongside it.
	/// </summary>
	private bool isUpdate;

	/// <summary>
	/// Seconds until the next life is restored, as computed by CalcTime. Zero or less means the
	/// counter shows the full-state label instead of a timer.
	/// </summary>
	private int iRtime;

	public Text Time0;

	public Text TimeFull;

	public GameObject LoveInfiniteTimeObj;

	public GameObject LoveTimeObj;

	public Text LoveText;

	public GameObject MapRewardTip1;

	public Image MapRewardTipImg;

	public Text MapRewardTipText;

	public Image ChinaGBIcon;

	public Sprite ChinaGBIcon1;

	public GameObject TopBtn1;

	public GameObject TopBtn2;

	public GameObject TopBtn3;

	public Image SetImg1;

	public Image SetImg2;

	public Sprite SetImgSp1;

	public Sprite SetImgSp2;

	public Text SetText1;

	public Text SetText2;

	public Text SetText3;

	public Text SetText4;

	/// <summary>
	/// Once-only guard: Calc24Time starts the 24-hour countdown coroutine only on its first call
	/// per instance, even though ResBtnChina runs every five seconds.
	/// </summary>
	private bool b24 = true;

	/// <summary>
	/// Seconds left on the limited-offer countdown. CheckLBTime seeds it and SetLbTime decrements
	/// it once per second.
	/// </summary>
	private int _xTime;

	/// <summary>
	/// Static, so the sale popup opens automatically only on the first loadActivity call with a
	/// valid activity per process, not on every return to the map.
	/// </summary>
	private static bool OpenActivity = true;

	/// <summary>
	/// Static re-entry guard checked by OpenBtn. OpenBtn sets it to true and does not clear it
	/// itself.
	/// </summary>
	public static bool Opening = false;

	private int itestCdKey;

	[DllImport("__Internal")]
	private static extern void IOSOpenCdKey();

	/// <summary>
	/// Shows the booster tip for the reward the player last tapped. The same iClickRewardBtnLVID
	/// picks both the icon resource and the localized text key, and a coroutine hides the tip two
	/// seconds later.
	/// </summary>
	public void ShowMapRewardTip1()
	{
		MapRewardTip1.SetActive(value: true);
		MapRewardTipImg.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + Singleton<DataManager>.Instance.iClickRewardBtnLVID, 284, 200);
		Singleton<DataManager>.Instance.SetLanguageFont(MapRewardTipText, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "SkillOpenRemark" + Singleton<DataManager>.Instance.iClickRewardBtnLVID, "Public");
		StartCoroutine(HideMapRewardTip1());
	}

	private IEnumerator HideMapRewardTip1()
	{
		yield return new WaitForSeconds(2f);
		MapRewardTip1.SetActive(value: false);
	}

	public void SetLevelSceneUIOpenUI(bool bBool)
	{
		bOpenUI = bBool;
	}

	public void SwitchrenderMode(bool mode)
	{
	}

	/// <summary>
	/// Turns the add-gold, add-lives and settings buttons back on. It only acts outside GameScene,
	/// so in-game overlays keep those buttons inactive.
	/// </summary>
	public void ShowViewUI()
	{
		if (Singleton<DataManager>.Instance.ChangeSceneType != EnumSceneType.GameScene)
		{
			action.addGold.gameObject.GetComponent<Button>().enabled = true;
			action.addStar.gameObject.GetComponent<Button>().enabled = true;
			action.SetBtn.gameObject.GetComponent<Button>().enabled = true;
		}
	}

	/// <summary>
	/// Shows the sale button only when GameActivity.activity.iNowActivity is between 1 and 5; any
	/// other value hides the button and returns. Outside GameScene it also starts the expiry
	/// watcher UpdateTime. Activities 1–2 auto-open BuySaleUI and 3–5 auto-open BuyGoldSaleUI, but
	/// only while the static OpenActivity flag is still true.
	/// </summary>
	public void loadActivity()
	{
		if (GameActivity.activity.iNowActivity != 1 && GameActivity.activity.iNowActivity != 2 && GameActivity.activity.iNowActivity != 3 && GameActivity.activity.iNowActivity != 4 && GameActivity.activity.iNowActivity != 5)
		{
			SaleBtn.SetActive(value: false);
			return;
		}
		if (Singleton<DataManager>.Instance.ChangeSceneType != EnumSceneType.GameScene)
		{
			StartCoroutine(UpdateTime());
		}
		SaleBtn.SetActive(value: true);
		// Reads the activity's pushcondition string from the activity table keyed by the activity
		// number as a string. The lookup assumes that row exists for every number from 1 to 5.
		string text = Singleton<DataManager>.Instance.dDataActivity[string.Empty + GameActivity.activity.iNowActivity]["pushcondition"];
		BaseUIAnimation.action.CreateButton(SaleBtn.gameObject, isBig: true);
		// Any occurrence of "80" anywhere in the condition switches the button to the LSaleImage
		// sprite; the search is a plain substring match.
		if (text.LastIndexOf("80") >= 0)
		{
			SaleImage.GetComponent<Image>().sprite = LSaleImage;
		}
		if (0 < GameActivity.activity.iNowActivity && GameActivity.activity.iNowActivity <= 2)
		{
			if (OpenActivity)
			{
				Singleton<UIManager>.Instance.OpenUI(EnumUIType.BuySaleUI);
			}
		}
		else if (OpenActivity)
		{
			Singleton<UIManager>.Instance.OpenUI(EnumUIType.BuyGoldSaleUI);
		}
		// Clears the flag after the first automatic open, so later calls only refresh the button.
		if (OpenActivity)
		{
			OpenActivity = false;
		}
	}

	/// <summary>
	/// Resetting iNowActivity to 0 makes any later loadActivity call hide the sale button as well.
	/// </summary>
	public void CloseActivity()
	{
		GameActivity.activity.iNowActivity = 0;
		SaleBtn.SetActive(value: false);
	}

	public void OpenCdKey()
	{
		SoundController.Sound.playNow("button");
		UI.Instance.OpenPanel(UIPanelType.CdKey);
	}

	public void OpenLotteryUI()
	{
		SoundController.Sound.playNow("button");
		UI.Instance.OpenPanel(UIPanelType.Lottery);
	}

	/// <summary>
	/// Click handlers of this shape run only while DataManager.bClick is set. They play the press
	/// animation first and open the panel after btnAnimationTime, so the animation is not cut
	/// short.
	/// </summary>
	public void ClickOpenSignChina()
	{
		if (DataManager.bClick)
		{
			BaseUIAnimation.action.ClickButton(SignChina.gameObject);
			StartCoroutine(Call_ClickOpenSignChina(DataManager.btnAnimationTime));
		}
	}

	private IEnumerator Call_ClickOpenSignChina(float time)
	{
		yield return new WaitForSeconds(time);
		// The sign panel opens only when getInterNetTime() matches the local date in yyyyMMdd
		// form. If they differ, the click does nothing.
		if (Util.getInterNetTime() == DateTime.Now.ToString("yyyyMMdd"))
		{
			UI.Instance.OpenPanel(UIPanelType.SignChina);
		}
	}

	public void ClickOpenDaojuLibaoChina()
	{
		if (DataManager.bClick)
		{
			BaseUIAnimation.action.ClickButton(DaojuLibaoChina.gameObject);
			StartCoroutine(Call_ClickOpenDaojuLibaoChina(DataManager.btnAnimationTime));
		}
	}

	private IEnumerator Call_ClickOpenDaojuLibaoChina(float time)
	{
		yield return new WaitForSeconds(time);
		// A stored counter cycles 1, 2, 1, 2 across clicks. On a fresh install the stored 0
		// becomes 1, so the first click opens sale key 8 and the second opens key 6. At 3 the
		// counter wraps back to 1.
		int num = Singleton<DataManager>.Instance.GetDBKey("ClickOpenDaojuLibaoChinaClick1", 0);
		num++;
		if (num >= 3)
		{
			num = 1;
		}
		Singleton<DataManager>.Instance.SaveDBKey("ClickOpenDaojuLibaoChinaClick1", num);
		if (num == 1)
		{
			Singleton<DataManager>.Instance.iSaleKey = 8;
			UI.Instance.OpenPanel(UIPanelType.SaleChina);
		}
		else
		{
			Singleton<DataManager>.Instance.iSaleKey = 6;
			UI.Instance.OpenPanel(UIPanelType.SaleChina);
		}
	}

	public void Open_FBFree()
	{
		SoundController.Sound.playNow("button");
		Singleton<UIManager>.Instance.OpenUI(EnumUIType.FaceBookJoinUI);
	}

	public void OpenGoogleBuyVip()
	{
		SoundController.Sound.playNow("button");
	}

	public void OpenGoogleLB()
	{
		UI.Instance.OpenPanel(UIPanelType.BuyCoinCarnal);
	}

	/// <summary>
	/// Once the player has passed level 50, shows the limited offer for four days from the first
	/// time this check ran, then hides it. The first check stores the current time under
	/// DB_sGoogleLibaoTime. Example: first seen 100000 seconds ago gives _xTime = 345600 − 100000 =
	/// 245600.
	/// </summary>
	private void CheckLBTime()
	{
		int num = Singleton<UserManager>.Instance.iNowPassLevelID;
		if (num >= 50)
		{
			int num2 = Singleton<DataManager>.Instance.GetDBKey("DB_sGoogleLibaoTime", 0);
			if (num2 == 0)
			{
				Singleton<DataManager>.Instance.SaveDBKey("DB_sGoogleLibaoTime", Util.GetNowTime());
				num2 = Util.GetNowTime();
			}
			int nowTime = Util.GetNowTime();
			int num3 = nowTime - num2;
			int num4 = 4 * 24 * 60 * 60;
			int num5 = Singleton<DataManager>.Instance.GetDBKey("DB_huoDongCount", 0);
			if (num3 < num4)
			{
				GoogleLibaoBtn.SetActive(value: true);
				GoogleLibaoTime.gameObject.SetActive(value: true);
				_xTime = num4 - num3;
				CoroutineController.Instance.StartCoroutine(SetLbTime());
			}
			else
			{
				GoogleLibaoBtn.SetActive(value: false);
				GoogleLibaoTime.gameObject.SetActive(value: false);
			}
			// A DB_huoDongCount of 1 or more hides the offer whatever time is left; Update applies
			// the same rule every frame.
			if (1 <= num5)
			{
				GoogleLibaoBtn.SetActive(value: false);
				GoogleLibaoTime.gameObject.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Counts _xTime down to −1, writing days:hours:minutes:seconds with two digits each field. For
	/// example 245600 seconds shows as 02:20:13:20. Because the loop runs while _xTime &gt;= 0, it
	/// ends after showing 00:00:00:00 and then hides the offer button.
	/// </summary>
	public IEnumerator SetLbTime()
	{
		while (_xTime >= 0)
		{
			TimeSpan timeSpan = new TimeSpan(0, 0, _xTime);
			int days = timeSpan.Days;
			int minutes = timeSpan.Minutes;
			int hours = timeSpan.Hours;
			int seconds = timeSpan.Seconds;
			string text = days + string.Empty;
			string text2 = minutes + string.Empty;
			string text3 = hours + string.Empty;
			string text4 = seconds + string.Empty;
			if (days < 10)
			{
				text = "0" + text;
			}
			if (minutes < 10)
			{
				text2 = "0" + text2;
			}
			if (hours < 10)
			{
				text3 = "0" + text3;
			}
			if (seconds < 10)
			{
				text4 = "0" + text4;
			}
			if ((bool)GoogleLibaoTime)
			{
				// The string joins days, hours, minutes, seconds in that order; text3 holds hours
				// and text2 holds minutes.
				GoogleLibaoTime.text = text + ":" + text3 + ":" + text2 + ":" + text4;
			}
			_xTime--;
			yield return new WaitForSeconds(1f);
		}
		if ((bool)GoogleLibaoBtn)
		{
			GoogleLibaoBtn.SetActive(value: false);
		}
	}

	private void SetTime_(string sTime)
	{
		Debug.Log(sTime);
	}

	/// <summary>
	/// Refreshes the region-specific buttons. It does nothing when ChinaLB1Btn is unassigned, when
	/// InitGame.isChina is false, or in GameScene. UpdatIEtrCN calls it every five seconds, so
	/// purchases and time windows show up without reopening the map.
	/// </summary>
	public void ResBtnChina()
	{
		if (!ChinaLB1Btn)
		{
			return;
		}
		if (InitGame.isChina)
		{
			if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
			{
				return;
			}
			// A positive purchase key hides the starter-pack button for good. The 24-hour pack is
			// handled the same way with its own key, and when that pack is not bought its
			// countdown is started.
			if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB1", 0) > 0)
			{
				if ((bool)ChinaLB1Btn)
				{
					ChinaLB1Btn.gameObject.SetActive(value: false);
				}
			}
			else if ((bool)ChinaLB1Btn)
			{
				ChinaLB1Btn.gameObject.SetActive(value: true);
			}
			if (Singleton<DataManager>.Instance.GetDBKey("CandyDay_BUYLB11", 0) > 0)
			{
				if ((bool)H24Btn)
				{
					H24Btn.gameObject.SetActive(value: false);
				}
			}
			else
			{
				if ((bool)H24Btn)
				{
					H24Btn.gameObject.SetActive(value: true);
				}
				Calc24Time();
			}
			if (bCheckTime())
			{
				BaseUIAnimation.action.CreateButton(dingshijiangliBtn, isBig: true);
				dingshijiangliBtn.gameObject.SetActive(value: true);
			}
			else
			{
				dingshijiangliBtn.gameObject.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// True only when the local time falls strictly inside 12:00–12:30 or 20:00–20:30 and that
	/// slot's free-drop key for today is still 0. The keys are suffixed with getInterNetTime().
	/// Example: at 12:15 with today's AM key unset this returns true, while exactly 12:00:00 does
	/// not.
	/// </summary>
	protected bool bCheckTime()
	{
		string text = "12:00";
		string text2 = "12:30";
		string text3 = "20:00";
		string text4 = "20:30";
		TimeSpan timeOfDay = DateTime.Parse(text).TimeOfDay;
		TimeSpan timeOfDay2 = DateTime.Parse(text2).TimeOfDay;
		TimeSpan timeOfDay3 = DateTime.Parse(text3).TimeOfDay;
		TimeSpan timeOfDay4 = DateTime.Parse(text4).TimeOfDay;
		TimeSpan timeOfDay5 = DateTime.Now.TimeOfDay;
		string text5 = Util.getInterNetTime();
		int num = Singleton<DataManager>.Instance.GetDBKey("FreeDropsChinaUIAM" + text5, 0);
		int num2 = Singleton<DataManager>.Instance.GetDBKey("FreeDropsChinaUIPM" + text5, 0);
		if (timeOfDay5 > timeOfDay && timeOfDay5 < timeOfDay2 && num == 0)
		{
			return true;
		}
		if (timeOfDay5 > timeOfDay3 && timeOfDay5 < timeOfDay4 && num2 == 0)
		{
			return true;
		}
		return false;
	}

	private void Calc24Time()
	{
		if (b24)
		{
			b24 = false;
			CoroutineController.Instance.StartCoroutine(IECalc24Time());
		}
	}

	/// <summary>
	/// Counts down to 24 hours after DB_FirstLoginGetNowTime and shows hh:mm:ss. Example: first
	/// login 3600 s ago gives 82800, which is decremented before display, so the first text is
	/// 22:59:59. If the stored time is 0, the difference exceeds a day, the countdown starts
	/// negative and the loop never runs.
	/// </summary>
	private IEnumerator IECalc24Time()
	{
		yield return new WaitForSeconds(1f);
		int nowTime = Util.GetNowTime();
		int firstLoginTime = Singleton<DataManager>.Instance.GetDBKey("DB_FirstLoginGetNowTime", 0);
		int countdown = nowTime - firstLoginTime;
		int dayLength = 24 * 60 * 60;
		countdown = dayLength - countdown;
		while (countdown > 0)
		{
			countdown--;
			TimeSpan timeSpan = new TimeSpan(0, 0, countdown);
			int minutes = timeSpan.Minutes;
			int hours = timeSpan.Hours;
			int seconds = timeSpan.Seconds;
			string minutesText = minutes + string.Empty;
			string hoursText = hours + string.Empty;
			string secondsText = seconds + string.Empty;
			if (minutes < 10)
			{
				minutesText = "0" + minutesText;
			}
			if (hours < 10)
			{
				hoursText = "0" + hoursText;
			}
			if (seconds < 10)
			{
				secondsText = "0" + secondsText;
			}
			if ((bool)H24Text)
			{
				H24Text.text = hoursText + ":" + minutesText + ":" + secondsText;
			}
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// Order matters here: action is set first because later calls such as ResBtnChina and the icon
	/// helpers read it. All optional buttons are hidden before ResBtnChina and the region checks
	/// re-enable the ones that apply, so a button left active in the scene does not leak through.
	/// </summary>
	private void Start()
	{
		action = this;
		Singleton<DataManager>.Instance.AutoSetAllTextFont(ExtendObj, true, false);
		Singleton<DataManager>.Instance.AutoSetAllTextFont(base.gameObject, true, false);
		sTime = Util.GetNowTime_Day();
		if ((bool)CdKeyBtn)
		{
			CdKeyBtn.SetActive(value: false);
		}
		if ((bool)LotterUIBtn)
		{
			LotterUIBtn.SetActive(value: false);
		}
		if ((bool)SignBtn)
		{
			SignBtn.SetActive(value: false);
		}
		if ((bool)FaceBookKeyBtn)
		{
			FaceBookKeyBtn.SetActive(value: false);
		}
		if ((bool)GoogleLibaoBtn)
		{
			GoogleLibaoBtn.SetActive(value: false);
		}
		if ((bool)GoogleVIPBtn)
		{
			GoogleVIPBtn.SetActive(value: false);
		}
		if ((bool)ChallengeBtn)
		{
			ChallengeBtn.SetActive(value: false);
		}
		if ((bool)ChinaLB1Btn)
		{
			ChinaLB1Btn.SetActive(value: false);
		}
		if ((bool)ChinaLBeibaoBtn)
		{
			ChinaLBeibaoBtn.SetActive(value: false);
		}
		if ((bool)SignChina)
		{
			SignChina.SetActive(value: false);
		}
		if ((bool)DaojuLibaoChina)
		{
			DaojuLibaoChina.SetActive(value: false);
		}
		if ((bool)H24Btn)
		{
			H24Btn.SetActive(value: false);
		}
		if ((bool)dingshijiangliBtn)
		{
			dingshijiangliBtn.SetActive(value: false);
		}
		// ClearBackSkill runs on every map entry, before any region-specific layout.
		Singleton<UserManager>.Instance.ClearBackSkill();
		ResBtnChina();
		if (!InitGame.isChina && 1 == Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeOpen", 0))
		{
			ChallengeBtn.SetActive(value: true);
			ResChallenge();
		}
		// Outside the China region, the VIP button and icon are hidden; the next block rearranges
		// the top bar.
		if (!InitGame.isChina)
		{
			ChinaVIPBtn.SetActive(value: false);
			vipCion_____.SetActive(value: false);
		}
		if (!InitGame.isChina)
		{
			// Without the middle top button, the two outer buttons are placed at x = ±150, given
			// English labels, and the add-lives and add-gold buttons are shifted inward by fixed
			// offsets.
			TopBtn2.gameObject.SetActive(value: false);
			TopBtn1.transform.localScale = new Vector3(1f, 1f, 1f);
			TopBtn3.transform.localScale = new Vector3(1f, 1f, 1f);
			TopBtn1.transform.localPosition = new Vector3(-150f, TopBtn1.transform.localPosition.y, 0f);
			TopBtn3.transform.localPosition = new Vector3(150f, TopBtn3.transform.localPosition.y, 0f);
			SetImg1.sprite = SetImgSp1;
			SetImg2.sprite = SetImgSp2;
			SetText1.text = "Cd-Key";
			SetText2.text = "Mail";
			SetText3.text = "Friend";
			SetText4.text = "Setting";
			addStar.transform.localPosition += new Vector3(90f, 0f, 0f);
			addGold.transform.localPosition -= new Vector3(70f, 0f, 0f);
			addChinaGB.gameObject.SetActive(value: false);
			if ((bool)MapController.controller)
			{
				MapController.controller.OpenSign();
			}
		}
		else
		{
			ChinaGBIcon.sprite = ChinaGBIcon1;
			DaojuLibaoChina.SetActive(value: true);
		}
		if ((bool)GoogleLibaoTime)
		{
			GoogleLibaoTime.gameObject.SetActive(value: false);
		}
		if ((bool)LotterUIHongdian)
		{
			LotterUIHongdian.SetActive(value: false);
		}
		if (InitGame.isChina)
		{
			// Assigns the label text shown while lives are full, then starts the five-second
			// region refresh loop.
			TimeFull.text = "已满";
			CoroutineController.Instance.StartCoroutine(UpdatIEtrCN());
		}
		// The lottery button and its red dot both appear only while today's DB_iNowZhuan key is
		// still 0.
		if (Singleton<DataManager>.Instance.b_isGoolge)
		{
			int num = Singleton<DataManager>.Instance.GetDBKey("DB_iNowZhuan" + sTime, 0);
			if (num == 0 && (bool)LotterUIBtn)
			{
				LotterUIBtn.SetActive(value: true);
			}
			if ((bool)GoogleLibaoBtn && Singleton<DataManager>.Instance.XingHuoDong)
			{
				CheckLBTime();
			}
			num = Singleton<DataManager>.Instance.GetDBKey("DB_iNowZhuan" + sTime, 0);
			if (num == 0 && (bool)LotterUIHongdian)
			{
				LotterUIHongdian.SetActive(value: true);
			}
		}
		// Skips the map refresh on the first entry, because bFirstInLevelS is only set true after
		// this check. Later entries in the session do refresh the map.
		if ((bool)MapController.controller && InitGame.Action.bFirstInLevelS)
		{
			MapController.controller.LevelMapUpdate();
		}
		if ((bool)InitGame.Action)
		{
			InitGame.Action.bFirstInLevelS = true;
		}
		// Deactivating and reactivating the object makes Unity run OnDisable and OnEnable on it
		// and its active children.
		base.gameObject.SetActive(value: false);
		base.gameObject.SetActive(value: true);
		// In GameScene the HUD keeps only the counters: the top panel, sale button, add buttons,
		// side parents and settings button are all hidden below.
		if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
		{
			TopPanel.SetActive(value: false);
			SaleBtn.SetActive(value: false);
		}
		else
		{
			TopPanel.SetActive(value: true);
		}
		bLevelOpenBtn = false;
		action = this;
		SettingBtnHight = SettingBtn.transform.position.y;
		RefreshButtom();
		if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
		{
			addGold.SetActive(value: false);
			addStar.SetActive(value: false);
			SetBtn.SetActive(value: false);
			ParentLeft.SetActive(value: false);
			ParentRight.SetActive(value: false);
		}
		else
		{
			addGold.SetActive(value: true);
			addStar.SetActive(value: true);
			SetBtn.SetActive(value: true);
			ParentLeft.SetActive(value: true);
			ParentRight.SetActive(value: true);
		}
		InitUserInfo();
		if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
		{
			SettingBtn.SetActive(value: false);
		}
		else
		{
			SettingBtn.SetActive(value: true);
		}
		// getLoveInfinite() greater than 0 means unlimited lives are running. That branch shows
		// their countdown and hides the add-lives button, and the two update coroutines hand
		// control back and forth when the state changes.
		if (Singleton<UserManager>.Instance.getLoveInfinite() <= 0)
		{
			LoveInfiniteTimeObj.SetActive(value: false);
			LoveTimeObj.SetActive(value: true);
			LoadLove();
			CalcTime();
			LoadTime();
			StartCoroutine(UpdateViewLove());
		}
		else
		{
			addStar.SetActive(value: false);
			LoveInfiniteTimeObj.SetActive(value: true);
			LoveTimeObj.SetActive(value: false);
			LoadLoveInfiniteTime();
			StartCoroutine(UpdateLoveInfinite());
			// Shifts the first top button 20 units right to fill the space left by the hidden
			// add-lives button.
			TopBtn1.transform.localPosition += new Vector3(20f, 0f, 0f);
		}
		LoadCnGb();
		loadActivity();
	}

	/// <summary>
	/// Shows the challenge marker when any of the three stored challenge IDs is positive.
	/// </summary>
	public void ResChallenge()
	{
		int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID1", 0);
		int dBKey2 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID2", 0);
		int dBKey3 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID3", 0);
		if (dBKey > 0 || dBKey2 > 0 || dBKey3 > 0)
		{
			ChallengeBtn_.SetActive(value: true);
		}
		else
		{
			ChallengeBtn_.SetActive(value: false);
		}
	}

	/// <summary>
	/// Formats the remaining unlimited-lives seconds as hh:mm:ss. TimeSpan.Hours wraps at 24, so
	/// whole days are dropped from the text.
	/// </summary>
	public void LoadLoveInfiniteTime()
	{
		int num = Singleton<UserManager>.Instance.getLoveInfinite();
		TimeSpan timeSpan = new TimeSpan(0, 0, num);
		int minutes = timeSpan.Minutes;
		int hours = timeSpan.Hours;
		int seconds = timeSpan.Seconds;
		string text = minutes + string.Empty;
		string text2 = hours + string.Empty;
		string text3 = seconds + string.Empty;
		if (minutes < 10)
		{
			text = "0" + text;
		}
		if (hours < 10)
		{
			text2 = "0" + text2;
		}
		if (seconds < 10)
		{
			text3 = "0" + text3;
		}
		LoveInfiniteTimeObj.transform.Find("Time").GetComponent<Text>().text = text2 + ":" + text + ":" + text3;
	}

	/// <summary>
	/// Runs once a second while unlimited lives last. When they hit zero it starts UpdateViewLove
	/// and exits, so only one of the two loops is active at a time.
	/// </summary>
	private IEnumerator UpdateLoveInfinite()
	{
		bool b = true;
		while (b)
		{
			yield return new WaitForSeconds(1f);
			LoadLoveInfiniteTime();
			LoveInfiniteTimeObj.SetActive(value: true);
			LoveTimeObj.SetActive(value: false);
			int _iLoveTime = Singleton<UserManager>.Instance.getLoveInfinite();
			if (_iLoveTime <= 0)
			{
				b = false;
				StartCoroutine(UpdateViewLove());
			}
		}
	}

	/// <summary>
	/// Mirror of UpdateLoveInfinite: it recalculates and redraws regular lives each second, and
	/// hands back to UpdateLoveInfinite as soon as unlimited lives become positive again.
	/// </summary>
	private IEnumerator UpdateViewLove()
	{
		bool b = true;
		while (b)
		{
			yield return new WaitForSeconds(1f);
			CalcTime();
			LoadTime();
			LoadLove();
			LoveInfiniteTimeObj.SetActive(value: false);
			LoveTimeObj.SetActive(value: true);
			int _iLoveTime = Singleton<UserManager>.Instance.getLoveInfinite();
			if (_iLoveTime > 0)
			{
				b = false;
				StartCoroutine(UpdateLoveInfinite());
			}
		}
	}

	/// <summary>
	/// Derives the current life count from DB_FullLoveTime, the time when lives become full. With
	/// max 5, ResTime 1800 and 4000 s remaining, the loop peels off two full intervals (num = 2)
	/// and leaves iRtime = 400. That stores 5 − 2 − 1 = 2 lives, with the next life in 400 s.
	/// </summary>
	private void CalcTime()
	{
		int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_LoveCount", 0);
		// At or above the maximum, there is no timer and the full time is cleared. Counts above
		// the maximum are left as they are.
		if (dBKey >= Singleton<DataManager>.Instance.iLoveMaxAll)
		{
			iRtime = 0;
			Singleton<DataManager>.Instance.SaveDBKey("DB_FullLoveTime", 0);
			return;
		}
		int dBKey2 = Singleton<DataManager>.Instance.GetDBKey("DB_FullLoveTime", 0);
		int nowTime = Util.GetNowTime();
		// Once the full time has passed, lives jump to the maximum. This also happens when
		// DB_FullLoveTime is still 0, because any current time is greater than 0.
		if (nowTime > dBKey2)
		{
			Singleton<DataManager>.Instance.SaveDBKey("DB_LoveCount", Singleton<DataManager>.Instance.iLoveMaxAll);
			Singleton<DataManager>.Instance.SaveDBKey("DB_FullLoveTime", 0);
			return;
		}
		iRtime = dBKey2 - nowTime;
		int num = 0;
		while (iRtime > Singleton<LevelManager>.Instance.ResTime)
		{
			num++;
			iRtime -= Singleton<LevelManager>.Instance.ResTime;
		}
		Singleton<DataManager>.Instance.SaveDBKey("DB_LoveCount", Singleton<DataManager>.Instance.iLoveMaxAll - num - 1);
	}

	/// <summary>
	/// Shows the full-state label when iRtime is 0 or less. Otherwise it shows mm:ss; hours are
	/// computed but left out, so 400 s reads 06:40.
	/// </summary>
	public void LoadTime()
	{
		if (iRtime <= 0)
		{
			TimeFull.gameObject.SetActive(value: true);
			Time0.gameObject.SetActive(value: false);
			return;
		}
		TimeFull.gameObject.SetActive(value: false);
		Time0.gameObject.SetActive(value: true);
		TimeSpan timeSpan = new TimeSpan(0, 0, iRtime);
		int minutes = timeSpan.Minutes;
		int hours = timeSpan.Hours;
		int seconds = timeSpan.Seconds;
		string text = minutes + string.Empty;
		string text2 = hours + string.Empty;
		string text3 = seconds + string.Empty;
		if (minutes < 10)
		{
			text = "0" + text;
		}
		if (hours < 10)
		{
			text2 = "0" + text2;
		}
		if (seconds < 10)
		{
			text3 = "0" + text3;
		}
		Time0.text = text + ":" + text3;
	}

	public void LoadLove()
	{
		int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_LoveCount", 0);
		LoveText.text = dBKey.ToString();
	}

	/// <summary>
	/// Amounts under 10000 show as plain digits. Larger ones are divided by 10000 and cut to one
	/// decimal, without rounding, then given the 万 suffix: 123456 becomes 12.3 and 120000 becomes
	/// 12.
	/// </summary>
	public void LoadCnGb()
	{
		if (InitGame.isChina)
		{
			int num = Singleton<UserManager>.Instance.GetcnGb();
			if (num < 10000)
			{
				GoldChinaGBText.text = num.ToString();
				return;
			}
			float num2 = (float)num / 10000f;
			int num3 = (int)(num2 * 10f);
			num2 = (float)num3 / 10f;
			GoldChinaGBText.text = num2 + "万";
		}
	}

	/// <summary>
	/// Polls every second until the stored activity end time db_Activate_Now is earlier than
	/// GetAudioNowTime(), then hides the sale button. The stored string must parse as an integer.
	/// </summary>
	private IEnumerator UpdateTime()
	{
		yield return new WaitForSeconds(0.01f);
		while (true)
		{
			int dBKey = int.Parse(Singleton<DataManager>.Instance.GetDBKey("db_Activate_Now", "0"));
			int num = dBKey - DataManager.GetAudioNowTime();
			if (num < 0)
			{
				break;
			}
			yield return new WaitForSeconds(1f);
		}
		CloseActivity();
	}

	private IEnumerator Call_OpenSaleUI(float time)
	{
		yield return new WaitForSeconds(time);
		// Any activity number of 2 or less, including 0, opens BuySaleUI here; loadActivity only
		// gets this far for values 1–5.
		if (GameActivity.activity.iNowActivity <= 2)
		{
			Singleton<UIManager>.Instance.OpenUI(EnumUIType.BuySaleUI);
		}
		else
		{
			Singleton<UIManager>.Instance.OpenUI(EnumUIType.BuyGoldSaleUI);
		}
	}

	public void OpenSaleUI()
	{
		if (DataManager.bClick)
		{
			BaseUIAnimation.action.ClickButton(SaleBtn.gameObject);
			StartCoroutine(Call_OpenSaleUI(DataManager.btnAnimationTime));
		}
	}

	public void OpenDingshijiangliChina()
	{
		if (DataManager.bClick)
		{
			UI.Instance.OpenPanel(UIPanelType.FreeDropsChina);
		}
	}

	private IEnumerator Call_OpenDingshijiangliChina(float time)
	{
		yield return new WaitForSeconds(time);
		if (bCheckTime())
		{
			Singleton<UIManager>.Instance.OpenUI(EnumUIType.FreeDropsChinaUI);
		}
		else
		{
			dingshijiangliBtn.SetActive(value: false);
		}
	}

	public void RefreshUI()
	{
		InitUserInfo();
	}

	/// <summary>
	/// Gold is turned into text and parsed back into an int before being shown; InitUserInfo and
	/// _IEUpdateGold do the same.
	/// </summary>
	public void ResEn()
	{
		int num = int.Parse(Singleton<UserManager>.Instance.getGold().ToString());
		SetNumber(GoldGameParent, num);
	}

	/// <summary>
	/// Counts the displayed gold up to the current balance. It first steps by iPercentage, then
	/// steps by 1 from where that stopped, so it lands on the exact balance. Example: from 100 to
	/// 125 in steps of 10 it shows 100, 110, 120, then 120…125. Each step waits a frame and plays
	/// the purchase sound.
	/// </summary>
	public IEnumerator _IEUpdateGold(int iPercentage)
	{
		int iGold = int.Parse(Singleton<UserManager>.Instance.getGold().ToString());
		for (int i = iNowGold; i <= iGold; i += iPercentage)
		{
			isUpdate = true;
			yield return new WaitForSeconds(0.001f);
			SetNumber(GoldGameParent, i);
			iNowGold = i;
			SoundController.Sound.play("ui_shop_buy", 100);
		}
		int j = iNowGold;
		while (j <= iGold)
		{
			isUpdate = true;
			yield return new WaitForSeconds(0.001f);
			SetNumber(GoldGameParent, j);
			iNowGold = j;
			SoundController.Sound.play("ui_shop_buy", 100);
			j++;
		}
		// Snaps to the final balance even when the loops never ran, for example when the balance
		// had dropped below iNowGold.
		iNowGold = iGold;
		yield return new WaitForSeconds(0.001f);
		isUpdate = false;
	}

	public void IEUpdateGold(int iPercentage)
	{
		if (!isUpdate)
		{
			StartCoroutine(_IEUpdateGold(iPercentage));
		}
	}

	private void InitUserInfo()
	{
		if (Singleton<DataManager>.Instance.ChangeSceneType != EnumSceneType.GameScene)
		{
			int num = int.Parse(Singleton<UserManager>.Instance.getGold().ToString());
			iNowGold = num;
			SetNumber(GoldGameParent, num);
			if (Singleton<UserManager>.Instance.getLoveInfinite() > 0)
			{
				addStar.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Spawns a digit image from lPowerAndMoney under GameParent. It then moves the add-gold button
	/// right for four- and five-digit balances: x = 105 from 1000, and x = 120 with the gold icon
	/// at −110 from 10000. AddLive below has the same body.
	/// </summary>
	public void AddNumber(GameObject GameParent, int iNumber)
	{
		GameObject obj = UnityEngine.Object.Instantiate(PowerMoneyNumber);
		obj.transform.SetParent(GameParent.transform, worldPositionStays: false);
		obj.name = "abc";
		obj.GetComponent<Image>().sprite = lPowerAndMoney[iNumber];
		if (int.Parse(Singleton<UserManager>.Instance.getGold().ToString()) >= 1000)
		{
			addGold.transform.localPosition = new Vector3(105f, 0f, 0f);
			if (int.Parse(Singleton<UserManager>.Instance.getGold().ToString()) >= 10000)
			{
				addGold.transform.localPosition = new Vector3(120f, 0f, 0f);
				GoldIcon.transform.localPosition = new Vector3(-110f, 0f, 0f);
			}
		}
	}

	public void AddLive(GameObject GameParent, int iNumber)
	{
		GameObject obj = UnityEngine.Object.Instantiate(PowerMoneyNumber);
		obj.transform.SetParent(GameParent.transform, worldPositionStays: false);
		obj.name = "abc";
		obj.GetComponent<Image>().sprite = lPowerAndMoney[iNumber];
		if (int.Parse(Singleton<UserManager>.Instance.getGold().ToString()) >= 1000)
		{
			addGold.transform.localPosition = new Vector3(105f, 0f, 0f);
			if (int.Parse(Singleton<UserManager>.Instance.getGold().ToString()) >= 10000)
			{
				addGold.transform.localPosition = new Vector3(120f, 0f, 0f);
				GoldIcon.transform.localPosition = new Vector3(-110f, 0f, 0f);
			}
		}
	}

	/// <summary>
	/// Counter text is only written outside GameScene.
	/// </summary>
	public void SetNumber(Text GameParent, int iPower)
	{
		if (Singleton<DataManager>.Instance.ChangeSceneType != EnumSceneType.GameScene)
		{
			GameParent.text = iPower.ToString();
		}
	}

	public void RefreshButtom()
	{
	}

	/// <summary>
	/// The parameters are ignored; any call switches to GameScene.
	/// </summary>
	private void Play(GameObject _listener, object _args, params object[] _params)
	{
		Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
	}

	/// <summary>
	/// Collapses the settings menu first if it is open, so the panel does not open over the
	/// expanded buttons. The CdKey and invite routines do the same.
	/// </summary>
	private IEnumerator Call_OpenSettingUI(float time)
	{
		yield return new WaitForSeconds(time);
		if (bLevelOpenBtn)
		{
			OpenBtn();
		}
		UI.Instance.OpenPanel(UIPanelType.Setting);
	}

	public void OpenSettingUI()
	{
		StartCoroutine(Call_OpenSettingUI(DataManager.btnAnimationTime));
	}

	public void OpenReward24()
	{
		SoundController.Sound.playNow("button");
		StartCoroutine(Call_OpenReward24(DataManager.btnAnimationTime));
	}

	/// <summary>
	/// SaleChina reads DataManager.iSaleKey to pick its offer, so the key must be set before
	/// OpenPanel. This routine uses 11; the VIP routine uses 10 and the first-purchase path uses 2.
	/// </summary>
	private IEnumerator Call_OpenReward24(float time)
	{
		yield return new WaitForSeconds(time);
		Singleton<DataManager>.Instance.iSaleKey = 11;
		UI.Instance.OpenPanel(UIPanelType.SaleChina);
	}

	public void OpenBuyChinaVip()
	{
		SoundController.Sound.playNow("button");
		StartCoroutine(Call_OpenBuyVip(DataManager.btnAnimationTime));
	}

	private IEnumerator Call_OpenBuyVip(float time)
	{
		yield return new WaitForSeconds(time);
		Singleton<DataManager>.Instance.iSaleKey = 10;
		UI.Instance.OpenPanel(UIPanelType.SaleChina);
	}

	public void OpenChallenge()
	{
		SoundController.Sound.playNow("button");
		UI.Instance.OpenPanel(UIPanelType.Challenge);
	}

	public void OpenBuyGoldUI()
	{
		Singleton<DataManager>.Instance.OpenUILive_Money = true;
		SoundController.Sound.playNow("button");
		StartCoroutine(Call_OpenBuyGoldUI(DataManager.btnAnimationTime));
	}

	public void OpenBuyChinaDJUI()
	{
		Singleton<DataManager>.Instance.OpenUILive_Money = true;
		SoundController.Sound.playNow("button");
		StartCoroutine(Call_OpenBuyChinaDJUI(DataManager.btnAnimationTime));
	}

	private IEnumerator Call_OpenBuyChinaDJUI(float time)
	{
		yield return new WaitForSeconds(time);
		Singleton<DataManager>.Instance.iSelectBuyChinaType = 0;
		UI.Instance.OpenPanel(UIPanelType.BuyChina);
	}

	private IEnumerator Call_OpenBuyGoldUI(float time)
	{
		yield return new WaitForSeconds(time);
		// Activity 6 takes priority over the region checks. In the China region, the first gold
		// tap each day also opens the SaleChina offer with key 2, then opens BuyChina as well.
		if (GameActivity.activity.iNowActivity == 6)
		{
			Singleton<UIManager>.Instance.OpenUI(EnumUIType.BuyGoldActivityUI);
		}
		else if (InitGame.isChina)
		{
			if (Singleton<DataManager>.Instance.GetDBKey("GGShouChong" + Util.getInterNetTime(), 0) == 0)
			{
				Singleton<DataManager>.Instance.SaveDBKey("GGShouChong" + Util.getInterNetTime(), 1);
				Singleton<DataManager>.Instance.iSaleKey = 2;
				UI.Instance.OpenPanel(UIPanelType.SaleChina);
			}
			UI.Instance.OpenPanel(UIPanelType.BuyChina);
		}
		else if (Singleton<DataManager>.Instance.b_isGoolge)
		{
			UI.Instance.OpenPanel(UIPanelType.BuyGold);
		}
	}

	/// <summary>
	/// On the b_isGoolge build, the video panel replaces the buy-lives panel only when all of these
	/// hold: past level 26, no payment logged, a video available, at most 2 video callbacks today,
	/// and getPower() == 0. iOS always gets the buy panel. The China check is separate, so it can
	/// open a second panel.
	/// </summary>
	public void OpenBuyLivesUI()
	{
		Singleton<DataManager>.Instance.OpenUILive_Money = true;
		SoundController.Sound.playNow("button");
		if (Singleton<DataManager>.Instance.b_isGoolge)
		{
			if (Singleton<DataManager>.Instance.b_isIOS)
			{
				UI.Instance.OpenPanel(UIPanelType.BuyLives);
			}
			else if (Singleton<UserManager>.Instance.iNowPassLevelID <= 26 || Singleton<DataManager>.Instance.GetDBKey("db_PayLog", 0) != 0 || !PayManager.pay.bhasVideo || Singleton<DataManager>.Instance.GetDBKey("GGVideoCallBack" + Util.getInterNetTime(), 0) > 2 || Singleton<UserManager>.Instance.getPower() != 0)
			{
				UI.Instance.OpenPanel(UIPanelType.BuyLives);
			}
			else
			{
				UI.Instance.OpenPanel(UIPanelType.GoogleVideo);
			}
		}
		if (InitGame.isChina)
		{
			UI.Instance.OpenPanel(UIPanelType.BuyLivesChina);
		}
	}

	private IEnumerator Call_OpenCdKeyUI(float time)
	{
		yield return new WaitForSeconds(time);
		if (bLevelOpenBtn)
		{
			OpenBtn();
		}
		if (InitGame.isChina)
		{
			UI.Instance.OpenPanel(UIPanelType.CdKey2);
		}
		else
		{
			UI.Instance.OpenPanel(UIPanelType.CdKey);
		}
	}

	/// <summary>
	/// The China backpack panel opens before the menu collapses. The message panel is opened only
	/// for the b_isGoolge build, so both can open when both flags are set.
	/// </summary>
	public void OpenMessageUI()
	{
		if (InitGame.isChina)
		{
			UI.Instance.OpenPanel(UIPanelType.BeiBao);
		}
		if (bLevelOpenBtn)
		{
			OpenBtn();
		}
		if (Singleton<DataManager>.Instance.b_isGoolge)
		{
			UI.Instance.OpenPanel(UIPanelType.Message);
		}
	}

	public void OpenSignBtnUI()
	{
		if (!InitGame.isChina)
		{
			SoundController.Sound.playNow("button");
			StartCoroutine(Call_SignBtnUI(DataManager.btnAnimationTime));
		}
	}

	private IEnumerator Call_SignBtnUI(float time)
	{
		yield return new WaitForSeconds(time);
		UI.Instance.OpenPanel(UIPanelType.Sign);
	}

	public void ClickOpenCdKeyUI()
	{
		StartCoroutine(Call_OpenCdKeyUI(DataManager.btnAnimationTime));
	}

	public void ClickOpenDaojuUI()
	{
		Singleton<DataManager>.Instance.iSelectBuyChinaType = 0;
		UI.Instance.OpenPanel(UIPanelType.BuyGold);
	}

	public void ClickOpenBeibaoUI()
	{
		Singleton<DataManager>.Instance.iSelectBuyChinaType = 0;
		Singleton<UIManager>.Instance.OpenUI(EnumUIType.BeiBaoUI);
	}

	public void ClickOpenSale1()
	{
		SoundController.Sound.playNow("button");
		StartCoroutine(Call_ClickOpenSale1(DataManager.btnAnimationTime));
	}

	private IEnumerator Call_ClickOpenSale1(float time)
	{
		yield return new WaitForSeconds(time);
		Singleton<DataManager>.Instance.iSaleKey = 1;
		UI.Instance.OpenPanel(UIPanelType.SaleChina);
	}

	/// <summary>
	/// Opens invites when already logged in to Facebook; otherwise it starts a login and does not
	/// invite in the same call.
	/// </summary>
	private IEnumerator Call_OpenInvitesUI(float time)
	{
		yield return new WaitForSeconds(time);
		if (bLevelOpenBtn)
		{
			OpenBtn();
		}
		if (FB.IsLoggedIn)
		{
			FaceInvites();
		}
		else
		{
			FaceBookApi.Action.FackBookLogin();
		}
	}

	public void OpenInvitesUI()
	{
		if (InitGame.isChina)
		{
			UI.Instance.OpenPanel(UIPanelType.BuyChina);
		}
		else
		{
			StartCoroutine(Call_OpenInvitesUI(DataManager.btnAnimationTime));
		}
	}

	private void FaceInvites()
	{
		if (InitGame.isChina)
		{
			UI.Instance.OpenPanel(UIPanelType.BuyChina);
		}
		else
		{
			FaceBookApi.Action.Invite();
		}
	}

	/// <summary>
	/// Toggles the settings menu, with a debounce on the timestamp stored under DB_OpenBtn1. A gap
	/// of 500–5000 since the last toggle, or a negative gap, resets the stamp and lets the toggle
	/// through. Only a positive stamp less than 500 old blocks it. Example: stamp 10000 and now
	/// 10300 returns without toggling.
	/// </summary>
	public void OpenBtn()
	{
		int num = Singleton<DataManager>.Instance.GetDBKey("DB_OpenBtn1", 0);
		int nowTime_FF = Util.GetNowTime_FF();
		if (nowTime_FF - num < 5000 && nowTime_FF - num > 500)
		{
			num = 0;
		}
		if (nowTime_FF - num < 0)
		{
			num = 0;
		}
		if (0 < num && nowTime_FF - num < 500)
		{
			return;
		}
		if (Opening)
		{
			return;
		}
		Opening = true;
		// Collapsing hides the five menu buttons and the mask. Expanding also gives both side
		// parents an overriding Canvas at sort order 100, so they draw above the mask that has
		// just been shown.
		if (bLevelOpenBtn)
		{
			Singleton<DataManager>.Instance.SaveDBKey("DB_OpenBtn1", nowTime_FF);
			BaseUIAnimation.action.LevelHideBtn(ExtendObj, Setting_Btn_01, Setting_Btn_02, Setting_Btn_03, Setting_Btn_04, Setting_Btn_05);
			SetBtn.GetComponent<Image>().sprite = SetBtnSprite[1];
			bLevelOpenBtn = false;
			MaskBg.SetActive(value: false);
			return;
		}
		Singleton<DataManager>.Instance.SaveDBKey("DB_OpenBtn1", nowTime_FF);
		BaseUIAnimation.action.LevelOpenBtn(ExtendObj, Setting_Btn_01, Setting_Btn_02, Setting_Btn_03, Setting_Btn_04, Setting_Btn_05);
		SetBtn.GetComponent<Image>().sprite = SetBtnSprite[0];
		bLevelOpenBtn = true;
		MaskBg.SetActive(value: true);
		if (ParentRight.GetComponent<Canvas>() == null)
		{
			ParentRight.AddComponent<Canvas>();
		}
		Canvas component = ParentRight.transform.GetComponent<Canvas>();
		component.overrideSorting = true;
		component.sortingOrder = 100;
		if (ParentLeft.GetComponent<Canvas>() == null)
		{
			ParentLeft.AddComponent<Canvas>();
		}
		component = ParentLeft.transform.GetComponent<Canvas>();
		component.overrideSorting = true;
		component.sortingOrder = 100;
	}

	/// <summary>
	/// Every three seconds, in the China region, swaps the VIP button and the VIP icon according to
	/// DataManager.bvip.
	/// </summary>
	private IEnumerator UpdatIEtr()
	{
		yield return new WaitForSeconds(0.1f);
		while (true)
		{
			if (InitGame.isChina)
			{
				if (Singleton<DataManager>.Instance.bvip)
				{
					GoogleVIPBtn.SetActive(value: false);
					vipCion_____.SetActive(value: true);
				}
				else
				{
					vipCion_____.SetActive(value: false);
					GoogleVIPBtn.SetActive(value: true);
				}
			}
			yield return new WaitForSeconds(3f);
		}
	}

	/// <summary>
	/// Every five seconds: swaps the China VIP button and icon according to bvipcn, shows the sign
	/// button while today's sign key is 0, and re-runs ResBtnChina. Every object is checked for
	/// null, because this runs on CoroutineController and can outlive the scene.
	/// </summary>
	private IEnumerator UpdatIEtrCN()
	{
		yield return new WaitForSeconds(0.1f);
		while (true)
		{
			if (InitGame.isChina)
			{
				if (Singleton<DataManager>.Instance.bvipcn)
				{
					if ((bool)ChinaVIPBtn)
					{
						ChinaVIPBtn.SetActive(value: false);
					}
					if ((bool)vipCion_____)
					{
						vipCion_____.SetActive(value: true);
					}
				}
				else
				{
					if ((bool)ChinaVIPBtn)
					{
						ChinaVIPBtn.SetActive(value: true);
					}
					if ((bool)vipCion_____)
					{
						vipCion_____.SetActive(value: false);
					}
				}
				int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_GGQianDaoBooL" + sTime, 0);
				if (dBKey == 0)
				{
					if ((bool)SignChina)
					{
						SignChina.SetActive(value: true);
					}
				}
				else if ((bool)SignChina)
				{
					SignChina.SetActive(value: false);
				}
			}
			ResBtnChina();
			yield return new WaitForSeconds(5f);
		}
	}

	private void Update()
	{
		// Runs every frame, in every scene type, so the offer stays hidden once DB_huoDongCount
		// reaches 1.
		int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_huoDongCount", 0);
		if (dBKey >= 1)
		{
			GoogleLibaoBtn.SetActive(value: false);
			GoogleLibaoTime.gameObject.SetActive(value: false);
		}
		if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
		{
			return;
		}
		// The Android back key closes the first open popup in this fixed priority order, one per
		// press. When none is open, the China region gets the exit panel; otherwise the b_isGoolge
		// build calls onBack on the current Android activity.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			if ((bool)PlayUI.action)
			{
				PlayUI.action.CloseUI();
				return;
			}
			if ((bool)BuyGoldUI.action)
			{
				BuyGoldUI.action.CloseUI();
				return;
			}
			if ((bool)BuyChinaUI.action)
			{
				BuyChinaUI.action.CloseUI();
				return;
			}
			if ((bool)SaleChinaUI.action)
			{
				SaleChinaUI.action.CloseUI();
				return;
			}
			if ((bool)BuyLivesUI.action)
			{
				BuyLivesUI.action.CloseUI();
				return;
			}
			if ((bool)SettingUI.action)
			{
				SettingUI.action.CloseUI();
				return;
			}
			if ((bool)InviteUI.action)
			{
				InviteUI.action.CloseUI();
				return;
			}
			if ((bool)MessageUI.action)
			{
				MessageUI.action.CloseUI();
				return;
			}
			if ((bool)CdKeyUI.action)
			{
				CdKeyUI.action.CloseUI();
				return;
			}
			if ((bool)VipReward1UI.action)
			{
				VipReward1UI.action.CloseUI();
				return;
			}
			if ((bool)VipReward2UI.action)
			{
				VipReward2UI.action.CloseUI();
				return;
			}
			if ((bool)BuyGoldSaleUI.action)
			{
				BuyGoldSaleUI.action.CloseUI();
				return;
			}
			if ((bool)SuperSaleUI.action)
			{
				SuperSaleUI.action.CloseUI();
				return;
			}
			if ((bool)LoveSaleUI.action)
			{
				LoveSaleUI.action.CloseUI();
				return;
			}
			if ((bool)LotteryUI.action)
			{
				LotteryUI.action.CloseUI();
				return;
			}
			if (InitGame.isChina)
			{
				UI.Instance.OpenPanel(UIPanelType.Exit);
				return;
			}
			else if (!InitGame.isChina && Singleton<DataManager>.Instance.b_isGoolge)
			{
				AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
				androidJavaObject.Call("onBack");
			}
		}
		// While the menu is expanded, a press whose UI raycast hits fewer than two objects is
		// treated as a tap outside the menu and collapses it.
		if (Input.GetMouseButtonDown(0) && bLevelOpenBtn && Input.GetMouseButton(0))
		{
			PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
			pointerEventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			List<RaycastResult> list = new List<RaycastResult>();
			EventSystem.current.RaycastAll(pointerEventData, list);
			if (list.Count < 2)
			{
				OpenBtn();
			}
		}
		// World taps are handled only when bOpenUI is true and DataManager.bGameingOpenUI is
		// false. The 2D collider hit is matched by name: Right opens gold, Center opens the China
		// item shop, and Left opens lives when unlimited lives are not running.
		if (!Input.GetMouseButtonDown(0) || !bOpenUI || Singleton<DataManager>.Instance.bGameingOpenUI)
		{
			return;
		}
		GameObject gameObject = CandyTouchChecker1(Input.mousePosition);
		if (!gameObject)
		{
			return;
		}
		Debug.Log(" jy  Pointer.name=" + gameObject.name);
		if (gameObject.name == "Right")
		{
			OpenBuyGoldUI();
		}
		if (gameObject.name == "Center")
		{
			OpenBuyChinaDJUI();
		}
		if (gameObject.name == "Left" && Singleton<UserManager>.Instance.getLoveInfinite() <= 0)
		{
			OpenBuyLivesUI();
		}
	}

	public GameObject CandyTouchChecker(Vector3 mouseposition)
	{
		if ((bool)Physics2D.OverlapPoint(mouseposition))
		{
			return Physics2D.OverlapPoint(mouseposition).gameObject;
		}
		return null;
	}

	/// <summary>
	/// Converts the pointer position through five camera transforms in turn: screen-to-world,
	/// world-to-screen, world-to-viewport, viewport-to-world and screen-to-viewport. It returns the
	/// first 2D collider found at the resulting x, y, or null when none of them hits.
	/// </summary>
	public GameObject CandyTouchChecker1(Vector3 mouseposition)
	{
		Vector3 vector = Camera.main.ScreenToWorldPoint(mouseposition);
		Vector2 point = new Vector2(vector.x, vector.y);
		if ((bool)Physics2D.OverlapPoint(point))
		{
			return Physics2D.OverlapPoint(point).gameObject;
		}
		vector = Camera.main.WorldToScreenPoint(mouseposition);
		point = new Vector2(vector.x, vector.y);
		if ((bool)Physics2D.OverlapPoint(point))
		{
			return Physics2D.OverlapPoint(point).gameObject;
		}
		vector = Camera.main.WorldToViewportPoint(mouseposition);
		point = new Vector2(vector.x, vector.y);
		if ((bool)Physics2D.OverlapPoint(point))
		{
			return Physics2D.OverlapPoint(point).gameObject;
		}
		vector = Camera.main.ViewportToWorldPoint(mouseposition);
		point = new Vector2(vector.x, vector.y);
		if ((bool)Physics2D.OverlapPoint(point))
		{
			return Physics2D.OverlapPoint(point).gameObject;
		}
		vector = Camera.main.ScreenToViewportPoint(mouseposition);
		point = new Vector2(vector.x, vector.y);
		if ((bool)Physics2D.OverlapPoint(point))
		{
			return Physics2D.OverlapPoint(point).gameObject;
		}
		return null;
	}

	/// <summary>
	/// Chooses the burst size from the amount: 1475 or more gives 50 coins over a radius of 170,
	/// down to 5 coins at 50 for 25–124. Amounts under 25 keep the defaults, 5 coins at 88. The
	/// per-coin value uses integer division, so 600 gold gives 20 coins of 30, and 3 gold gives
	/// value 0.
	/// </summary>
	public IEnumerator CreateGoldIcon(int iGold)
	{
		yield return new WaitForSeconds(0.001f);
		int iGoldCount = 5;
		float fRang = 88f;
		float iPercentage = 1f;
		if (iGold >= 1475)
		{
			fRang = 170f;
			iGoldCount = 50;
		}
		else if (iGold >= 575)
		{
			fRang = 140f;
			iGoldCount = 20;
		}
		else if (iGold >= 275)
		{
			fRang = 110f;
			iGoldCount = 17;
		}
		else if (iGold >= 125)
		{
			fRang = 90f;
			iGoldCount = 10;
		}
		else if (iGold >= 25)
		{
			fRang = 50f;
			iGoldCount = 5;
		}
		iPercentage = iGold / iGoldCount;
		// In GameScene no coins are spawned; the routine closes whichever purchase panel is open
		// instead.
		if (Singleton<DataManager>.Instance.ChangeSceneType != EnumSceneType.GameScene)
		{
			for (int i = 0; i < iGoldCount; i++)
			{
				yield return new WaitForSeconds(0f);
				_CreateGoldIcon(fRang, (int)iPercentage);
			}
		}
		else
		{
			if ((bool)BuyGoldUI.action)
			{
				BuyGoldUI.action.Pay_ColseUI();
			}
			if ((bool)BuyChinaUI.action)
			{
				BuyChinaUI.action.CloseUI();
			}
		}
	}

	/// <summary>
	/// Places the coin at a random spot within ±fRang of (200, 150) in this HUD's local space. It
	/// is then reparented to ParentRight while keeping its world position, and animated toward the
	/// gold icon's local position.
	/// </summary>
	public void _CreateGoldIcon(float fRang, int iPercentage)
	{
		Vector2 vector = new Vector2(UnityEngine.Random.Range(0f - fRang + 200f, fRang + 200f), UnityEngine.Random.Range(0f - fRang + 150f, fRang + 150f));
		GameObject gameObject = ((!InitGame.isChina) ? UnityEngine.Object.Instantiate(PayCreateGoldIcon) : UnityEngine.Object.Instantiate(PayCreateGoldIconChina));
		gameObject.transform.SetParent(action.transform, worldPositionStays: false);
		gameObject.transform.localPosition = vector;
		gameObject.transform.SetParent(action.ParentRight.transform, worldPositionStays: true);
		BaseUIAnimation.action.GoldAnimation(gameObject, action.GoldIcon.transform.localPosition, iPercentage);
	}

	/// <summary>
	/// Spawns five life icons unless in GameScene. An amount of exactly 5 narrows the spread from
	/// 300 to 100, and the per-icon value is iLive / 5 using integer division.
	/// </summary>
	public IEnumerator CreateLiveIcon(int iLive)
	{
		yield return new WaitForSeconds(0.001f);
		int iLiveCount = 5;
		float fRang = 300f;
		float iPercentage = 1f;
		if (iLive == 5)
		{
			fRang = 100f;
			iLiveCount = 5;
		}
		iPercentage = iLive / iLiveCount;
		if (Singleton<DataManager>.Instance.ChangeSceneType != EnumSceneType.GameScene)
		{
			for (int i = 0; i < iLiveCount; i++)
			{
				yield return new WaitForSeconds(0f);
				_CreateLiveIcon(fRang, (int)iPercentage);
			}
		}
		else
		{
			if ((bool)BuyGoldUI.action)
			{
				BuyGoldUI.action.Pay_ColseUI();
			}
			if ((bool)BuyChinaUI.action)
			{
				BuyChinaUI.action.CloseUI();
			}
		}
	}

	/// <summary>
	/// Same placement as coins, but centered on (−150, 150) and reparented under ParentLeft. The
	/// China region spawns LiveIcon and other regions spawn LiveIcon1.
	/// </summary>
	public void _CreateLiveIcon(float fRang, int iPercentage)
	{
		Vector2 vector = new Vector2(UnityEngine.Random.Range(0f - fRang - 150f, fRang - 150f), UnityEngine.Random.Range(0f - fRang + 150f, fRang + 150f));
		GameObject gameObject = ((!InitGame.isChina) ? UnityEngine.Object.Instantiate(LiveIcon1) : UnityEngine.Object.Instantiate(LiveIcon));
		gameObject.transform.SetParent(action.transform, worldPositionStays: false);
		gameObject.transform.localPosition = vector;
		gameObject.transform.SetParent(action.ParentLeft.transform, worldPositionStays: true);
		BaseUIAnimation.action.LiveAnimation(gameObject, action.LiveIcon.transform.localPosition, iPercentage);
	}

	/// <summary>
	/// Always spawns a single star at the given position; the count and range are fixed, so the
	/// amount argument has no effect.
	/// </summary>
	public IEnumerator CreateStary(int iLive, Vector2 weizhi)
	{
		yield return new WaitForSeconds(0.001f);
		int iLiveCount = 1;
		float fRang = 1f;
		float iPercentage = 1f;
		fRang = 30f;
		iLiveCount = 1;
		if (Singleton<DataManager>.Instance.ChangeSceneType != EnumSceneType.GameScene)
		{
			for (int i = 0; i < iLiveCount; i++)
			{
				yield return new WaitForSeconds(0f);
				_CreateStary(fRang, (int)iPercentage, weizhi);
			}
		}
		else
		{
			if ((bool)BuyGoldUI.action)
			{
				BuyGoldUI.action.Pay_ColseUI();
			}
			if ((bool)BuyChinaUI.action)
			{
				BuyChinaUI.action.CloseUI();
			}
		}
	}

	/// <summary>
	/// The star starts at weizhi in the HUD's local space, is reparented under ParentstaIcon
	/// keeping its world position, and is animated toward staIcon's local position.
	/// </summary>
	public void _CreateStary(float fRang, int iPercentage, Vector2 weizhi)
	{
		Vector2 vector = weizhi;
		GameObject gameObject = UnityEngine.Object.Instantiate(staIcon);
		gameObject.transform.SetParent(action.transform, worldPositionStays: false);
		gameObject.transform.localPosition = vector;
		gameObject.transform.SetParent(action.ParentstaIcon.transform, worldPositionStays: true);
		BaseUIAnimation.action.LiveAnimation(gameObject, action.staIcon.transform.localPosition, iPercentage);
	}
}
