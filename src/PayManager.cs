/*
 * Purchases and rewarded videos. Pay / PayChina show the payment spinner and ask the platform's
 * store; only Android has one (the host activity answers by message: ResultPay for a Google
 * product, onPaySuccessChinaRewardID for a China product, PayFail when unpaid). Anywhere else there
 * is no store, so the purchase ends unpaid: the spinner closes, a toast tells the player and nothing
 * is granted. ResultPay and onPaySuccessChinaRewardID grant what the product holds (BuyGold,
 * GameActivity, PayGold, PayGoldChina rows) and set the flags the shop screens read. showVideo asks
 * the ad SDK; VideoCallBack hands the reward of a watched video to the placement or open panel.
 * The object is made on first use and kept across scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PayManager : MonoBehaviour
{
    private static PayManager _pay = null;
    public static PayManager pay
    {
        get
        {
            if (_pay == null)
            {
                // The object is created on first access and survives scene loads, so every later
                // call and every platform answer reach the same instance; Unity's
                // SendMessage-style calls find objects by name, so the name given here is the one
                // such calls use.
                GameObject obj = new GameObject("PayManager");
                DontDestroyOnLoad(obj);
                _pay = obj.AddComponent<PayManager>();
            }
            return _pay;
        }
    }

    //是否有视频广告可播放
    public bool bhasVideo = false;

    #region 购买
    /// <summary>
    /// Google 商店购买
    /// </summary>
    public void Pay(string productKey)
    {
        Debug.Log("Pay " + productKey);
        ShowLoading();
        if (Application.platform == RuntimePlatform.Android)
        {
            // CallActivity asks the Android activity for the purchase and returns at once; the
            // spinner stays open until the activity answers with ResultPay or PayFail.
            CallActivity("Pay", productKey);
            return;
        }
        //没有商店: 未付款
        StartCoroutine(NoStore(productKey));
    }

    /// <summary>
    /// 国内渠道购买, 按 PayGoldChina 的 rewardid 发货
    /// </summary>
    public void PayChina(string key)
    {
        Debug.Log("PayChina " + key);
        ShowLoading();
        if (Application.platform == RuntimePlatform.Android)
        {
            // The key must exist in dDataPayGoldChina, because its rewardid is read here and sent
            // to the activity; onPaySuccessChinaRewardID later finds the row again by that
            // rewardid.
            CallActivity("PayChina", key, Singleton<DataManager>.Instance.dDataPayGoldChina[key]["rewardid"]);
            return;
        }
        StartCoroutine(NoStore(key));
    }

    //安卓端的方法
    void CallActivity(string method, params object[] args)
    {
        // Gets the running activity through UnityPlayer.currentActivity and calls the Java method
        // with that name, passing args in order; only the Android branches call it.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(method, args);
    }

    IEnumerator NoStore(string key)
    {
        // Waits half a second before the failure, so the spinner shows briefly before it closes.
        yield return new WaitForSeconds(0.5f);
        PayFail(key);
    }

    /// <summary>
    /// 支付失败/取消: 关闭转圈, 提示, 不发货
    /// </summary>
    void PayFail(string key)
    {
        Debug.Log("PayFail " + key);
        CloseLoading();
        if (GameController.Instance != null)
        {
            GameController.Instance.ShowToast(Singleton<DataManager>.Instance.dDataLanguage["PayFail"][DataManager.Language]);
        }
    }

    void ShowLoading()
    {
        // Skipped while DataManager.payLoadingShow is set, so a second request does not open
        // another spinner; CloseLoading clears the flag.
        if (GameController.Instance != null && !DataManager.payLoadingShow)
        {
            GameController.Instance.ShowPayLoading();
        }
    }

    void CloseLoading()
    {
        if (PayLoading.Instance != null)
        {
            PayLoading.Instance.Exit();
        }
        // The flag is cleared even when no PayLoading instance exists, so the next ShowLoading can
        // open the spinner again.
        DataManager.payLoadingShow = false;
    }

    /// <summary>
    /// 支付成功: 按商品发货
    /// </summary>
    public void ResultPay(string productKey)
    {
        Debug.Log("ResultPay " + productKey);
        CloseLoading();
        DataManager dm = Singleton<DataManager>.Instance;
        // ids and counts gather each grant in order, so ShowGive can show all rewards of the
        // purchase together at the end.
        List<int> ids = new List<int>();
        List<int> counts = new List<int>();

        //金币包
        foreach (Dictionary<string, string> row in dm.dDataBuyGold.Values)
        {
            // Only the first BuyGold row whose PayKey matches is granted, because the loop breaks
            // after it.
            if (row.ContainsKey("PayKey") && row["PayKey"] == productKey)
            {
                // Each Give skips amounts of zero or less, so empty columns grant nothing and do
                // not show up.
                GiveGold(int.Parse(row["iNum"]), ids, counts);
                int lives = int.Parse(row["unlimitedlives"]);
                if (lives > 0)
                    Give(7, lives, ids, counts);
                else if (lives < 0)
                {
                    // A negative value is read as minutes of unlimited lives and turned into
                    // hours, for example -120 gives 120 / 60 = 2 hours.
                    Singleton<UserManager>.Instance.AddLoveInfinite(-lives / 60f);
                }
                Give(4, int.Parse(row["dropper"]), ids, counts);
                Give(3, int.Parse(row["brush"]), ids, counts);
                break;
            }
        }
        //买5次送1次
        string[] sGold = productKey.Split('_');
        // For a key like "CandyDay_099_01" the middle part "099" names the counter
        // "db_BuyGold099", which counts up to 5 and then stays at 5.
        if (sGold.Length == 3 && sGold[0] == "CandyDay" && sGold[2] == "01")
        {
            int iBuy = dm.GetDBKey("db_BuyGold" + sGold[1], 0);
            if (iBuy < 5)
                dm.SaveDBKey("db_BuyGold" + sGold[1], iBuy + 1);
        }

        //限时活动
        foreach (Dictionary<string, string> row in dm.dDataActivity.Values)
        {
            if (row.ContainsKey("PayKey") && row["PayKey"] == productKey)
            {
                GiveGold(int.Parse(row["iGold"]), ids, counts);
                Give(1, int.Parse(row["spoon"]), ids, counts);
                Give(4, int.Parse(row["dropper"]), ids, counts);
                Give(3, int.Parse(row["brush"]), ids, counts);
                //买过的活动结束
                dm.SaveDBKey("db_Activate_ID", 0);
                if (LevelSceneUI.action)
                    LevelSceneUI.action.CloseActivity();
                else
                    GameActivity.activity.iNowActivity = 0;
                break;
            }
        }

        //礼包
        if (dm.dDataPayGold.ContainsKey(productKey))
        {
            Dictionary<string, string> row = dm.dDataPayGold[productKey];
            GivePack(row, ids, counts);
            // The PayGold row goes through GivePack, which reads the gold, items, counts, hours,
            // noads and flag columns, and vipdays is read here.
            int vipDays = int.Parse(row["vipdays"]);
            if (vipDays > 0)
            {
                int now = Util.GetNowTime();
                dm.SaveDBKey("dbVipOpenTime", now);
                // The VIP window starts now and lasts vipdays whole days, for example 30 days
                // gives now + 30 × 86400 = now + 2,592,000 seconds.
                dm.SaveDBKey("dbVipCloseTime", now + vipDays * 24 * 3600);
                dm.bvip = true;
            }
        }

        if (productKey == "CandyDay_DaySignPackage")
        {
            //买礼包当天领第1天
            dm.SaveDBKey("DB_DayPackageBuy", 1);
            dm.SaveDBKey("DB_DaySignCount", 1);
            dm.SaveDBKey("DB_DaySignBool" + Util.GetNowTime_Day(), 1);
        }
        // Each family pack except "CadnyDayPack_199" moves the saved tier up by one, with 3 as the
        // highest, so an index of 2 becomes 3 and 3 stays 3.
        if (productKey.StartsWith("CadnyDayPack_") && productKey != "CadnyDayPack_199")
        {
            //家庭礼包: 买过当前这档换下一档
            int index = dm.GetDBKey("DB_LIbaoIndex", 0);
            dm.SaveDBKey("DB_LIbaoIndex", Mathf.Min(index + 1, 3));
        }
        if (productKey == "Piggybank_299")
        {
            //金猪自己发金币
            Singleton<EventRouter>.Instance.BroadCastEvent(EventID.LOBBY_GOLDENPIG_BUYSUCCEED);
        }
        if (productKey == "CandyDay_499_022")
        {
            //超值礼包: 转盘选中的道具 x2
            if (IsOpen(SuperSaleUI.action))
            {
                SuperSaleUI.action.BuyStart();
            }
            else
            {
                // Random.Range on ints leaves out the upper bound, so the id is 3, 4 or 5, and two
                // of the brush, the dropper or the cream are granted.
                int skill = Random.Range(3, 6);
                Give(skill, 2, ids, counts);
                if (IsOpen(SuperSalePanel.panel))
                    SuperSalePanel.panel.DownStart();
            }
        }

        // Every successful product is marked as bought under its own key, whatever other grants it
        // had.
        dm.SaveDBKey("PayKeyLog" + productKey, 1);
        PaySuccessLog();
        ShowGive(ids, counts);
    }

    /// <summary>
    /// 国内渠道支付成功 (也用于补发 BUFAPay)
    /// </summary>
    public void onPaySuccessChinaRewardID(string rewardId)
    {
        Debug.Log("onPaySuccessChinaRewardID " + rewardId);
        CloseLoading();
        DataManager dm = Singleton<DataManager>.Instance;
        foreach (KeyValuePair<string, Dictionary<string, string>> item in dm.dDataPayGoldChina)
        {
            if (!item.Value.ContainsKey("rewardid") || item.Value["rewardid"] != rewardId)
                continue;
            List<int> ids = new List<int>();
            List<int> counts = new List<int>();
            // Only the first row whose rewardid matches is granted, because the loop breaks after
            // it; an unknown id grants nothing.
            GivePack(item.Value, ids, counts);
            int vipDays = int.Parse(item.Value["vipdays"]);
            if (vipDays > 0)
            {
                //国内VIP: 续时
                int now = Util.GetNowTime();
                // A new purchase extends from the later of the saved expiry and now, so an expired
                // VIP starts again from now, and an active one with 3 days left plus 7 bought days
                // ends 10 days from now.
                int over = Mathf.Max(dm.GetDBKey("CnVipOverTime", 0), now);
                dm.SaveDBKey("CnVipOverTime", over + vipDays * 24 * 3600);
                dm.bvipcn = true;
            }
            dm.SaveDBKey("PayKeyLog" + item.Key, 1);
            dm.SaveDBKey("DBbFirstBuy", 1);
            PaySuccessLog();
            ShowGive(ids, counts);
            break;
        }
        // BUFAPay is cleared even when no row matched, so the same pending reward is not handled
        // again.
        dm.SaveDBKey("BUFAPay", 0);
    }

    /// <summary>
    /// 用金币买的国内礼包: 调用者已扣金币, 这里只发货
    /// </summary>
    public void PayGive(string key)
    {
        List<int> ids = new List<int>();
        List<int> counts = new List<int>();
        // This only grants the pack; no purchase flags are saved and PaySuccessLog is not called,
        // unlike onPaySuccessChinaRewardID.
        GivePack(Singleton<DataManager>.Instance.dDataPayGoldChina[key], ids, counts);
        ShowGive(ids, counts);
    }

    /// <summary>
    /// VIP 过期
    /// </summary>
    public void GuoQiVip()
    {
        // Only the Google VIP is ended here; CnVipOverTime and bvipcn stay as they are.
        Singleton<DataManager>.Instance.bvip = false;
        Singleton<DataManager>.Instance.SaveDBKey("dbVipOpenTime", 0);
        Singleton<DataManager>.Instance.SaveDBKey("dbVipCloseTime", 0);
    }

    void PaySuccessLog()
    {
        DataManager dm = Singleton<DataManager>.Instance;
        dm.SaveDBKey("db_PayLog", 1);
        dm.SaveDBKey("db_BuyOneUp", 1);
        dm.SaveDBKey("DB_PaySuccessFirst", 1);
        // The level screen and, in a level, the skill icons are refreshed, so new counts show at
        // once.
        if (LevelSceneUI.action)
        {
            LevelSceneUI.action.RefreshUI();
        }
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene && GamePanelUI.action != null)
        {
            GamePanelUI.action.ResetSkillIconAll();
        }
    }

    /// <summary>
    /// 礼包行: gold 金币, items/counts 奖励ID|数量, hours 无限生命(小时), noads 去广告, flag 买过的记录
    /// </summary>
    void GivePack(Dictionary<string, string> row, List<int> ids, List<int> counts)
    {
        GiveGold(int.Parse(row["gold"]), ids, counts);
        // "0" in items means the row has no items; otherwise items and counts are paired by index,
        // so "1|4" with "2|3" gives two spoons and three droppers.
        if (row["items"] != "0")
        {
            string[] item = row["items"].Split('|');
            string[] count = row["counts"].Split('|');
            for (int i = 0; i < item.Length; i++)
            {
                // counts needs at least as many entries as items, because it is read at every
                // index of items.
                Give(int.Parse(item[i]), int.Parse(count[i]), ids, counts);
            }
        }
        int hours = int.Parse(row["hours"]);
        if (hours > 0)
        {
            Singleton<UserManager>.Instance.AddLoveInfinite(hours);
        }
        if (row["noads"] == "1")
        {
            Singleton<DataManager>.Instance.SaveDBKey("db_ADFree", 1);
            Singleton<DataManager>.Instance.SaveDBKey("DB_NOADS", 1);
            // Both ad-free keys are saved, and the Android bridge is told when it exists.
            if (GoogleAndroidCall.Instance != null)
                GoogleAndroidCall.Instance.SetIsNoADs(true);
        }
        // A flag column other than "0" names a DB key that is set to 1, marking the pack as bought
        // for the screens that read it.
        if (row["flag"] != "0")
        {
            Singleton<DataManager>.Instance.SaveDBKey(row["flag"], 1);
        }
    }

    void GiveGold(int gold, List<int> ids, List<int> counts)
    {
        // Gold uses reward id 15 in the China build and 6 elsewhere; both outside China reach
        // addGold.
        Give(InitGame.isChina ? 15 : 6, gold, ids, counts);
    }

    void Give(int id, int count, List<int> ids, List<int> counts)
    {
        if (count <= 0)
            return;
        buyForIDSendRewardNoShow(id, count);
        ids.Add(id);
        counts.Add(count);
    }

    void ShowGive(List<int> ids, List<int> counts)
    {
        // Nothing is shown when no reward was granted or when no BaseUIAnimation is present; the
        // grants themselves are already made.
        if (ids.Count > 0 && BaseUIAnimation.action)
        {
            BaseUIAnimation.action.ShowProp(ids, counts);
        }
    }
    #endregion

    #region 按奖励ID发货
    public void buyForID(int rewardId, int count)
    {
        // Grants one reward and shows it on its own, unlike buyForIDSendRewardNoShow, which leaves
        // the display to the caller.
        buyForIDSendRewardNoShow(rewardId, count);
        List<int> ids = new List<int>();
        List<int> counts = new List<int>();
        ids.Add(rewardId);
        counts.Add(count);
        ShowGive(ids, counts);
    }

    /// <summary>
    /// 奖励ID: 1-5 道具, 6 金币(国内钻石), 7 体力, 8 无限生命半小时, 9-11 开局道具, 12/13 +1/+5体力道具,
    /// 14 无限生命1小时, 15 金币
    /// </summary>
    public void buyForIDSendRewardNoShow(int rewardId, int count)
    {
        UserManager user = Singleton<UserManager>.Instance;
        // An unknown id grants nothing, but the level screen is still refreshed below.
        switch (rewardId)
        {
            case 1: user.SendRewardSkill(0, count, Put_SkillType.skill_spoon); break;
            case 2: user.SendRewardSkill(0, count, Put_SkillType.skill_xipai); break;
            case 3: user.SendRewardSkill(0, count, Put_SkillType.skill_brush); break;
            case 4: user.SendRewardSkill(0, count, Put_SkillType.skill_dropper); break;
            case 5: user.SendRewardSkill(0, count, Put_SkillType.skill_cream); break;
            case 6:
                if (InitGame.isChina)
                    user.AddcnGb(count);
                else
                    user.addGold(count);
                break;
            case 7: user.addPower(count, true); break;
            // Each count is half an hour of unlimited lives, so 3 gives 1.5 hours; id 14 gives one
            // hour per count.
            case 8: user.AddLoveInfinite(0.5f * count); break;
            case 9: user.SendRewardSkill(0, count, Put_SkillType.play1); break;
            case 10: user.SendRewardSkill(0, count, Put_SkillType.play2); break;
            case 11: user.SendRewardSkill(0, count, Put_SkillType.play3); break;
            case 12: user.AddLove1(count); break;
            case 13: user.AddLove5(count); break;
            case 14: user.AddLoveInfinite(1f * count); break;
            case 15: user.addGold(count); break;
        }
        if (LevelSceneUI.action)
        {
            LevelSceneUI.action.RefreshUI();
        }
    }
    #endregion

    #region 视频广告
    public void showVideo(string placement = "")
    {
        Debug.Log("showVideo " + placement);
        // Plays only on Android when bhasVideo is set; in every other case the request is counted
        // as a failure and no reward is given.
        if (Application.platform == RuntimePlatform.Android && bhasVideo)
        {
            CallActivity("showVideo", placement);
            return;
        }
        VideoError(placement);
    }

    /// <summary>
    /// 视频没有准备好: 记失败次数, 不给奖励
    /// </summary>
    void VideoError(string placement)
    {
        string day = Util.getInterNetTime();
        // Failures are counted per day under a key built from Util.getInterNetTime, so each day
        // starts again at 0.
        int iError = Singleton<DataManager>.Instance.GetDBKey("GGVideoErrorCallBack" + day, 0);
        Singleton<DataManager>.Instance.SaveDBKey("GGVideoErrorCallBack" + day, iError + 1);
        if (GameController.Instance != null)
        {
            GameController.Instance.ShowToast(Singleton<DataManager>.Instance.dDataLanguage["NoVideo"][DataManager.Language]);
        }
    }

    /// <summary>
    /// 看完视频的奖励
    /// </summary>
    public void VideoCallBack(string placement = "")
    {
        Debug.Log("VideoCallBack " + placement);
        DataManager dm = Singleton<DataManager>.Instance;
        string day = Util.getInterNetTime();
        // Watched videos are counted per day in the same way as failures, before any reward is
        // given.
        dm.SaveDBKey("GGVideoCallBack" + day, dm.GetDBKey("GGVideoCallBack" + day, 0) + 1);
        string today = Util.GetNowTime_Day();

        if (placement == "Freelive")
        {
            Singleton<UserManager>.Instance.addPower(dm.RewardLiveNumber, true);
            // The free-lives counter is kept per day by GetNowTime_Day, and an open FreeLivePanel
            // is rebuilt so it shows the new count.
            dm.SaveDBKey("DB_FreeLiveNumber" + today, dm.GetDBKey("DB_FreeLiveNumber" + today, 0) + 1);
            if (IsOpen(FreeLivePanel.panel))
                FreeLivePanel.panel.InitUI();
        }
        else if (placement == "FreeCoins")
        {
            Singleton<UserManager>.Instance.addGold(dm.RewardCoinNumber);
            dm.SaveDBKey("DB_FreeCoinsNumber" + today, dm.GetDBKey("DB_FreeCoinsNumber" + today, 0) + 1);
            if (IsOpen(FreeCoinsPanel.panel))
                FreeCoinsPanel.panel.InitUI();
        }
        else if (placement == "Challenge2")
        {
            if (IsOpen(Challenge2Panel.panel))
                Challenge2Panel.panel.btn2List[dm.ChallengeIndex - 1].RewardAdFreeCallBack();
        }
        else
        {
            if (placement == "free" || placement == "gift")
            {
                //广告提示框: 关掉提示, 奖励交给打开它的界面
                if (IsOpen(ADNotificationPanel.panel))
                    UI.Instance.ClosePanel(true, false, false);
            }
            // A video with any other placement, including "free" and "gift", pays out to whichever
            // panel is open.
            VideoCallBackPanel();
        }
        if (LevelSceneUI.action)
        {
            LevelSceneUI.action.RefreshUI();
        }
    }

    /// <summary>
    /// 不带位置的视频奖励: 交给当前打开的界面
    /// </summary>
    void VideoCallBackPanel()
    {
        // The checks run in a fixed order and only the first open panel gets the reward, so a
        // LoseBuyStepPanel wins over a LotteryPanel.
        if (IsOpen(LoseBuyStepPanel.panel))
        {
            LoseBuyStepPanel.panel.VideoBuyFree();
        }
        else if (IsOpen(LoseBuyStepUI.action))
        {
            LoseBuyStepUI.action.BuyMovesByMovieCallback();
        }
        else if (IsOpen(LotteryPanel.panel))
        {
            LotteryPanel.panel.ActivateTheLuckyDraw();
        }
        else
        {
            //GoogleVideo (没有体力时的免费视频, GoogleVideoUI 播放前已关闭): 送1点体力
            Singleton<UserManager>.Instance.addPower(1, true);
        }
    }

    bool IsOpen(MonoBehaviour panel)
    {
        // Unity's bool test on an object is false both for null and for a destroyed object, so a
        // closed scene's panel counts as not open.
        return panel && panel.gameObject.activeInHierarchy;
    }

    public void ShowChinaAwardAd(string placement)
    {
        Debug.Log("ShowChinaAwardAd " + placement);
        // The rewarded ad asks the China SDK on Android only; it does not check db_ADFree, and
        // anywhere else it is counted as a failed video.
        if (Application.platform == RuntimePlatform.Android && InitGame.isChina)
        {
            CallActivity("ShowAwardAd", placement);
            return;
        }
        VideoError(placement);
    }

    public void ShowChinaInterstitial(string placement)
    {
        ShowChinaAd("ShowInterstitial", placement);
    }

    public void ShowChinaBottomBanner(string placement)
    {
        ShowChinaAd("ShowBottomBanner", placement);
    }

    void ShowChinaAd(string method, string placement)
    {
        Debug.Log(method + " " + placement);
        // Interstitials and banners are skipped once ad-free has been bought; outside the China
        // Android build they are dropped without a message.
        if (Singleton<DataManager>.Instance.GetDBKey("db_ADFree", 0) == 1)
            return;
        if (Application.platform == RuntimePlatform.Android && InitGame.isChina)
        {
            CallActivity(method, placement);
        }
    }
    #endregion
}
