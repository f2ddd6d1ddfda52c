/*
 * Runs a prize wheel of eight slots whose state lasts for one day. Every daily value is saved in
 * DataManager under a key ending in the date string sTime: the shuffled slot order, whether
 * today's spin has been used, the click count and the slots already won. InitUI lays out the icons
 * and counts and shows either a free button or an ad button. ActivateTheLuckyDraw swaps in the
 * stop button and starts the wheel and pointer animations. OnStop_Button draws a weighted result
 * and clears bFloat, so the looping spin ends with an eased turn onto that slot. RewardOver then
 * grants the prize, clears today's slot order and closes the panel three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;

public class LotteryPanel : LotteryPanelBase
{
    public static LotteryPanel panel;
    public GameObject ZhuanpanObj;
    public GameObject S_CloseButton;
    public Text TimeUI;
    public GameObject LotteryUIIconObjFather;
    public GameObject LotteryUITextObjFather;
    public GameObject zhizhentop;
    public Image BtnImage;
    public Sprite btnSprite;
    public GameObject Stop_Button;
    public GameObject Ad_Button;
    public GameObject AdFree_Button;
    /// <summary>
    /// The zero-based slot chosen by RandomQuanzhong.
    /// </summary>
    private int Resutl;
    private int iRewardID;
    private int iRewardInumber;
    /// <summary>
    /// Decremented and saved under DB_LvyeZhuanpan on each spin that CheckZhuan accepts.
    /// </summary>
    private int iZhuanpanFreeCount;
    private int iZhuanpanClickCount;
    /// <summary>
    /// Gates the close button. OnStop_Button sets it to false and RewardOver sets it back to true.
    /// </summary>
    private bool isgain;
    private int ifinger;
    /// <summary>
    /// Today's date string. Appending it to each daily key means values saved on another day are
    /// not read.
    /// </summary>
    private string sTime = string.Empty;
    /// <summary>
    /// While true, ZPRotate keeps chaining full turns. ZPStop clears it so that the next completed
    /// turn becomes the final one.
    /// </summary>
    private bool bFloat = true;
    /// <summary>
    /// -1 means no result yet, and only then does the stop button act. startRotate sets 100 when
    /// today's spin is already used. Any other value is the winning zero-based slot.
    /// </summary>
    private int iOverResult = -1;
    /// <summary>
    /// Together with iOverResultiRewardCount on the next line, this is the prize id and amount that
    /// RewardOver grants.
    /// </summary>
    private int iOverResultiRewardID = 1;
    private int iOverResultiRewardCount = 1;
    /// <summary>
    /// Allows only one stop per panel instance.
    /// </summary>
    private bool bStart = true;
    private int fTime = 3600 * 12;
    private int ifingercount = 3;

    /// <summary>
    /// isgain starts true, so the panel can be closed before any spin.
    /// </summary>
    public override void InitUI()
    {
        panel = this;
        isgain = true;
        sTime = Util.GetNowTime_Day();
        ResLotteryUI();
        int firstUse = Singleton<DataManager>.Instance.GetDBKey("DB_ZhuanPanIsFirstUse", 0);
        // On first use the free button shows; after that the ad button shows. The stop button
        // stays hidden until ActivateTheLuckyDraw.
        if (firstUse == 0)
        {
            AdFree_Button.SetActive(true);
            Ad_Button.SetActive(false);
            Stop_Button.SetActive(false);
        }
        else
        {
            AdFree_Button.SetActive(false);
            Ad_Button.SetActive(true);
            Stop_Button.SetActive(false);
        }
    }

    private void startRotate()
    {
        // A stored 0 for today means the wheel has not been spun yet.
        int dbkey = Singleton<DataManager>.Instance.GetDBKey("DB_iNowZhuan" + sTime, 0);
        if (dbkey == 0)
        {
            iOverResult = -1;
            TimeUI.text = "Spin and win your prize!";
            this.iZhuanpanClickCount = Singleton<DataManager>.Instance.GetDBKey("DB_ZhuanpanClickCount", 0);
            ZPRotate();
            ZPRotate2();
        }
        else
        {
            BtnImage.sprite = btnSprite;
            TimeUI.text = "Gain another chance to spin in tomorrow";
            iOverResult = 100;
            LevelSceneUI.action.LotterUIHongdian.SetActive(false);
            LevelSceneUI.action.LotterUIBtn.SetActive(false);
        }
    }
    /// <summary>
    /// For each wheel position 1 to 8, GetZPIndex gives the dDatazhuanpan row. The row's icon index
    /// builds the sprite path and its inumber is shown as "x" plus the amount. The two parents need
    /// children named R1 to R8 and Text1 to Text8.
    /// </summary>
    public void ResLotteryUI()
    {
        for (int i = 1; i <= 8; i++)
        {
            int picIndex = int.Parse(Singleton<DataManager>.Instance.dDatazhuanpan[GetZPIndex(i) + ""]["icon"]);
            string Zname = Singleton<DataManager>.Instance.dDatazhuanpan[GetZPIndex(i) + ""]["name"];
            string ZNumber = Singleton<DataManager>.Instance.dDatazhuanpan[GetZPIndex(i) + ""]["inumber"];
            LotteryUIIconObjFather.transform.Find("R" + i).GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + picIndex, 284, 200); ;
           
            LotteryUITextObjFather.transform.Find("Text" + i).GetComponent<Text>().text = "x" + ZNumber;
        }

    }

    /// <summary>
    /// Maps a one-based wheel position to a config row id. The id comes from today's saved
    /// permutation, which is created first if missing. Example: with "3,7,1,8,2,5,4,6,",
    /// GetZPIndex(2) returns 7. The trailing comma leaves an empty ninth element that is never
    /// read. i must be between 1 and 8.
    /// </summary>
    public int GetZPIndex(int i)
    {
        string keyString = Singleton<DataManager>.Instance.GetDBKey("DB_ZhuanpansResultList" + sTime, "");
        if (keyString == string.Empty)
        {
            RandomList();
            keyString = Singleton<DataManager>.Instance.GetDBKey("DB_ZhuanpansResultList" + sTime, "");
        }

        string[] keys = keyString.Split(',');
        int inumber = int.Parse(keys[i - 1]);
        return inumber;
    }

    /// <summary>
    /// Builds a random order of the numbers 1 to 8 by rejection. It draws Range(1, 9), which gives
    /// 1 to 8 because the upper bound is excluded, and skips repeats until eight distinct numbers
    /// are collected. Each number is saved followed by a comma. Without bRes, an existing list is
    /// saved back unchanged.
    /// </summary>
    public void RandomList(bool bRes = false)
    {
        string key = Singleton<DataManager>.Instance.GetDBKey("DB_ZhuanpansResultList" + sTime, "");
        List<int> keylist = new List<int>();

        if (key == string.Empty || bRes)
        {
            if (bRes)
            {
                key = string.Empty;
            }
            while (true)
            {
                int randow = UnityEngine.Random.Range(1, 9);
                bool adda = true;
                for (int i = 0; i < keylist.Count; i++)
                {
                    if (keylist[i] == randow)
                    {
                        adda = false;
                        // Pushes the index past the loop's bound to stop scanning once a duplicate
                        // is found.
                        i = 100;
                    }
                }
                if (adda)
                {
                    key = key + randow + ",";
                    keylist.Add(randow);
                }
                if (keylist.Count == 8)
                {
                    break;
                }

            }
        }

        Singleton<DataManager>.Instance.SaveDBKey("DB_ZhuanpansResultList" + sTime, key);
    }

    #region MyRegion

    /// <summary>
    /// Each looping call adds exactly -360 degrees over 1.6 s and calls itself again on completion.
    /// Because of this the wheel is back at its starting angle whenever the final tween begins, so
    /// the final offset alone decides where it lands.
    /// </summary>
    private void ZPRotate()
    {
        if (bFloat)
        {
            SoundController.Sound.playNow("wheel_rot_start");
            ZhuanpanObj.transform.DOLocalRotate(new Vector3(0, 0, -360 * 1), 1.6f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).OnComplete(() =>
            {

                ZPRotate();
            });
        }
        else
        {
            // Each slot spans 45 degrees, and both the final angle and the duration grow with the
            // slot. Example: slot 2 gives -360 - 90 + 45 = -405 degrees over 2 + 2 × 0.2 = 2.4 s
            // with OutSine easing.
            int iResult = iOverResult;

            int fdir = -45 * iResult;
            float jasd = (iResult * 1.6f/ 360) * 45.0f;

            Sequence ts = DOTween.Sequence();
            StartCoroutine(zhizhengStop());
            ts.Append(ZhuanpanObj.transform.DOLocalRotate(new Vector3(0, 0, -360 + fdir +45 ), 2 + jasd, RotateMode.LocalAxisAdd).SetEase(Ease.OutSine)).OnComplete(RewardOver);
        }
    }

    /// <summary>
    /// After one second, swings the pointer through shrinking angles (-10, 9, -7, 5, -3, 1, 0) over
    /// 1.3 s in total to suggest it is settling. It then kills the pointer's tweens.
    /// </summary>
    private IEnumerator zhizhengStop()
    {
        yield return new WaitForSeconds(1.0f);

        Sequence ts = DOTween.Sequence();
        ts.Append(zhizhentop.transform.DOLocalRotate(new Vector3(0, 0, -10), 0.25f,RotateMode.Fast))
            .Append(zhizhentop.transform.DOLocalRotate(new Vector3(0, 0, 9), 0.25f,RotateMode.Fast))
            .Append(zhizhentop.transform.DOLocalRotate(new Vector3(0, 0, -7), 0.2f, RotateMode.Fast))
            .Append(zhizhentop.transform.DOLocalRotate(new Vector3(0, 0, 5), 0.2f, RotateMode.Fast))
            .Append(zhizhentop.transform.DOLocalRotate(new Vector3(0, 0, -3), 0.15f,RotateMode.Fast))
            .Append(zhizhentop.transform.DOLocalRotate(new Vector3(0, 0, 1), 0.15f,RotateMode.Fast))
            .Append(zhizhentop.transform.DOLocalRotate(new Vector3(0, 0, 0),0.1f, RotateMode.Fast).OnComplete(KillzhizhengAnim));
    }

    private void KillzhizhengAnim()
    {
        zhizhentop.transform.DOKill();
    }

    /// <summary>
    /// With stop set, it kills the pointer's tweens. Otherwise it starts an endless yoyo between
    /// -15 and 15 degrees every 0.2 s, which is the ticking motion during the spin.
    /// </summary>
    private void ZPRotate2(bool stop = false)
    {
        if (stop)
        {
            zhizhentop.transform.DOKill();
            return;
        }
        zhizhentop.transform.localRotation = Quaternion.Euler(0, 0, -15);
        zhizhentop.transform.DOLocalRotate(new Vector3(0, 0, 15), 0.2f, RotateMode.Fast).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
    }

    /// <summary>
    /// Reward ids 1 to 5 map to skills, 6 to gold with a coin animation, 7 to power with a UI
    /// refresh, and 8 to infinite lives at 0.5 per unit (a count of 4 passes 2.0). Any other id
    /// only shows the popup and plays the sound.
    /// </summary>
    private void RewardOver()
    {

        List<int> proplist = new List<int>();
        List<int> prop_numberlist = new List<int>();

        proplist.Add(iOverResultiRewardID);
        prop_numberlist.Add(iOverResultiRewardCount);
        BaseUIAnimation.action.ShowProp(proplist, prop_numberlist, panel.gameObject);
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
            Singleton<UserManager>.Instance.AddLoveInfinite(0.5f*iOverResultiRewardCount);
        }
        SoundController.Sound.playNow("reward");
        // Clearing today's order means the next GetZPIndex call builds a fresh permutation.
        Singleton<DataManager>.Instance.SaveDBKey("DB_ZhuanpansResultList" + sTime, string.Empty);
        isgain = true;
        StartCoroutine(IECloseLotterUI());
    }

    private IEnumerator IECloseLotterUI()
    {
        yield return new WaitForSeconds(3f);
        UI.Instance.ClosePanel(true, false);
    }

    public override void OnStop_Button()
    {
        // Cleared before the checks, so even a press that returns early leaves the close button
        // ignored until RewardOver runs.
        isgain = false;
        if (iOverResult != -1)
            return;
        if (bStart)
        {
            if (CheckZhuan() == false)
            {
                return;
            }
            // Marks today's spin as used before the result is drawn.
            Singleton<DataManager>.Instance.SaveDBKey("DB_iNowZhuan" + sTime, 1);
            SoundController.Sound.playNow("wheel_rot_end");
            StartCoroutine(Playmp3());
            Umeng.Analytics.Event("PayZhuan" + this.iZhuanpanClickCount);
            bStart = false;
            Resutl = RandomQuanzhong();
            // RandomQuanzhong returns -1 when the draw lands on a slot already won today, so the
            // loop keeps drawing until it gets a new slot.
            while (Resutl == -1)
            {
                Resutl = RandomQuanzhong();
            }
            // Turns the zero-based slot into a one-based position. GetZPIndex maps that position
            // to its config row, whose inumber becomes the amount and whose icon becomes the
            // reward id that RewardOver matches.
            iRewardID = Resutl + 1;
            Umeng.Analytics.Event("zhuanpanData", "Reward_" + Resutl);
            iRewardInumber = int.Parse(Singleton<DataManager>.Instance.dDatazhuanpan[GetZPIndex(iRewardID) + ""]["inumber"]);
            iRewardID = int.Parse(Singleton<DataManager>.Instance.dDatazhuanpan[GetZPIndex(iRewardID) + ""]["icon"]);
            //程序设置转盘的值，免得转不出来
            Sequence ts = DOTween.Sequence();
            iOverResult = Resutl;
          
            iOverResultiRewardID = iRewardID;
            iOverResultiRewardCount = iRewardInumber;

            //伪装 动画
            ZPStop();
            //停止灯光闪烁
            LevelSceneUI.action.LotterUIHongdian.SetActive(false);
            LevelSceneUI.action.LotterUIBtn.SetActive(false);


        }
    }

    private void ZPStop()
    {
        bFloat = false;
        ZPRotate2(true);
    }

    /// <summary>
    /// Loads today's click count, capped at 4, and reads the Type and money columns for it, so
    /// dDatazhuanpanMoney needs rows "0" to "4". It then saves the count plus one. In every shown
    /// path it returns true.
    /// </summary>
    public bool CheckZhuan()
    {
        this.iZhuanpanClickCount = Singleton<DataManager>.Instance.GetDBKey("DB_ZhuanpanClickCount" + sTime, 0);
        if (this.iZhuanpanClickCount > 4)
        {
            this.iZhuanpanClickCount = 4;
        }
        int key = int.Parse(Singleton<DataManager>.Instance.dDatazhuanpanMoney[this.iZhuanpanClickCount.ToString()]["Type"]);
        int num = int.Parse(Singleton<DataManager>.Instance.dDatazhuanpanMoney[this.iZhuanpanClickCount.ToString()]["money"]);

        this.iZhuanpanFreeCount -= 1;
        Singleton<DataManager>.Instance.SaveDBKey("DB_LvyeZhuanpan", this.iZhuanpanFreeCount);

        iZhuanpanClickCount = iZhuanpanClickCount + 1;
        Singleton<DataManager>.Instance.SaveDBKey("DB_ZhuanpanClickCount" + sTime, this.iZhuanpanClickCount);
        Umeng.Analytics.Event("zhuanpanData", "Shoufei" + (iZhuanpanClickCount));
        
        return true;
    }

    private IEnumerator Playmp3()
    {
        yield return new WaitForSeconds(3);
    }

    /// <summary>
    /// Runs a weighted draw that avoids slots already won today. The won zero-based slots are
    /// parsed from DB_ZhuanpanOldData, and the list is reset once all eight have been won.
    /// </summary>
    private int RandomQuanzhong()
    {
        //获得 当前已取得奖励

        List<int> IndexList = new List<int>();

        string res = Singleton<DataManager>.Instance.GetDBKey("DB_ZhuanpanOldData" + sTime, string.Empty);
        if (res != string.Empty)
        {
            if (res.LastIndexOf(',') >= 0)
            {
                for (int i = 0; i < res.Split(',').Length; i++)
                {
                    if (res.Split(',')[i] != string.Empty)
                    {
                        IndexList.Add(int.Parse(res.Split(',')[i]));
                    }
                }
            }
            else
            {
                IndexList.Add(int.Parse(res));
            }

        }

        if (IndexList.Count == 8)
        {
            //重新重新开始，每次过后，从新认为没有领取过任何奖励
            IndexList.Clear();
            Singleton<DataManager>.Instance.SaveDBKey("DB_ZhuanpanOldData" + sTime, string.Empty);
            res = string.Empty;
        }
        // CheckZhuan has already incremented the count, so a count of 5 wraps back to weight
        // column imax0.
        if (iZhuanpanClickCount > 4)
        {
            iZhuanpanClickCount = 0;
        }
        //获得集合
        List<int> WinRes = new List<int>();
        string key = "imax" + iZhuanpanClickCount;
        for (int i = 1; i <= 8; i++)
        {
            // A slot already won gets weight 1 instead of its configured weight, so it can still
            // be drawn and then rejected.
            int powcnt = int.Parse(Singleton<DataManager>.Instance.dDatazhuanpan[GetZPIndex(i) + ""][key]);
            for (int j = 0; j < IndexList.Count; j++)
            {
                if (i == IndexList[j] + 1)
                {
                    powcnt = 1;
                    break;
                }
            }
            WinRes.Add(powcnt);
        }

        int AllCount = 0;
        for (int j = 0; j < WinRes.Count; j++)
        {
            // Each slot covers weight + 1 consecutive values. Example: weights 3, 0, 5 cover 0–3,
            // 4 and 5–10, and a drawn Index of 6 selects the third slot.
            AllCount += WinRes[j] + 1;
        }
        int Index = UnityEngine.Random.Range(0, AllCount);

        AllCount = 0;
        for (int j = 0; j < WinRes.Count; j++)
        {
            AllCount += WinRes[j] + 1;
            if (Index < AllCount)
            {

                // With seven slots won, the draw result is ignored and j becomes the one slot not
                // yet won.
                if (IndexList.Count == 7)
                {
                    //随机到1个没有得到的
                    for (int fix = 0; fix < 8; fix++)
                    {
                        bool aaddde = true;
                        for (int cfix = 0; cfix < IndexList.Count; cfix++)
                        {
                            if (fix == IndexList[cfix])
                            {
                                aaddde = false;
                            }
                        }
                        if (aaddde)
                        {
                            j = fix;
                        }
                    }
                }
                else
                {
                    /// 防止重随
                    for (int i = 0; i < IndexList.Count; i++)
                    {
                        if (j == IndexList[i])
                        {
                            // Signals the caller to draw again.
                            return -1;
                        }
                    }
                }

                if (res == string.Empty)
                {
                    res = j.ToString();
                }
                else
                {
                    res = res + "," + j;
                }
                // Records the win so that later draws today treat this slot as taken.
                Singleton<DataManager>.Instance.SaveDBKey("DB_ZhuanpanOldData" + sTime, res);
                return j;
            }
        }

        return -1;
    }

    #endregion


    /// <summary>
    /// Ignored from the stop press until the reward has been granted.
    /// </summary>
    public override void OnS_CloseButton()
    {
        if (isgain)
        {
            base.OnS_CloseButton();
        }
    }

    public override void OnAd_Button()
    {

        // Windows editor and player builds call the video callback directly, with no ad shown.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            PayManager.pay.VideoCallBack();
        else
            PayManager.pay.showVideo();

    }

    /// <summary>
    /// The free first spin uses the same callback as a finished video, without playing one.
    /// </summary>
    public override void OnAdFree_Button()
    {
        PayManager.pay.VideoCallBack();
    }

    /// <summary>
    /// Records first use, so later opens show the ad button. It also hides the close button for the
    /// duration of the spin.
    /// </summary>
    public void ActivateTheLuckyDraw()
    {

        int kk = Singleton<DataManager>.Instance.GetDBKey("DB_ZhuanPanIsFirstUse", 0);
        if (kk == 0)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_ZhuanPanIsFirstUse", 1);
        }
        S_CloseButton.SetActive(false);
        AdFree_Button.SetActive(false);
        Ad_Button.SetActive(false);
        Stop_Button.SetActive(true);
        startRotate();
    }
}
