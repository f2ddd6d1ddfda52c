/*
 * Runs the victory screen once InitUI is called. It logs analytics, fills in the score texts and
 * hides the three star objects. Coroutines then reveal the earned stars one at a time, and the
 * last star's PlayStar call opens the Next button, which in turn schedules the interstitial check.
 * In the regional edition it also pays one-time coins per star and animates a star-progress bar
 * toward the next reward chest. When the bar fills, the chest opens through a Spine animation
 * whose "use" event pays out rewards and advances the stored chest index. Lasting state is kept in
 * DataManager keys, and the static panel field lets coroutines reach the live instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Spine.Unity;
using Spine;
using Facebook.Unity;
using UnityEngine.UI;
using DG.Tweening;
using I2.Loc;
using DentedPixel;

public class WinPanel : WinPanelBase
{
	/// <summary>
	/// Set in InitUI; PlayStar goes through it to call OpenNextBtn on the live panel.
	/// </summary>
	public static WinPanel panel;
	public Text best_score, score;
	public GameObject parUI_winStar;
	public Text Win_InterFace_Next;
	public Text  Win_InterFace_HighScore;
	public Text  Win_InterFace_Score;
	public Text  Win_InterFace_Share;
	public Text  Level_Interface_Level_S;
	public Text ChinaAddText;
	/// <summary>
	/// Suffix of the per-star sound name; reset to 1 in InitUI so the first star plays
	/// "ui_winStar_1", then raised by one for each star.
	/// </summary>
	public int iparUI_winStar = 1;
	/// <summary>
	/// Set to -188 times the star count when the animation starts and raised by 188 per star, so
	/// with 3 stars it goes -564, -376, -188, 0.
	/// </summary>
	public static int WinStarX = -564;
	public GameObject[] LGameStar;
	public GameObject Share_Btn;
	public GameObject win_lightP;
	public GameObject win_light;
	public Image GameCenterObj;
	public Sprite WinBossImg;
	public override void InitUI () {
		panel = this;
		iparUI_winStar = 1;
		if (Share_Btn)
			Share_Btn.SetActive (false);
		DataManager.Instance.bHaoPin = true;
		if (LevelManager.Instance.levelTpye == LevelsType.TIGER || LevelManager.Instance.levelTpye == LevelsType.WOLF) {
			GameCenterObj.sprite = WinBossImg;		
		}
		CreateWin_light ();
		InitLanguageFont ();
		MusicController.Music.BG_Stop();
		int iStar = LevelManager.Instance.iStarResult;
		// The empty catch lets InitUI go on if an analytics or SDK call throws, but any events
		// after the throwing call in this block are skipped.
		try {
			Umeng.Analytics.Event ("level_win", "Level" + DataManager.iSelectNowLv);
		 	Umeng.Analytics.Event ("level_unlock", "Level" + (DataManager.iSelectNowLv + 1));
			Umeng.GA.FinishLevel (DataManager.iSelectNowLv + "");

			FaceBookApi.Action.LogAchievedLevelEvent (DataManager.iSelectNowLv.ToString ());
			// Logged once only: from level 3 on, the first win sets the key to 1 and later wins
			// skip this.
			if( DataManager.iSelectNowLv >= 3 && DataManager.Instance.GetDBKey ("dbLogCompletedTutorialEvent" ) == 0 ) {
				FaceBookApi.Action.LogCompletedTutorialEvent (DataManager.iSelectNowLv.ToString (), true);
				DataManager.Instance.SaveDBKey ("dbLogCompletedTutorialEvent", 1);
			}
			Umeng.Analytics.Event ("star_" + iStar, "Level" + DataManager.iSelectNowLv);
		} catch (Exception e) {

		}

		StartAnimation_WinUI (gameObject, iStar, parUI_winStar, LGameStar);
		// The star coroutine first waits 0.5 s, so these lines hide all three stars before it
		// reactivates the earned ones.
		LGameStar [0].SetActive (false);
		LGameStar [1].SetActive (false);
		LGameStar [2].SetActive (false);
		if (best_score) {
			// Best score is read from a per-level key, defaulting to 0 when none is stored.
			int beistBest = DataManager.Instance.GetDBKey ("DB_LevelScore_" + LevelManager.Instance.iLevelIndex, 0);
			best_score.text = beistBest + "";
		}
		if (score) {
			score.text = LevelManager.Instance.GetScore () + "";
		}
		// Hidden again here; OpenNextBtn keeps it hidden in this edition too.
		if (InitGame.isChina) {
			if (Share_Btn)
				Share_Btn.SetActive (false);
		}
		AdManager.action.PlatformShowInterstitial ();
		{
			UserManager.Instance.RewordPower ();
		}
		if (InitGame.isChina) {
			// Coins are granted before CheckLine sets up the chest progress bar.
			RewardGBForWin ();
			CheckLine ();

		}
		CheckChallenge ();
		DataManager.Instance.GAEventLevelStatus (2, "" + DataManager.iSelectNowLv);
		DataManager.Instance.GAEvent ("WinUI:Win:Level_" + LevelManager.iNowMove + "_" + DataManager.iSelectNowLv);
		if (DataManager.Instance.isBuyStep) {
			DataManager.Instance.GAEvent ("WinUI:W_Win_Re1_A:Level_" + DataManager.iSelectNowLv); 
		}

			
	}

	public void CreateWin_light(){
		StartCoroutine (IECreateWin_light ());
	}
	/// <summary>
	/// Waits 0.5 s, then spawns the light under win_lightP, keeping local transform values (false)
	/// and centring it.
	/// </summary>
	IEnumerator IECreateWin_light(){
			yield return new WaitForSeconds (0.5f);
		GameObject win_lightObj = Instantiate (win_light)	as GameObject;
		win_lightObj.transform.SetParent (win_lightP.transform, false);
		win_lightObj.transform.localPosition = new Vector3 (0, 0, 0);
	}

	/// <summary>
	/// Applies colours, outline sizes and localized text per label. The level title replaces "%s"
	/// in the localized template with the level index, so a template "Level %s" at index 12 becomes
	/// "Level 12".
	/// </summary>
	public void InitLanguageFont () {
		DataManager.Instance.SetLanguageFont (Win_InterFace_HighScore, DataManager.Instance.LanguageColor[3],DataManager.Instance.LanguageColor[3],0f, "Win_InterFace_HighScore", "Public");
		DataManager.Instance.SetLanguageFont (Win_InterFace_Score, DataManager.Instance.LanguageColor[3],DataManager.Instance.LanguageColor[3],0f, "Win_InterFace_Score", "Public");
		DataManager.Instance.SetLanguageFont (Win_InterFace_Next, DataManager.Instance.LanguageColor[0],DataManager.Instance.LanguageColor[2],0.02f, "Win_InterFace_Next", "Public");
		DataManager.Instance.SetLanguageFont (Win_InterFace_Share, DataManager.Instance.LanguageColor[0],DataManager.Instance.LanguageColor[1],0.02f, "Win_InterFace_Share", "Public");
		DataManager.Instance.SetLanguageFont (Level_Interface_Level_S, DataManager.Instance.LanguageColor[0],DataManager.Instance.LanguageColor[2],0.2f, "Level_Interface_Level", "Public");
		string level = DataManager.Instance.dDataLanguage["Level_Interface_Level"][DataManager.Language];
		level = level.Replace ("%s", "" + LevelManager.Instance.iLevelIndex);
		Level_Interface_Level_S.text = level;
	}
	public GameObject Box;
	public GameObject OpenBox;
	public GameObject Next_Btn;
	/// <summary>
	/// Coins are flagged per level and per star count. Nothing happens when the current star total
	/// was already rewarded or is 0. Otherwise each star from 1 up to the result that is not yet
	/// flagged pays 2000 and is flagged. Example: an earlier 1-star win, now 3 stars, pays stars 2
	/// and 3 for 4000 in all and shows "x4000".
	/// </summary>
	public void RewardGBForWin(){
		int DB_RewardGBForWin = DataManager.Instance.GetDBKey ("DB_RewardGBForWin" + LevelManager.Instance.iLevelIndex + "Start_" + LevelManager.Instance.iStarResult, 0);
		if (DB_RewardGBForWin == 0  && LevelManager.Instance.iStarResult > 0) {
			int addcoin = 0;
			for (int i = 1; i <= LevelManager.Instance.iStarResult; i++) {
				DB_RewardGBForWin = DataManager.Instance.GetDBKey ("DB_RewardGBForWin" + LevelManager.Instance.iLevelIndex + "Start_" + i, 0);
				if (DB_RewardGBForWin == 0) {
					addcoin += 2000;
					UserManager.Instance.AddcnGb (2000);
					DataManager.Instance.SaveDBKey ("DB_RewardGBForWin" + LevelManager.Instance.iLevelIndex + "Start_" + i, 1);
				}
			}
			ChinaAddText.text = "x" + addcoin;
			ChinaAddText.gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// If the summed star total equals the stored total, no new stars were earned (bChongfu).
	/// BoxCount is progress past the current chest row's starting count, and f2 is the fill after
	/// this win. Subtracting this win's new stars gives the fill before it, unless bChongfu. Example:
	/// istart 10, istartcount 20, total 27, 3 new stars: after 7 (f2 0.7), before 4 (f1 0.4), text
	/// "4/10". Both fractions are clamped to 1.
	/// </summary>
	public void CheckLine(){
		int nowStart =GetNowStart();
		int prevStart = DataManager.Instance.GetDBKey ("DB_LevelStar_AllCount",0);
		if (nowStart == prevStart) {
			bChongfu = true;
		}
		iNewStar = nowStart - prevStart;
		DataManager.Instance.SaveDBKey ("DB_LevelStar_AllCount", nowStart);
	
		iGetBoxCount = GetBoxCount ();
		// The row is chosen by the stored chest index; int.Parse throws if a field is not a whole
		// number.
		int LStartXXX = int.Parse (DataManager.Instance.dDataWinStartReward [iGetBoxCount.ToString ()] ["istart"]);
		int LStarBaZhi = int.Parse (DataManager.Instance.dDataWinStartReward [iGetBoxCount.ToString ()] ["istartcount"]);
		int BoxCount = nowStart - LStarBaZhi;
		float f2 = ( BoxCount * 100.0f ) / ( LStartXXX * 100.0f );
		bool bpassBox = false;
		if (BoxCount >= LStartXXX) {
			bpassBox = true;
		}
		BoxCount = BoxCount - iNewStar;
		if (bChongfu) {
			BoxCount =BoxCount+ iNewStar;
		}
		float f1 = ( BoxCount * 100.0f ) / ( LStartXXX * 100.0f );
		if (f1 >= 1) {
			f1 = 1;
		}
		if (f2 >= 1) {
			f2 = 1;
		}
		ChinaImage.fillAmount= f1;
		ChinaStarText.text = BoxCount + "/" + LStartXXX;
		iCount1_ = BoxCount;
		iCount2_ = LStartXXX;
		StartCoroutine(AutoLine(f1, f2, bpassBox));
	}
	/// <summary>
	/// Raises the fill by 0.005 every 0.1 s until it reaches f2, so 0.4 to 0.7 takes 60 steps,
	/// about 6 s. Then it shows the count with this win's new stars added unless bChongfu. If the chest
	/// target was met, the box squashes, grows and moves, then boxShow runs.
	/// </summary>
	IEnumerator AutoLine(float f1, float f2, bool bpassBox){
		yield return new WaitForSeconds (0.1f);
		bool bwhile = true;
		while (bwhile) {
			if (f1 < f2) {
				f1 += 0.005f;
				ChinaImage.fillAmount = f1;
				yield return new WaitForSeconds (0.1f);

			} else {
				bwhile = false;
				if (!bChongfu) {
					iCount1_ = iCount1_+ iNewStar;
				}
				ChinaStarText.text =iCount1_+ "/" +iCount2_;
			}

		}
		if (bpassBox) {
			Sequence ts = DOTween.Sequence ();
			ts.Append (Box.transform.DOScaleY (0.8f, 0.2f))
				.Append (Box.transform.DOScale (1.5f, 0.2f))
				.Join (Box.transform.DOLocalMove (new Vector3 (4f, 22f, 0f), 0.6f, false)).
			SetEase(Ease.InSine).
			OnComplete (() => { boxShow(Box);});

		}
	}
	/// <summary>
	/// Swaps the box for the Spine chest under Panel/bg/Down at scale 100 and plays "add" once. Its
	/// "use" event pays out through RewardChinaBox. The text then shows progress against the next
	/// row's istart, using the overflow iCount1_ - iCount2_ made non-negative. For example, 10 and
	/// 11 give 1. The bar then shrinks toward that fraction.
	/// </summary>
	private void boxShow(GameObject Box){
		Box.SetActive (false);
		bquit = true;
		OpenBoxObj = Instantiate (OpenBox)as GameObject;
		GameObject down = transform.FindChild ("Panel/bg/Down").gameObject;
		OpenBoxObj.transform.SetParent (down.transform, false);
		OpenBoxObj.transform.localPosition = new Vector3 (0, 0f, 0);
		OpenBoxObj.transform.localScale = new Vector3 (100, 100, 100);
		SkeletonAnimation sk = OpenBoxObj.GetComponent<SkeletonAnimation> ();
		sk.state.SetAnimation (0, "add", false);
		sk.state.Event += (Spine.AnimationState state, int trackIndex, Spine.Event e)  => {
			if(e.Data.Name == "use"){
				RewardChinaBox ();
			}
		}; 
		int LStartXXX = int.Parse (DataManager.Instance.dDataWinStartReward [(iGetBoxCount+1).ToString ()] ["istart"]);
		int Cout = iCount1_ - iCount2_;
		if (Cout < 0) {
			Cout = Cout*-1;
		}
		ChinaStarText.text =Cout+ "/" +LStartXXX;
		float f222 = ( Cout * 100.0f ) / ( LStartXXX * 100.0f );
		StartCoroutine(AutoLine2(ChinaImage.fillAmount,f222));
    }
	/// <summary>
	/// Lowers the fill by 0.05 every 0.01 s while above f2; it can end up to 0.05 below f2 because
	/// it stops only after passing it.
	/// </summary>
	IEnumerator AutoLine2(float f1, float f2){
		yield return new WaitForSeconds (0.1f);
		bool bwhile = true;
		while (bwhile) {
			if (f1 > f2) {
				f1 -= 0.05f;
				ChinaImage.fillAmount = f1;
				yield return new WaitForSeconds (0.01f);

			} else {
				bwhile = false;

			}

		}

		
	}
	public Image ChinaImage;
	public Text ChinaStarText;
	private bool bChongfu = false;
	private int iGetBoxCount;
	private int iCount1_ =0; 
	private int iCount2_ =0;
	private int iNewStar = 0;
	GameObject OpenBoxObj;
	private bool bquit = false;
	private bool bRewardChinaBox = false;
	/// <summary>
	/// The flag makes repeated "use" events pay once per panel. Each of the three reward fields is
	/// "id|count", and empty or "0" fields are skipped. Granted items are collected for ShowProp,
	/// then the chest index advances so the next CheckLine reads the next row.
	/// </summary>
	public void RewardChinaBox(){
		if (bRewardChinaBox) {
			return;
		}
		bRewardChinaBox = true;
		string rewardString1 = (DataManager.Instance.dDataWinStartReward [iGetBoxCount.ToString ()] ["reward1"]);
		string rewardString2 = (DataManager.Instance.dDataWinStartReward [iGetBoxCount.ToString ()] ["reward2"]);
		string rewardString3 = (DataManager.Instance.dDataWinStartReward [iGetBoxCount.ToString ()] ["reward3"]);
		List<int> pids = new List<int> ();
		List<int> pcounts = new List<int> ();

		if (rewardString1 != "" && rewardString1 != "0") {
			int pId1 = int.Parse (rewardString1.Split ('|') [0]);
			int pCount1 = int.Parse (rewardString1.Split ('|') [1]);
			PayManager.pay.buyForIDSendRewardNoShow (pId1, pCount1);
			pids.Add (pId1);
			pcounts.Add (pCount1);
		}
		if (rewardString2 != "" && rewardString2 != "0") {
			int pId2 = int.Parse (rewardString2.Split ('|') [0]);
			int pCount2 = int.Parse (rewardString2.Split ('|') [1]);
			PayManager.pay.buyForIDSendRewardNoShow (pId2, pCount2);
			pids.Add (pId2);
			pcounts.Add (pCount2);
		}
		if (rewardString3 != "" && rewardString3 != "0") {
			int pId3 = int.Parse (rewardString3.Split ('|') [0]);
			int pCount3 = int.Parse (rewardString3.Split ('|') [1]);
			PayManager.pay.buyForIDSendRewardNoShow (pId3, pCount3);
			pids.Add (pId3);
			pcounts.Add (pCount3);
		}
		BaseUIAnimation.action.ShowProp (pids, pcounts);
		NextBoxCount ();
	}
	public void NextBoxCount(){
		int s2 = DataManager.Instance.GetDBKey ("ChinaBoxID", 0);
			DataManager.Instance.SaveDBKey ("ChinaBoxID", s2 + 1);//+箱子编号
	}


	/// <summary>
	/// Sums DB_LevelStar_1, DB_LevelStar_2 and so on, stopping at the first level with 0 stars, so
	/// a gap ends the sum early; it stops at 99999.
	/// </summary>
	public int GetNowStart(){
		int nowStart = 0;
		for (int i = 1; i <100000; i++) {
			int tempStart = DataManager.Instance.GetDBKey ("DB_LevelStar_" + i, 0);
			if (tempStart > 0) {
				nowStart += tempStart;
			} else {
				i = 100000;
				break;
			}
		}
		return nowStart;
	}
	/// <summary>
	/// The chest index starts at 1; a missing key is stored as 1 on first read.
	/// </summary>
	public int GetBoxCount(){
		int s2 = DataManager.Instance.GetDBKey ("ChinaBoxID",0);
		if (s2 == 0) {
			DataManager.Instance.SaveDBKey ("ChinaBoxID", 1);
			return  1;
		} else {
			return s2;
		}
	}
		

	/// <summary>
	/// Once DB_iNowPassLevelID reaches 25, the open flag is saved and AddChallenge runs once. While
	/// open and bOpenChallenge is false, today's DB_OpenChallengeUI key is set to 1 if unset.
	/// </summary>
	private void CheckChallenge(){
		int DB_ChallengeOpen = DataManager.Instance.GetDBKey ("DB_ChallengeOpen");
		if (DB_ChallengeOpen == 0) {
			int DB_iNowPassLevelID = DataManager.Instance.GetDBKey ("DB_iNowPassLevelID");
			if (DB_iNowPassLevelID >= 25) {
				DataManager.Instance.SaveDBKey ("DB_ChallengeOpen", 1);
				DB_ChallengeOpen = 1;
				InitGame.Action.AddChallenge(true);
			}
		}
		if (DB_ChallengeOpen ==1 && !DataManager.Instance.bOpenChallenge) {
			string NowTime = Util.GetNowTime_Day ();
			int ChallengeNowNum = DataManager.Instance.GetDBKey ("DB_OpenChallengeUI"+NowTime, 0);
			if (ChallengeNowNum == 0) {
				DataManager.Instance.SaveDBKey ("DB_OpenChallengeUI"+NowTime,1);
			}
		}
	}

	/// <summary>
	/// Waits out the button animation. Outside the regional edition, levels 2 and below go straight
	/// into the next level's game scene; everything else returns to the level scene.
	/// </summary>
	IEnumerator Call_NextLevel (float time) {
		yield return new WaitForSeconds (time);
		PassLevel.action.overlevelGame ();
		UserManager.NowOverLevelOpenUI = 1;
		DataManager.iSelectNowLv = LevelManager.Instance.iLevelIndex;
		LevelManager.isNetLoadOver = false;
		if (DataManager.iSelectNowLv <= 2 && !InitGame.isChina) {
			DataManager.iSelectNowLv++;
			LevelManager.Instance.iLevelIndex = DataManager.iSelectNowLv;
			SceneManager.Instance.ChangeScene (EnumSceneType.GameScene);
		} else {
			SceneManager.Instance.ChangeScene (EnumSceneType.LevelScene);
		}
	}

	public override void OnNext_Button() {
		DataManager.Instance.GAEvent ("WinUI:W_NextLevel:Level_" + DataManager.iSelectNowLv);
		StartCoroutine (Call_NextLevel (DataManager.btnAnimationTime));
	}

	/// <summary>
	/// Clears bOpenNewLevel before the base close runs.
	/// </summary>
	public override void OnS_CloseButton () {
		LevelManager.Instance.bOpenNewLevel = false;
		base.OnS_CloseButton ();
	}

	/// <summary>
	/// The store link and icon are picked by b_isGoolge; the result callback does nothing.
	/// </summary>
	public override void OnFShare_Button() {
		if( DataManager.Instance.b_isGoolge ) {
			Facebook.Unity.FB.FeedShare (
				toId:"",
				link: new System.Uri(DataManager.GoogleAppLink),
				linkName:"Level "+Singleton<LevelManager>.Instance.iLevelIndex,
				linkCaption:"Level  "+Singleton<LevelManager>.Instance.iLevelIndex,
				linkDescription:"I Earn "+LevelManager.Instance.iStarResult+"Stars in "+LevelManager.Instance.iLevelIndex+",Come and play with me!",
				picture:new System.Uri( DataManager.GoogleAppIcon ),
				mediaSource:"",
				callback:ShareCallback);
		}else {
			Facebook.Unity.FB.FeedShare (
				toId:"",
				link: new System.Uri(DataManager.IosAppLink),
				linkName:"Level "+Singleton<LevelManager>.Instance.iLevelIndex,
				linkCaption:"Level  "+Singleton<LevelManager>.Instance.iLevelIndex,
				linkDescription:"I Earn "+LevelManager.Instance.iStarResult+"Stars in "+LevelManager.Instance.iLevelIndex+",Come and play with me!",
				picture:new System.Uri( DataManager.IosAppIcon ),
				mediaSource:"",
				callback:ShareCallback);
		}
	}
	public void ShareCallback(IShareResult result){
	}

	public void StartAnimation_WinUI(GameObject obj, int iStar, GameObject parUI_winStar, GameObject[] LGameStar) {
		StartCoroutine (_StartAnimation_WinUI (obj, iStar, parUI_winStar, LGameStar));
	}

	/// <summary>
	/// Stars start 0.8 s apart. Each one fades in from transparent over 0.7 s and shrinks from
	/// scale 5 to 0.9 in 0.2 s, overshoots to 1.1, then settles at 1 by 0.31 s. iStar must not
	/// exceed the length of LGameStar.
	/// </summary>
	public IEnumerator _StartAnimation_WinUI(GameObject obj, int iStar, GameObject parUI_winStar, GameObject[] LGameStar) {
		yield return new WaitForSeconds (0.5f);

		float delay = 0;
		WinStarX = -188 * iStar;
		SoundController.Sound.playNow ("ui_win");
		int iNow = 0;
		while (iNow < iStar) {
			GameObject obj2 = LGameStar [iNow];
			obj2.SetActive (true);
			obj2.GetComponent<Image> ().DOFade (0, 0.7f).From ().SetDelay (delay);
			obj2.transform.localScale = new Vector3 (5, 5, 5);
			obj2.transform.DOScale (new Vector2 (0.9f, 0.9f), 0.2f).SetDelay (delay).SetEase (Ease.InOutSine);
			obj2.transform.DOScale (new Vector2 (1.1f, 1.1f), 0.06f).SetDelay (delay + 0.2f).SetEase (Ease.OutSine);
			obj2.transform.DOScale (new Vector2 (1f, 1f), 0.05f).SetDelay (delay + 0.26f).SetEase (Ease.OutSine);
			StartCoroutine (PlayStar (obj2, parUI_winStar, LGameStar, iNow, iStar));
			delay += 0.8f;
			iNow++;
		}
	}
	public IEnumerator StartAnimation1(GameObject obj) {
		yield return new WaitForSeconds (0.01f);
	}
	/// <summary>
	/// The wait of 0.16 + index*0.8 s matches each star's tween delay. The last star (index ==
	/// index2 - 1) opens the Next button. With zero stars no PlayStar runs, so this path never
	/// opens it.
	/// </summary>
	public IEnumerator PlayStar(GameObject obj, GameObject _parUI_winStar, GameObject[] LGameStar, int index, int index2) { 
		yield return new WaitForSeconds (0.16f + index * 0.8f);

		if (obj == null) {
			yield break;
		}
		if (LGameStar == null) {
			yield break;
		}
		if (_parUI_winStar == null) {
			yield break;
		}

		SoundController.Sound.playNow ("ui_winStar_" + iparUI_winStar);
		iparUI_winStar++;


		WinStarX += 188;
		GameObject GparUI_winStar = Instantiate (_parUI_winStar) as GameObject;
		GparUI_winStar.transform.SetParent (LGameStar [index].transform, false);
		if (index == index2 - 1) {
			if (panel) {
				panel.OpenNextBtn ();
			}
		}


	}

	/// <summary>
	/// Outside the regional edition, Share appears next to Next; inside it Share stays hidden and
	/// Next is centred horizontally.
	/// </summary>
	public void OpenNextBtn () {
		Next_Btn.SetActive (true);
		if (InitGame.isChina) {
			if (Share_Btn)
				Share_Btn.SetActive (false);
			Next_Btn.transform.localPosition = new Vector3(0, Next_Btn.transform.localPosition.y, Next_Btn.transform.localPosition.z);
		} else {
			if (Share_Btn)
				Share_Btn.SetActive (true);
		}
		StartCoroutine (showInterstitial ());
	}
	/// <summary>
	/// Resets levelLoseCount and lastLoginTime and stores today in DB_PlayGame. If db_ADFree is
	/// unset, it counts the win. On Android with b_isGoolge, the Java interstitial runs only past
	/// level 23, and then on every 5th win if db_BuyOneUp is set, else every 2nd. Example: winCount
	/// 4 shows it without the purchase, not with it.
	/// </summary>
	public IEnumerator showInterstitial(){
		yield return new WaitForSeconds (0.5f);
		DataManager.Instance.levelLoseCount = 0;
		DataManager.Instance.lastLoginTime = 0;
		DataManager.Instance.SaveDBKey ("DB_PlayGame", Util.GetNowTime_Day());
		if (DataManager.Instance.GetDBKey ("db_ADFree") == 0) {
			DataManager.Instance.winCount++;
			if (Application.platform == RuntimePlatform.Android&& DataManager.Instance.b_isGoolge) {
				bool isOK = true;
				if( DataManager.iSelectNowLv <= 23 ) {
					isOK = false;
				}
				int isBuy = DataManager.Instance.GetDBKey( "db_BuyOneUp" );
				if( isBuy != 0 ) {
					if( DataManager.Instance.winCount % 5 != 0 ) {
						isOK = false;
					}
				} else {
					if( DataManager.Instance.winCount % 2 != 0 ) {
						isOK = false;
					}
				}
				if( isOK ) {
					AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
					unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = unity.GetStatic<AndroidJavaObject> ("currentActivity");
					jo.Call("showInterstitial","success");
				}

			}
		}
	}

	/// <summary>
	/// Returns to the level scene with no delay.
	/// </summary>
	public override void OnExit() {
		DataManager.Instance.GAEvent ("WinUI:W_Exit:Level_" + DataManager.iSelectNowLv);
		SceneManager.Instance.ChangeScene (EnumSceneType.LevelScene);
	}
}
