/*
 * Builds the level-failed screen and routes the player onward from it. InitUI runs as the panel
 * opens and does the setup: it clears the sale-replay flag, logs the failure to Umeng and
 * DataManager events, fills the localized labels with the level number and score, updates the life
 * stars and may ask the Android activity for an interstitial ad. The retry button waits for the
 * button animation and then picks a destination. Sale mode goes to the level scene, level numbers
 * up to 2 reload the game scene directly, and other levels go to the level scene. The close button
 * ends the level and goes to the level scene with DataManager's replay fields set to the current
 * level index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class LosePanel : LosePanelBase
{
    /// <summary>
    /// Points at whichever instance last ran InitUI.
    /// </summary>
    public static LosePanel panel;
    public Text Fail_InterFace_Restart;
    public GameObject LoseLiveObj;
    public Text Level_Interface_LevelS;
    public Text Win_InterFace_Score;
    public Text Score;
    public Text bgtext;
    /// <summary>
    /// LoadStar indexes this array from 0 to 4, so it needs at least five entries.
    /// </summary>
    public Image[] star;
    public GameObject loveicon;

    public override void InitUI()
    {
        panel = this;
        // Reset on every open. Call_RePlay sets it to true only on its sale path.
        Singleton<DataManager>.Instance.bLoseOpenSaleReplay = false;
        SoundController.Sound.playNow("ui_lose");
        PassLevel.isLoseFlag = true;
        Umeng.Analytics.Event("level_fail", "Level" + DataManager.iSelectNowLv);
        Umeng.GA.FailLevel("" + DataManager.iSelectNowLv);
        Singleton<DataManager>.Instance.SetLanguageFont(Fail_InterFace_Restart, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0.0f, "Fail_InterFace_Restart", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(Level_Interface_LevelS, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0.2f, "Level_Interface_Level", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(Win_InterFace_Score, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0.0f, "Win_InterFace_Score", "Public");
        Singleton<DataManager>.Instance.AutoSetFont(Score);
        Singleton<DataManager>.Instance.AutoSetFont(bgtext);
        // The language table is keyed by text id and then by DataManager.Language, and each "<BR>"
        // marker becomes a line break.
        bgtext.text = Singleton<DataManager>.Instance.dDataLanguage["LOSE_SHOW_TEXT"][DataManager.Language].Replace("<BR>", "\n");
        string text = Singleton<DataManager>.Instance.dDataLanguage["Level_Interface_Level"][DataManager.Language];
        // Fills the "%s" placeholder with LevelManager's iLevelIndex, not with iSelectNowLv. For
        // example, "Level %s" with index 12 gives "Level 12".
        text = text.Replace("%s", "" + Singleton<LevelManager>.Instance.iLevelIndex);
        Level_Interface_LevelS.text = text;

        // Unity's object test is false for an unassigned or destroyed Text, so the score label is
        // optional.
        if (Score)
        {
            Score.text = "" + Singleton<LevelManager>.Instance.GetScore();
        }
        LoadStar();
        // showInterstitial also increments the lose counters, so each time the panel opens counts
        // as one loss.
        showInterstitial();
        Singleton<DataManager>.Instance.GAEventLevelStatus(3, "" + DataManager.iSelectNowLv);
        Singleton<DataManager>.Instance.GAEvent("Lose:Lose_A:Level_" + DataManager.iSelectNowLv);
        // Logs one of two events, chosen by DataManager.isBuyStep.
        if (Singleton<DataManager>.Instance.isBuyStep)
        {
            Singleton<DataManager>.Instance.GAEvent("Lose:Lose_Re_Y:Level_" + DataManager.iSelectNowLv);
        }
        else
        {
            Singleton<DataManager>.Instance.GAEvent("Lose:Lose_Re_N:Level_" + DataManager.iSelectNowLv);
        }
    }

    /// <summary>
    /// With infinite lives active, it shows the heart icon and leaves the stars alone. Otherwise it
    /// hides stars from index 0 upward for every life missing from five. Then it re-shows the
    /// highest hidden star so that its loss can be animated. Example: power 3 hides stars 0 and 1,
    /// and num becomes 1. Power 0 hides all five and num becomes 4.
    /// </summary>
    private void LoadStar()
    {
        if (Singleton<UserManager>.Instance.getLoveInfinite() > 0)
        {
            loveicon.SetActive(true);
        }
        else
        {
            // 100 is a marker meaning no star was hidden. It stays 100 when power is 5 or more,
            // and then no animation runs.
            int num = 100;
            for (int i = 0; i < 5; i++)
            {
                if (i >= Singleton<UserManager>.Instance.getPower())
                {
                    star[4 - i].enabled = false;
                    // The first hidden index found is the largest one, 4 - power, which sits next
                    // to the stars that stay visible.
                    if (num == 100)
                        num = 4 - i;
                }
            }
            if (num != 100)
            {
                star[num].enabled = true;
                StartCoroutine(IEStarAni(num));
            }
        }
    }

    /// <summary>
    /// After one second, places a LoseLiveObj copy as a child of the chosen star and then hides the
    /// star's own image. Passing false to SetParent keeps the prefab's local layout.
    /// </summary>
    public IEnumerator IEStarAni(int iFlaseIndex)
    {
        yield return new WaitForSeconds(1f);
        GameObject _LoseLiveObj = Instantiate(LoseLiveObj) as GameObject;
        _LoseLiveObj.transform.SetParent(star[iFlaseIndex].transform,false);
        star[iFlaseIndex].enabled = false;
    }

    public void showInterstitial()
    {
        // Ad-free players return before the counters are touched, so their loseCount does not
        // grow.
        if (Singleton<DataManager>.Instance.GetDBKey("db_ADFree", 0) == 1)
        {
            return;
        }
        Singleton<DataManager>.Instance.loseCount++;
        Singleton<DataManager>.Instance.levelLoseCount++;
        // Both counters grow on every platform, but the ad itself is only requested on Android
        // with b_isGoolge set.
        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
        {
            if (DataManager.iSelectNowLv <= 23)
            {
                return;
            }
            int buyFlag = Singleton<DataManager>.Instance.GetDBKey("db_BuyOneUp", 0);
            // With db_BuyOneUp at 0, an ad shows on every even loseCount; otherwise it shows on
            // every fifth. Example: loseCount 4 shows an ad only when the flag is 0, while
            // loseCount 10 shows one in both cases.
            if (buyFlag == 0)
            {
                if (Singleton<DataManager>.Instance.loseCount % 2 != 0)
                {
                    return;
                }
            }
            else if (Singleton<DataManager>.Instance.loseCount % 5 != 0)
            {
                return;
            }
            // Gets the current Activity through UnityPlayer's static field and calls its Java
            // showInterstitial method with "fail". The using blocks dispose of both JNI
            // references.
            using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("showInterstitial", new object[] { "fail" });
            }
        }
    }

    /// <summary>
    /// Waits for the button animation time before leaving. The sale path sets bLoseOpenSaleReplay,
    /// closes this panel and loads the level scene.
    /// </summary>
    private IEnumerator Call_RePlay(float time)
    {
        yield return new WaitForSeconds(time);
        Debug.Log("bLoseOpenSale = " + Singleton<DataManager>.Instance.bLoseOpenSale);
        if (Singleton<DataManager>.Instance.bLoseOpenSale)
        {
            Singleton<DataManager>.Instance.bLoseOpenSaleReplay = true;
            UI.Instance.ClosePanel(true, false);
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);

        }
        else
        {
            Singleton<DataManager>.Instance.GAEvent("Lose:Restart:Level_" + DataManager.iSelectNowLv);
            // Level numbers up to 2 restart at once in the game scene with the selected level.
            // Later levels take the same path as OnS_CloseButton.
            if (DataManager.iSelectNowLv <= 2)
            {
                Singleton<LevelManager>.Instance.iLevelIndex = DataManager.iSelectNowLv;
                Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
            }
            else
            {
                PassLevel.action.overlevelGame();
                Singleton<DataManager>.Instance.bReplay = true;
                Singleton<DataManager>.Instance.iReplay = Singleton<LevelManager>.Instance.iLevelIndex;
                Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);
            }
        }
    }

    public override void OnRetryt_Button()
    {
        StartCoroutine(Call_RePlay(DataManager.btnAnimationTime));
    }

    /// <summary>
    /// Unlike retry, this path ignores bLoseOpenSale and the level number.
    /// </summary>
    public override void OnS_CloseButton()
    {
        PassLevel.action.overlevelGame();
        Singleton<DataManager>.Instance.bReplay = true;
        Singleton<DataManager>.Instance.iReplay = Singleton<LevelManager>.Instance.iLevelIndex;
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);
    }

}
