/*
 * Shows the level-failed screen. OnStart records the loss in analytics, fills the localized level,
 * score and restart texts, draws the remaining lives and may request an interstitial ad. The lives
 * row hides one star per missing life and animates one of the hidden stars away. The close and
 * replay buttons wait DataManager.btnAnimationTime for the click animation before acting. When
 * bLoseOpenSale is set, both buttons only close this UI, and replay also raises
 * bLoseOpenSaleReplay; otherwise they leave for the level map or restart the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoseUI : BaseUI
{
    public GameObject Close_Btn;
    public GameObject RePlay_Btn_S;

    public Text Fail_InterFace_Restart;

    public GameObject LoseLiveObj;
    public Text Level_Interface_LevelS;
    public Text Win_InterFace_Score;
    public Text Score;
    public Image[] star;
    public GameObject loveicon;

    public override EnumUIType GetUIType()
    {
        return EnumUIType.LoseUI;
    }
    public override void OnStart()
    {
        // Cleared each time the screen opens, so a replay request from an earlier sale-mode loss
        // is not carried over.
        Singleton<DataManager>.Instance.bLoseOpenSaleReplay = false;

        SoundController.Sound.playNow("ui_lose");
        PassLevel.isLoseFlag = true;
        Umeng.Analytics.Event("level_fail", "Level" + DataManager.iSelectNowLv);
        Umeng.GA.FailLevel(DataManager.iSelectNowLv + string.Empty);

        Singleton<DataManager>.Instance.SetLanguageFont(Fail_InterFace_Restart, Singleton<DataManager>.Instance.LanguageColor[0],
            Singleton<DataManager>.Instance.LanguageColor[2], 0, "Fail_InterFace_Restart", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Level_Interface_LevelS, Singleton<DataManager>.Instance.LanguageColor[0],
            Singleton<DataManager>.Instance.LanguageColor[2], 0.2f, "Level_Interface_Level", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Win_InterFace_Score, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0,
        "Win_InterFace_Score", "Public");

        // Takes the level template for the current language and replaces its %s with the level
        // index; for example, a template "Level %s" with index 12 becomes "Level 12".
        string str = Singleton<DataManager>.Instance.dDataLanguage["Level_Interface_Level"][DataManager.Language];
        str = str.Replace("%s", Singleton<LevelManager>.Instance.iLevelIndex + string.Empty);
       
        Level_Interface_LevelS.text = str;
        
        // Score is optional; Unity's object truth test skips it when it is not assigned.
        if (Score)
            Score.text = Singleton<LevelManager>.Instance.GetScore() + string.Empty;

        BaseUIAnimation.action.CreateButton(RePlay_Btn_S.gameObject);
       
        LoadStar();

        showInterstitial();

        Singleton<DataManager>.Instance.GAEventLevelStatus(3, string.Empty + DataManager.iSelectNowLv);
        Singleton<DataManager>.Instance.GAEvent("Lose:Lose_A:Level_" + DataManager.iSelectNowLv);

        // isBuyStep is set by LoseBuyStepUI when moves were bought with gold or by video, and it
        // splits the loss event into revived and not revived.
        if (Singleton<DataManager>.Instance.isBuyStep)
        {
            //购买了
            Singleton<DataManager>.Instance.GAEvent("Lose:Lose_Re_Y:Level_" + DataManager.iSelectNowLv);
        }
        else
        {
            //没购买
            Singleton<DataManager>.Instance.GAEvent("Lose:Lose_Re_N:Level_" + DataManager.iSelectNowLv);
        }
    }

    /// <summary>
    /// Ad-free players skip both the counters and the ad. For everyone else, loseCount and
    /// levelLoseCount rise on every platform, even where no ad is requested.
    /// </summary>
    public void showInterstitial()
    {
        if (Singleton<DataManager>.Instance.GetDBKey("db_ADFree", 0) == 1)
            return;

        Singleton<DataManager>.Instance.loseCount++;
        Singleton<DataManager>.Instance.levelLoseCount++;

        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
        {
            // No ads up to level 23. After that, players without db_BuyOneUp get one on every
            // second loss (loseCount 2, 4, 6…), and those with it on every fifth loss (5, 10…).
            if (DataManager.iSelectNowLv <= 23)
            {
                return;
            }
            if (Singleton<DataManager>.Instance.GetDBKey("db_BuyOneUp", 0) == 0)
            {
                if (Singleton<DataManager>.Instance.loseCount % 2 != 0)
                {
                    return;
                }
            }
            else
            {
                if (Singleton<DataManager>.Instance.loseCount % 5 != 0)
                {
                    return;
                }
            }
            using (AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jobj.Call("showInterstitial", "fail");
            }
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();

    }

    protected override void OnRelease()
    {
        base.OnRelease();
    }

    /// <summary>
    /// In sale mode the screen just closes; otherwise the exit is logged and the level map scene
    /// loads.
    /// </summary>
    IEnumerator Call_Quit(float time)
    {
        yield return new WaitForSeconds(time);

        if (Singleton<DataManager>.Instance.bLoseOpenSale)
        {
            CloseUI();

        }
        else
        {
            Singleton<DataManager>.Instance.GAEvent("Lose:ExitLose:Level_" + DataManager.iSelectNowLv);
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);
        }
    }

    public void Quit()
    {
        if (!DataManager.bClick)
            return;
        BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);

        StartCoroutine(Call_Quit(DataManager.btnAnimationTime));
    }


    IEnumerator Call_RePlay(float time)
    {
        yield return new WaitForSeconds(time);

        // In sale mode, replay only raises bLoseOpenSaleReplay and closes the screen.
        if (Singleton<DataManager>.Instance.bLoseOpenSale)
        {
            Singleton<DataManager>.Instance.bLoseOpenSaleReplay = true;
            CloseUI();
        }
        else
        {
            Singleton<DataManager>.Instance.GAEvent("Lose:Restart:Level_" + DataManager.iSelectNowLv);
            // Levels 1 and 2 reload GameScene directly. Later levels end the current game, set
            // bReplay with the level index stored in iReplay, and go through the level map scene.
            if (DataManager.iSelectNowLv <= 2)
            {
                DataManager.iSelectNowLv = DataManager.iSelectNowLv;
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

    public void RePlay()
    {
        if (!DataManager.bClick)
            return;

        BaseUIAnimation.action.ClickButton(RePlay_Btn_S.gameObject);

        StartCoroutine(Call_RePlay(DataManager.btnAnimationTime));
    }

    /// <summary>
    /// With infinite lives, only the love icon shows. Otherwise star[4 - i] is hidden for each i
    /// from power to 4, so remaining lives keep the top indices. The first hidden star is
    /// re-enabled and animated: power 3 hides star[1] and star[0], then animates star[1]. Power 5
    /// or more hides nothing and animates nothing. The star array needs at least five entries.
    /// </summary>
    private void LoadStar()
    {
        if (Singleton<UserManager>.Instance.getLoveInfinite() > 0)
        {
            loveicon.SetActive(true);
            return;
        }

        int acitve = 100;
        for (int i = 0; i < 5; i++)
        {
            if (i >= Singleton<UserManager>.Instance.getPower())
            {
                star[4 - i].enabled = false;
                if (acitve == 100)
                {
                    acitve = 4 - i;
                }
            }

        }

        if (acitve != 100)
        {
            star[acitve].enabled = true;
            StartCoroutine(IEStarAni(acitve));
        }
    }


    /// <summary>
    /// After one second, spawns a copy of LoseLiveObj under the given star, keeping its local
    /// layout, and hides the star image it replaces.
    /// </summary>
    public IEnumerator IEStarAni(int iFlaseIndex)
    {
        yield return new WaitForSeconds(1f);
        GameObject _LoseLiveObj = (GameObject)Instantiate(LoseLiveObj);
        _LoseLiveObj.transform.SetParent(star[iFlaseIndex].transform, false);
        star[iFlaseIndex].enabled = false;
    }


}
