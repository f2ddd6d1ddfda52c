/*
 * Runs the victory screen once a level is won. OnStart logs win analytics, shows the best and
 * current score, animates the stars and buttons and grants power. When InitGame.isChina is set, it
 * also pays coins and animates a star-progress bar toward milestone reward boxes. CheckLine reads
 * the saved star totals and the reward table and starts AutoLine; when a milestone is crossed,
 * boxShow opens the box, and either its Spine event or a later tap calls RewardChinaBox, which
 * pays once and advances the stored box index. Quit, NextLevel and FaceBookShare are gated by
 * DataManager.bClick and wait for the button animation before acting, while OpenNextBtn reveals
 * the buttons and may show an Android interstitial based on a saved win counter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Level Score UI
/// </summary>
public class WinUI : BaseUI
{
    //靜態.
    public static WinUI action;
    public UnityEngine.UI.Image[] star;
    public UnityEngine.UI.Text best_score;
    public UnityEngine.UI.Text score;

    /// <summary>
    /// Parent handed to the win-star animation together with LGameStar.
    /// </summary>
    public GameObject parUI_winStar;

    //分數顯示
    public UnityEngine.UI.Text Win_InterFace_Next;
    public UnityEngine.UI.Text Win_InterFace_HighScore;
    public UnityEngine.UI.Text Win_InterFace_Score;
    public UnityEngine.UI.Text Win_InterFace_Share;
    public UnityEngine.UI.Text Level_Interface_Level_S;

    /// <summary>
    /// Passed to StartAnimation_WinUI and then hidden in OnStart, so indices 0 to 2 must exist.
    /// </summary>
    public GameObject[] LGameStar;
    public GameObject Close_Btn;
    public GameObject Next_Btn;
    public GameObject Share_Btn;

    public GameObject win_lightP;
    public GameObject win_light;

    public GameObject FacebookRank;

    public Image GameCenterObj;
    public Sprite WinBossImg;
    public Text ChinaAddText;
    public Text ChinaStarText;
    public Image ChinaImage;
    public GameObject Box;
    public GameObject OpenBox;
    /// <summary>
    /// Set by CheckLine when the summed stars equal the total saved on the previous win, meaning
    /// this win added no new stars; the progress bar then does not count the result a second time.
    /// </summary>
    bool bChongfu = false;
    /// <summary>
    /// Row of dDataWinStartReward for the current milestone, read once in CheckLine and reused by
    /// boxShow and RewardChinaBox.
    /// </summary>
    int iGetBoxCount = 0;
    /// <summary>
    /// Numerator and denominator of the star-progress label, kept so AutoLine can rewrite the text
    /// after the fill animation ends.
    /// </summary>
    int iCount1_ = 0, iCount2_ = 0;
    GameObject OpenBoxObj;
    /// <summary>
    /// Latches after the first box payout, so the Spine use event and a tap cannot both grant the
    /// same box.
    /// </summary>
    bool bRewardChinaBox = false;
    int iNewStar = 0;
    /// <summary>
    /// Becomes true only once the opened box has been spawned; before that, taps in Update do
    /// nothing.
    /// </summary>
    bool bquit = false;
    #region BaseUI
    public override EnumUIType GetUIType()
    {
        return EnumUIType.WinUI;
    }

    public override void OnStart()
    {
        action = this;

        if (Share_Btn)
        {
            Share_Btn.SetActive(false);
        }
        

        Singleton<DataManager>.Instance.bHaoPin = true;

        // Boss levels of type TIGER or WOLF swap the central image for WinBossImg.
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER
            || Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
        {
            GameCenterObj.sprite = WinBossImg;
        }

        CreateWin_light();
        InitLanguageFont();

        MusicController.Music.BG_Stop();
        int iStar = Singleton<LevelManager>.Instance.iStarResult;


        // The analytics and Facebook calls are wrapped so that any exception they throw is
        // swallowed and the rest of the screen still sets up.
        try
        {
            Umeng.Analytics.Event("level_win", "Level" + DataManager.iSelectNowLv);
            Umeng.Analytics.Event("level_unlock", "Level" + (DataManager.iSelectNowLv + 1));

            Umeng.GA.FinishLevel(DataManager.iSelectNowLv + "");
            
            FaceBookApi.Action.LogAchievedLevelEvent(DataManager.iSelectNowLv.ToString());

            //FaceBook Event
            if (DataManager.iSelectNowLv >= 3
                && Singleton<DataManager>.Instance.GetDBKey("dbLogCompletedTutorialEvent", 0) == 0)
            {
                // Sent only once per install: the dbLogCompletedTutorialEvent key is saved as 1
                // right after, so later wins on level 3 or above skip it.
                FaceBookApi.Action.LogCompletedTutorialEvent(DataManager.iSelectNowLv.ToString(), true);
                Singleton<DataManager>.Instance.SaveDBKey("dbLogCompletedTutorialEvent", 1);
            }
            // The event name carries the star count; for example, a 2-star win on level 7 logs
            // star_2 with Level7.
            Umeng.Analytics.Event("star_" + iStar, "Level" + DataManager.iSelectNowLv);
        }
        catch (System.Exception) { }

        BaseUIAnimation.action.StartAnimation_WinUI(gameObject,
             iStar, parUI_winStar, LGameStar);

        // All three stars are hidden here whatever iStar is.
        LGameStar[0].SetActive(false);
        LGameStar[1].SetActive(false);
        LGameStar[2].SetActive(false);

        if (best_score)
        {
            // Read from the saved DB_LevelScore_ key for the current level index, defaulting to 0
            // when nothing was ever saved.
            int iscore = Singleton<DataManager>.Instance.GetDBKey("DB_LevelScore_" +
                Singleton<LevelManager>.Instance.iLevelIndex, 0);

            best_score.text = iscore.ToString();
        }

        if (score)
        {
            score.text = (Singleton<LevelManager>.Instance.GetScore()) + "";
        }


        ///按鈕
        BaseUIAnimation.action.CreateButton(Next_Btn.gameObject, true);

        // The share button stays hidden in the isChina build; elsewhere it gets the same button
        // animation as Next.
        if (InitGame.isChina)
        {
            if (Share_Btn)
            {
                Share_Btn.SetActive(false);
            }
        }
        else
        {
            BaseUIAnimation.action.CreateButton(Share_Btn.gameObject, true);
        }


        AdManager.action.PlatformShowInterstitial();

        //獎勵ㄉ心
        Singleton<UserManager>.Instance.RewordPower();

        // Coin rewards and the star-milestone bar run only in the isChina build, while
        // CheckChallenge runs in every build.
        if (InitGame.isChina)
        {
            RewardGBForWin();
            CheckLine();
        }
        CheckChallenge();

        Singleton<DataManager>.Instance.GAEventLevelStatus(2, "" + DataManager.iSelectNowLv);
        Singleton<DataManager>.Instance.GAEvent("WinUI:Win:Level_" + LevelManager.iNowMove + "_" + DataManager.iSelectNowLv);

        // An extra event marks wins where isBuyStep is set.
        if (Singleton<DataManager>.Instance.isBuyStep)
        {
            Singleton<DataManager>.Instance.GAEvent("WinUI:W_Win_Re1_A:Level_" + DataManager.iSelectNowLv);
        }
    }

    /// <summary>
    /// Unlocks challenge mode once the saved passed-level ID reaches 25, saving DB_ChallengeOpen so
    /// the unlock and AddChallenge happen only once. While the mode is open and bOpenChallenge is
    /// false, it also marks a DB_OpenChallengeUI key built from the current day string, set at most
    /// once per day.
    /// </summary>
    void CheckChallenge()
    {
        int iChallengeOpen = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeOpen", 0);
        if (iChallengeOpen == 0)
        {
            int iOverID = Singleton<DataManager>.Instance.GetDBKey("DB_iNowPassLevelID", 0);
            if (iOverID >= 25)
            {
                Singleton<DataManager>.Instance.SaveDBKey("DB_ChallengeOpen", 1);
                iChallengeOpen = 1;
                InitGame.Action.AddChallenge(true);
            }
        }

        if (iChallengeOpen == 1
            && !Singleton<DataManager>.Instance.bOpenChallenge)
        {
            string time = Util.GetNowTime_Day();
            int iOpenUI = Singleton<DataManager>.Instance.GetDBKey("DB_OpenChallengeUI" + time, 0);
            if (iOpenUI == 0)
            {
                Singleton<DataManager>.Instance.SaveDBKey("DB_OpenChallengeUI" + time, 1);
            }
        }
    }

    /// <summary>
    /// Builds the milestone bar: total stars, minus the stars counted before this box
    /// (istartcount), over the stars the box needs (istart). With 40 stars, istartcount 30 and
    /// istart 15, the target is 10/15. With 3 new stars the bar starts at 7/15 and AutoLine
    /// animates it up to 10/15. When bChongfu is set the subtraction is undone, so the bar starts
    /// at its target.
    /// </summary>
    public void CheckLine()
    {
        int NowStart = GetNowStart();
        int prevStart = Singleton<DataManager>.Instance.GetDBKey("DB_LevelStar_AllCount", 0);
        if (NowStart == prevStart)
        {
            bChongfu = true;
        }
        iNewStar = NowStart - prevStart;
        // Saved only after the comparison, so the next win compares against this total.
        Singleton<DataManager>.Instance.SaveDBKey("DB_LevelStar_AllCount", NowStart);

        iGetBoxCount = GetBoxCount();

        // Both fields come from the row keyed by the box index as a string, and int.Parse throws
        // if a field is not an integer.
        int CountStart = int.Parse(Singleton<DataManager>.Instance.dDataWinStartReward[iGetBoxCount + ""]["istart"]);
        int NowCountStart = int.Parse(Singleton<DataManager>.Instance.dDataWinStartReward[iGetBoxCount + ""]["istartcount"]);
        int NowStart1 = NowStart - NowCountStart;
        // The factor of 100 cancels, leaving NowStart1 / CountStart. Both fractions are clamped to
        // 1 below so the bar never goes past full.
        float CountLine = NowStart1 * 100f / (CountStart * 100f);
        bool bpassBox = false;
        // The box opens when progress after this win reaches the requirement, as at 15/15.
        if (NowStart1 >= CountStart)
        {
            bpassBox = true;
        }
        NowStart1 -= iNewStar;
        if (bChongfu)
        {
            NowStart1 += iNewStar;
        }
        float NowLine = NowStart1 * 100f / (CountStart * 100f);
        if (NowLine >= 1)
        {
            NowLine = 1;
        }
        if (CountLine >= 1)
        {
            CountLine = 1;
        }
        ChinaImage.fillAmount = NowLine;
        ChinaStarText.text = NowStart1 + "/" + CountStart;

        iCount1_ = NowStart1;
        iCount2_ = CountStart;
        StartCoroutine(AutoLine(NowLine, CountLine, bpassBox));
    }

    /// <summary>
    /// Raises the fill by 0.005 every 0.1 s until it reaches f2, so a gap of 0.2 takes about 40
    /// steps, roughly 4 seconds. It then writes the final count. If the box was passed, it
    /// squashes, enlarges and moves the box with DOTween, and boxShow runs when that ends.
    /// </summary>
    IEnumerator AutoLine(float f1, float f2, bool bpassBox)
    {
        yield return new WaitForSeconds(0.1f);
        bool b = true;
        while (b)
        {
            if (f1 < f2)
            {
                f1 += 0.005f;
                ChinaImage.fillAmount = f1;
                yield return new WaitForSeconds(0.1f);
            }
            else
            {
                b = false;
                if (!bChongfu)
                {
                    // Adds back the new stars that CheckLine subtracted for the starting label. This
                    // is skipped under bChongfu, where the net subtraction was zero.
                    iCount1_ += iNewStar;
                }
                ChinaStarText.text = iCount1_ + "/" + iCount2_;
            }
        }
        if (bpassBox)
        {
            // Runs a 0.2 s squash to Y 0.8, then a 0.2 s scale to 1.5; the 0.6 s move to (4, 22)
            // is joined to that scale, so the two start together.
            Sequence ts = DOTween.Sequence();
            ts.Append(Box.transform.DOScaleY(0.8f, 0.2f))
                .Append(Box.transform.DOScale(1.5f, 0.2f))
                .Join(Box.transform.DOLocalMove(new Vector3(4, 22, 0), 0.6f))
                .SetEase(Ease.InSine)
                .OnComplete(() =>
                {
                    boxShow(Box);
                });
        }
    }
    /// <summary>
    /// Replaces the tweened box with an OpenBox instance under Panel/bg/Down, plays its Spine add
    /// animation once and listens for its events. It sets bquit so a tap can also finish it, then
    /// points the label and bar at the next milestone row and lowers the fill with AutoLine2.
    /// </summary>
    void boxShow(GameObject Box)
    {
        Box.SetActive(false);
        bquit = true;
        OpenBoxObj = GameObject.Instantiate(OpenBox);
        GameObject parent = transform.FindChild("Panel/bg/Down").gameObject;
        OpenBoxObj.transform.SetParent(parent.transform, false);
        OpenBoxObj.transform.localPosition = new Vector3(0, 0, 0);
        OpenBoxObj.transform.localScale = new Vector3(100, 100, 100);
        Spine.Unity.SkeletonAnimation anim = OpenBoxObj.GetComponent<Spine.Unity.SkeletonAnimation>();
        anim.state.SetAnimation(0, "add", false);
        anim.state.Event += new Spine.AnimationState.EventDelegate(state_Event);

        // Reads row iGetBoxCount + 1, so the table must already hold the next milestone.
        int CountStart = int.Parse(Singleton<DataManager>.Instance.dDataWinStartReward[(iGetBoxCount + 1) + ""]["istart"]);
        int CC1 = iCount1_ - iCount2_;
        if (CC1 < 0)
        {
            CC1 *= -1;
        }
        ChinaStarText.text = CC1 + "/" + CountStart;
        float f = CC1 * 100f / (CountStart * 100f);
        StartCoroutine(AutoLine2(ChinaImage.fillAmount, f));
    }
    /// <summary>
    /// Lowers the fill by 0.05 every 0.01 s until it is at or below f2. It never raises the fill,
    /// so if f2 is already higher the bar stays where it is.
    /// </summary>
    IEnumerator AutoLine2(float f1, float f2)
    {
        yield return new WaitForSeconds(0.1f);
        bool b = true;
        while (b)
        {
            if (f1 > f2)
            {
                f1 -= 0.05f;
                ChinaImage.fillAmount = f1;
                yield return new WaitForSeconds(0.01f);
            }
            else
            {
                b = false;
            }
        }
    }
    /// <summary>
    /// Spine raises the events named in the animation, and only the event named use triggers the
    /// payout.
    /// </summary>
    void state_Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.Data.Name == "use")
        {
            RewardChinaBox();
        }
    }
    /// <summary>
    /// Before the open box exists, bquit is false and taps do nothing; afterwards a tap pays the
    /// box, at most once because of the latch, and destroys the box object.
    /// </summary>
    public void QuitAni()
    {
        if (bquit)
        {
            RewardChinaBox();
            Destroy(OpenBoxObj);
        }
    }
    /// <summary>
    /// Polls the primary mouse button, which Unity also raises for touches by default.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            QuitAni();
        }
    }
    /// <summary>
    /// Pays the current milestone row. Each of reward1 to reward3 holds id|count, so 5|2 grants 2
    /// of item 5 through PayManager with no popup of its own. Empty or 0 entries are skipped. The
    /// collected ids and counts go to a single ShowProp popup, and then the stored box index
    /// advances so the next milestone uses the following row.
    /// </summary>
    public void RewardChinaBox()
    {
        if (bRewardChinaBox)
        {
            return;
        }
        bRewardChinaBox = true;
        List<int> l1 = new List<int>();
        List<int> l2 = new List<int>();
        for (int i = 1; i <= 3; i++)
        {
            string reward = Singleton<DataManager>.Instance.dDataWinStartReward[iGetBoxCount + ""]["reward" + i];
            if (reward != string.Empty && reward != "0")
            {
                int iid = int.Parse(reward.Split('|')[0]);
                int icount = int.Parse(reward.Split('|')[1]);
                PayManager.pay.buyForIDSendRewardNoShow(iid, icount);
                l1.Add(iid);
                l2.Add(icount);
            }
        }
        BaseUIAnimation.action.ShowProp(l1, l2, null);
        NextBoxCount();
    }
    /// <summary>
    /// Treats a ChinaBoxID of 0, which means never saved, as the first row, and saves 1 so rows
    /// always start at 1.
    /// </summary>
    public int GetBoxCount()
    {
        int iCount = Singleton<DataManager>.Instance.GetDBKey("ChinaBoxID", 0);
        if (iCount == 0)
        {
            Singleton<DataManager>.Instance.SaveDBKey("ChinaBoxID", 1);
            return 1;
        }
        return iCount;
    }
    /// <summary>
    /// Reads the index and writes back one more; because GetBoxCount already saved 1 on first use,
    /// the first payout moves it to 2.
    /// </summary>
    public void NextBoxCount()
    {
        int iCount = Singleton<DataManager>.Instance.GetDBKey("ChinaBoxID", 0);
        Singleton<DataManager>.Instance.SaveDBKey("ChinaBoxID", iCount + 1);
    }
    /// <summary>
    /// Sums DB_LevelStar_1, DB_LevelStar_2 and so on in order, stopping at the first level with no
    /// stars. Levels after that zero are not counted, so stars of 3, 2, 0, 3 give 5.
    /// </summary>
    public int GetNowStart()
    {
        int iCount = 0;
        for (int i = 1; i < 100000; i++)
        {
            int iStart = Singleton<DataManager>.Instance.GetDBKey("DB_LevelStar_" + i, 0);
            if (iStart > 0)
            {
                iCount += iStart;
            }
            else
            {
                i = 100000;
                break;
            }
        }
        return iCount;
    }
    /// <summary>
    /// Pays coins for this level's star tiers that have not been paid yet, using keys of the form
    /// DB_RewardGBForWin&lt;level&gt;Start_&lt;n&gt;, and marks each tier as paid so a replay never
    /// pays it again. The whole step is skipped when the result has no stars or when the tier for
    /// the achieved star count is already marked. The label shows 2000 for each tier newly paid.
    /// </summary>
    public void RewardGBForWin()
    {
        int i = Singleton<DataManager>.Instance.GetDBKey("DB_RewardGBForWin" + Singleton<LevelManager>.Instance.iLevelIndex
            + "Start_" + Singleton<LevelManager>.Instance.iStarResult, 0);
        if (i == 0 && Singleton<LevelManager>.Instance.iStarResult >= 1)
        {
            int iCount = 0;

            for (int j = 1; j <= Singleton<LevelManager>.Instance.iStarResult; j++)
            {
                i = Singleton<DataManager>.Instance.GetDBKey("DB_RewardGBForWin" + Singleton<LevelManager>.Instance.iLevelIndex
                 + "Start_" + j, 0);
                if (i == 0)
                {
                    iCount += 2000;
                    Singleton<UserManager>.Instance.AddcnGb(2000);
                    Singleton<DataManager>.Instance.SaveDBKey("DB_RewardGBForWin" + Singleton<LevelManager>.Instance.iLevelIndex
                        + "Start_" + j, 1);
                }
            }
            ChinaAddText.text = "x" + iCount;
            ChinaAddText.gameObject.SetActive(true);

        }
        else
        {
        }
    }
    /// <summary>
    /// Applies the localized font and LanguageColor entries (indices 0 to 3) to each label. It then
    /// builds the level title by replacing %s in the localized Level_Interface_Level string with
    /// the level index.
    /// </summary>
    public void InitLanguageFont()
    {
        Singleton<DataManager>.Instance.SetLanguageFont(Win_InterFace_HighScore,
              Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0.0f,
              "Win_InterFace_HighScore", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Win_InterFace_Score,
             Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0.0f,
             "Win_InterFace_Score", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Win_InterFace_Next,
            Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0.02f,
            "Win_InterFace_Next", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Win_InterFace_Share,
            Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[1], 0.02f,
            "Win_InterFace_Share", "Public");

        Singleton<DataManager>.Instance.SetLanguageFont(Level_Interface_Level_S,
            Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0.2f,
            "Level_Interface_Level", "Public");

        string s = Singleton<DataManager>.Instance.dDataLanguage["Level_Interface_Level"][DataManager.Language];
        s = s.Replace("%s", Singleton<LevelManager>.Instance.iLevelIndex + "");
        Level_Interface_Level_S.text = s;

    }



    public void CreateWin_light()
    {
        StartCoroutine(IECreateWin_light());
    }

    /// <summary>
    /// Waits 0.5 s, then spawns the light effect under win_lightP at its local origin.
    /// </summary>
    IEnumerator IECreateWin_light()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject win_lightObj = GameObject.Instantiate(win_light);
        win_lightObj.transform.SetParent(win_lightP.transform, false);
        win_lightObj.transform.localPosition = new Vector3(0, 0, 0);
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
    /// Waits for the button animation time so the press animation can play before the scene
    /// switches.
    /// </summary>
    IEnumerator Call_Quit(float time)
    {
        yield return new WaitForSeconds(time);

        Singleton<DataManager>.Instance.GAEvent("WinUI:W_Exit:Level_" + DataManager.iSelectNowLv);
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);

    }
    /// <summary>
    /// 離開
    /// </summary>
    public void Quit()
    {
        // DataManager.bClick gates every button on this screen; while it is false, presses are
        // ignored.
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);
        StartCoroutine(Call_Quit(DataManager.btnAnimationTime));
    }

    /// <summary>
    /// After the delay, records the pass through overlevelGame and sets the selected level to the
    /// current level index. Outside isChina, an index of 2 or less goes straight into the next game
    /// scene, so index 2 loads level 3; anything else returns to the level scene.
    /// </summary>
    IEnumerator Call_NextLevel(float time)
    {
        yield return new WaitForSeconds(time);

        //關卡數加1
        PassLevel.action.overlevelGame();
        UserManager.NowOverLevelOpenUI = 1;
        //進入新的關卡.
        DataManager.iSelectNowLv = Singleton<LevelManager>.Instance.iLevelIndex;
        LevelManager.isNetLoadOver = false;
        if (DataManager.iSelectNowLv <= 2 && !InitGame.isChina)
        {
            DataManager.iSelectNowLv++;
            Singleton<LevelManager>.Instance.iLevelIndex = DataManager.iSelectNowLv;
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
        }
        else
        {
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);
        }
    }
    /// <summary>
    /// 下一關
    /// </summary>
    public void NextLevel()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(Next_Btn.gameObject);
        Singleton<DataManager>.Instance.GAEvent("WinUI:W_NextLevel:Level_" + DataManager.iSelectNowLv);
        StartCoroutine(Call_NextLevel(DataManager.btnAnimationTime));
    }

    IEnumerator Call_FaceBookShare(float time)
    {
        yield return new WaitForSeconds(time);

        FaceBookShare();
    }
    //分享至臉書.
    public void FaceBookShare()
    {
        if (!DataManager.bClick)
        {
            return;
        }
        BaseUIAnimation.action.ClickButton(Share_Btn.gameObject);



        // b_isGoolge picks which app link and icon go into the post; both branches share the same
        // level and star text through FB.FeedShare with ShareCallback.
        if (Singleton<DataManager>.Instance.b_isGoolge)
        {
            //正常版
            Facebook.Unity.FB.FeedShare(string.Empty, new System.Uri(DataManager.GoogleAppLink), "Level " + Singleton<LevelManager>.Instance.iLevelIndex,
                "Level  " + Singleton<LevelManager>.Instance.iLevelIndex,
                "I Earn " + Singleton<LevelManager>.Instance.iStarResult + "Stars in " + Singleton<LevelManager>.Instance.iLevelIndex + ",Come and play with me!",
                new System.Uri(DataManager.GoogleAppIcon), string.Empty, ShareCallback);
        }
        else
        {
            //正常版
            Facebook.Unity.FB.FeedShare(string.Empty, new System.Uri(DataManager.IosAppLink), "Level " + Singleton<LevelManager>.Instance.iLevelIndex,
                "Level  " + Singleton<LevelManager>.Instance.iLevelIndex,
                "I Earn " + Singleton<LevelManager>.Instance.iStarResult + "Stars in " + Singleton<LevelManager>.Instance.iLevelIndex + ",Come and play with me!",
                new System.Uri(DataManager.IosAppIcon), string.Empty, ShareCallback);
        }
    }

    public void ShareCallback(Facebook.Unity.IShareResult result)
    {
        if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
        {
            //取消了分享
        }
        else if (!string.IsNullOrEmpty(result.PostId))
        {
            //分享成功
        }
        else
        {
            //分享取消

        }
    }
    /// <summary>
    /// In isChina, the share button stays hidden and Next is centred by zeroing its local x;
    /// elsewhere the share button is shown beside it. Either way the interstitial check is
    /// scheduled afterwards.
    /// </summary>
    public void OpenNextBtn()
    {
        Next_Btn.SetActive(true);
        if (InitGame.isChina)
        {
            if (Share_Btn)
            {
                Share_Btn.SetActive(false);
            }
            Vector3 vv = Next_Btn.transform.localPosition;
            vv = new Vector3(0, Next_Btn.transform.localPosition.y, Next_Btn.transform.localPosition.z);
            Next_Btn.transform.localPosition = vv;
        }
        else
        {
            if (Share_Btn)
            {
                Share_Btn.SetActive(true);
            }
        }

        StartCoroutine(showInterstitial());
    }

    /// <summary>
    /// After 0.5 s, resets the lose count and last login time and saves today as DB_PlayGame.
    /// Without db_ADFree, it counts the win and shows a native interstitial only on Android with
    /// b_isGoolge set and a selected level above 23. That happens on every 2nd win, or every 5th if
    /// db_BuyOneUp is set, so winCount 4 shows an ad only without db_BuyOneUp.
    /// </summary>
    public IEnumerator showInterstitial()
    {
        yield return new WaitForSeconds(0.5f);
        Singleton<DataManager>.Instance.levelLoseCount = 0;
        Singleton<DataManager>.Instance.lastLoginTime = 0;
        Singleton<DataManager>.Instance.SaveDBKey("DB_PlayGame", Util.GetNowTime_Day());
        int noAd = Singleton<DataManager>.Instance.GetDBKey("db_ADFree", 0);
        if (noAd == 0)
        {
            Singleton<DataManager>.Instance.winCount++;
            if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
            {

                bool isOK = true;
                if (DataManager.iSelectNowLv <= 23)
                {
                    isOK = false;
                }

                int isBuy = Singleton<DataManager>.Instance.GetDBKey("db_BuyOneUp", 0);
                if (isBuy != 0)
                {
                    if (Singleton<DataManager>.Instance.winCount % 5 != 0)
                    {
                        isOK = false;
                    }
                }
                else
                {
                    if (Singleton<DataManager>.Instance.winCount % 2 != 0)
                    {
                        isOK = false;
                    }
                }



                if (isOK)
                {
                    // Calls showInterstitial on the current Android activity through the
                    // UnityPlayer class, so the native activity must define that method.
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("showInterstitial", "success");
                }



            }
        }
    }
    #endregion
}
