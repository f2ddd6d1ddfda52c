/*
 * Shows a short win tip as a `STATIC` UI. On open, it picks the Spine animation "add2" or "add" by
 * region, calls `RewordPower`, updates the challenge flags, and plays the cheer sound and the win
 * music. It then closes itself after 1.5 s and marks the tip as played.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class TipWinPanel : TipWinPanelBase
{

    public static TipWinPanel panel;
   
	public override UIType GetUIType(){
		return UIType.STATIC;
	}

	public override void InitUI(){
        panel = this;


        if(InitGame.isChina)
        {
            detail.ui_candyday_SkeletonAnimation.AnimationName = "add2";
        }
        else
        {
            detail.ui_candyday_SkeletonAnimation.AnimationName = "add";
        }
        //无限体力
        Singleton<UserManager>.Instance.RewordPower();
        //开启热点
        CheckChallenge();
        

        SoundController.Sound.playNow ("cheer");
		MusicController.Music.BG_Win_play ();

        StartCoroutine(IEClose());
    }
    public IEnumerator IEClose(){
		yield return new WaitForSeconds (1.5f);

        // `isPlayTipWinUI` is set just before the close request.
        Singleton<LevelManager> .Instance.isPlayTipWinUI = true;
		UI.Instance.ClosePanel ();

    }

    /// <summary>
    /// Unlocks challenges once: on the first run with `iLevelIndex` ≥ 25, it saves
    /// `DB_ChallengeOpen` = 1 and calls `AddChallenge(true)`. At level 24, or when
    /// `LevelManager.Instance` is null (index 0), nothing opens. Later calls skip straight to the
    /// daily key.
    /// </summary>
    private void CheckChallenge()
    {
        int isOpen = DataManager.Instance.GetDBKey("DB_ChallengeOpen", 0);
        if (isOpen == 0)
        {
            int iLevelIndex = 0;
            if (LevelManager.Instance != null)
            {
                iLevelIndex = LevelManager.Instance.iLevelIndex;
            }
            if (iLevelIndex >= 25)
            {
                DataManager.Instance.SaveDBKey("DB_ChallengeOpen", 1);
                isOpen = 1;
                //打开所有未完成关卡热点
                InitGame.Action.AddChallenge(true);
            }
        }
        if (isOpen == 1 && !DataManager.Instance.bOpenChallenge)
        {
            // The key includes today's date string, so each day gets its own `DB_OpenChallengeUI`
            // key, set to 1 on its first check.
            string NowTime = Util.GetNowTime_Day();
            int isCheckOpen = DataManager.Instance.GetDBKey("DB_OpenChallengeUI" + NowTime, 0);
            if (isCheckOpen == 0)
            {
                DataManager.Instance.SaveDBKey("DB_OpenChallengeUI" + NowTime, 1);
            }
        }

    }

}
