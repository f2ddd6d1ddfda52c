/*
 * One slot of the twelve-slot weekly challenge list. Init reads this slot's claim flags and its
 * reward string for the current week, then shows one of four states: progress, claimable, base
 * claimed with an ad bonus offered, or fully claimed. Reward claims the base reward, refreshes
 * this slot and the next one, and grants items through SendReward. RewardAdFree stores the slot
 * index in DataManager.ChallengeIndex before the video, because RewardAdFreeCallBack reads it back
 * to decide which slot's rewards to send.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Challenge2Btn : MonoBehaviour
{
    public GameObject progressObj;
    public Image progressImg;
    public Text progressText;

    public GameObject icon1;
    public Image icon1_img;
    public Text icon1_Text;

    public GameObject icon2;
    public Image icon2_img1;
    public Text icon2_Text1;
    public Image icon2_img2;
    public Text icon2_Text2;

    /// <summary>
    /// Overwritten by every Init call, so it refers to the slot initialised last.
    /// </summary>
    public static Challenge2Btn action;

    public GameObject rewardIcon;
    public GameObject rewardBtn;
    public GameObject rewardAdFreeBtn;
    public GameObject imageGet;
    public Text titleText;

    /// <summary>
    /// One reward entry: type picks the item and its icon sprite, num is the count.
    /// </summary>
    public struct RewardNum
    {
        public int type;
        public int num;
    }
    /// <summary>
    /// Mirror the persisted keys db_Challenge2_reward_&lt;index&gt; and
    /// db_Challenge2_rewardAds_&lt;index&gt;, which are set to 1 when claimed.
    /// </summary>
    public bool isReward;
    public bool isRewardAds;

    public GameObject libao;

    /// <summary>
    /// index is the 1-based slot number; week selects the reward column, e.g. week 2 reads
    /// "reward2".
    /// </summary>
    int week = 1;
    int index = 1;
    List<RewardNum> rewardList = new List<RewardNum>();
    public void Init(int index, int week)
    {
        this.index = index;
        this.week = week;
        action = this;
        // Init runs again on the same slot after claims and weekly resets, so without clearing,
        // the entries would pile up.
        rewardList.Clear();
        int k1 = DataManager.Instance.GetDBKey("db_Challenge2_reward_" + index, 0);
        int k2 = DataManager.Instance.GetDBKey("db_Challenge2_rewardAds_" + index, 0);
        isReward = false;
        isRewardAds = false;
        if (k1 == 1)
        {
            isReward = true;
        }
        if (k2 == 1)
        {
            isRewardAds = true;
        }
        // Entries are separated by '|' and each has the form "type#num", so "3#2|5#1" yields type
        // 3 x2 and type 5 x1.
        var s1 = DataManager.Instance.dDataChallenge2[index.ToString()]["reward" + week];
        var num = s1.Split('|').Length;
        for(int i = 0; i < num; i++)
        {
            RewardNum r = new RewardNum();
            r.type = int.Parse(s1.Split('|')[i].Split('#')[0]);
            r.num = int.Parse(s1.Split('|')[i].Split('#')[1]);
            rewardList.Add(r);
        }
        // Not yet claimed: compare the progress counter with the goal in the "num" column.
        if (!isReward)
        {
            var num2 = float.Parse(DataManager.Instance.dDataChallenge2[index.ToString()]["num"]);
            float   key = 0;
            // The type column picks which shared counter measures progress; the counters are
            // common to all slots and are cleared by Challenge2Panel.reset. Any other type leaves
            // key at 0.
            var type2 = int.Parse(DataManager.Instance.dDataChallenge2[index.ToString()]["type"]);
            if (type2 == 1)
            {
                key = DataManager.Instance.GetDBKey("db_Challenge2_level_",0);
            }
            else if(type2 == 2)
            {
                key = DataManager.Instance.GetDBKey("db_Challenge2_start_", 0);
            }
            else if(type2 == 3)
            {
                key = DataManager.Instance.GetDBKey("db_Challenge2_useGold_", 0);
            }
            else if(type2 == 4)
            {
                // Read through the float overload, matching reset, which saves this key as 0f.
                key = DataManager.Instance.GetDBKey("db_Challenge2_pay_", 0f);
            }
            // Example: key 3 and goal 5 show "3/5" with the bar filled to 0.6.
            if (key < num2)
            {
                rewardIcon.SetActive(true);
                icon1.SetActive(false);
                icon2.SetActive(false);
                rewardBtn.SetActive(false);
                rewardAdFreeBtn.SetActive(false);
                imageGet.SetActive(false);
                titleText.gameObject.SetActive(true);
                progressObj.SetActive(true);
                progressText.text = key + "/" + num2 ;
                titleText.text = DataManager.Instance.dDataChallenge2[index.ToString()]["text"];
                progressImg.fillAmount = key / num2;
                libao.SetActive(false);
            }
            else
            {
                // Goal reached: hide the progress and show the gift and the claim button.
                rewardIcon.SetActive(true);
                icon1.SetActive(false);
                icon2.SetActive(false);
                libao.SetActive(true);
                rewardAdFreeBtn.SetActive(false);
                imageGet.SetActive(false);
                rewardBtn.SetActive(true);
                titleText.gameObject.SetActive(false);
                progressObj.SetActive(false);
            }
        }
        else
        {
            // Base reward claimed but the ad bonus not yet taken: show the reward icons and the ad
            // button.
            if (isReward && !isRewardAds)
            {
                rewardIcon.SetActive(false);
                // Only one or two entries are displayed; with more than two, only the first two
                // are shown.
                if (rewardList.Count == 1)
                {
                    icon1.SetActive(true);
                    icon2.SetActive(false);
                    icon1_img.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + rewardList[0].type, 284, 200);
                    icon1_Text.text = "x" + rewardList[0].num;
                }
                else
                {
                    icon1.SetActive(false);
                    icon2.SetActive(true);
                    icon2_img1.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + rewardList[0].type, 284, 200);
                    icon2_Text1.text = "x" + rewardList[0].num;
                    icon2_img2.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + rewardList[1].type, 284, 200);
                    icon2_Text2.text = "x" + rewardList[1].num;
                }
                rewardBtn.SetActive(false);
                rewardAdFreeBtn.SetActive(true);
                imageGet.SetActive(false);
                titleText.gameObject.SetActive(false);
                progressObj.SetActive(false);
            }
            else
            {
                // Both rewards claimed: keep the icons, show the got marker and hide every button.
                if (rewardList.Count == 1)
                {
                    icon1.SetActive(true);
                    icon2.SetActive(false);
                    icon1_img.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + rewardList[0].type, 284, 200);
                    icon1_Text.text = "x" + rewardList[0].num;
                }
                else
                {
                    icon1.SetActive(false);
                    icon2.SetActive(true);
                    icon2_img1.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + rewardList[0].type, 284, 200);
                    icon2_Text1.text = "x" + rewardList[0].num;
                    icon2_img2.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + rewardList[1].type, 284, 200);
                    icon2_Text2.text = "x" + rewardList[1].num;
                }
                rewardIcon.SetActive(false);
                rewardBtn.SetActive(false);
                rewardAdFreeBtn.SetActive(false);
                imageGet.SetActive(true);
                titleText.gameObject.SetActive(false);
                progressObj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Slot n can be claimed only after slot n-1; btn2List is 0-based, so index-2 is the previous
    /// slot. Otherwise the guide image is shown and nothing is saved.
    /// </summary>
    public void Reward()
    {

        if(index > 1 && !Challenge2Panel.panel.btn2List[index-2].isReward)
        {
            Challenge2Panel.panel.ShowGuid();
            return;
        }
        SoundController.Sound.playNow("button");
        DataManager.Instance.SaveDBKey("db_Challenge2_reward_"+index,1);
        // Re-running Init moves this slot to the ad-bonus state.
        Init(index,week);
        // btn2List[index] is the next slot in the 0-based list; slot 12 has no successor.
        if(index < 12)
        {
            Challenge2Panel.panel.btn2List[index].Init(index + 1, week);
        }
        ShowReward();
    }

    public void ShowReward()
    {
        SendReward();
    }
    /// <summary>
    /// ChallengeIndex is set first because the callback reads it rather than this instance's index.
    /// </summary>
    public void RewardAdFree()
    {
        DataManager.Instance.ChallengeIndex = index;
        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            PayManager.pay.VideoCallBack("Challenge2");
        }
        else
        {
            PayManager.pay.showVideo("Challenge2");
        }
    }
    /// <summary>
    /// Saves the ad flag for the stored index, rebuilds every slot, then sends the rewards of
    /// btn2List[ChallengeIndex-1], so it works whichever instance receives the call.
    /// </summary>
    public void RewardAdFreeCallBack()
    {
        DataManager.Instance.SaveDBKey("db_Challenge2_rewardAds_" + DataManager.Instance.ChallengeIndex, 1);
        Challenge2Panel.panel.InitGameObj();
        Challenge2Panel.panel.btn2List[DataManager.Instance.ChallengeIndex - 1].SendReward();
    }
    /// <summary>
    /// Grants every entry through MapController and gathers parallel type and count lists for the
    /// prop popup, then refreshes the level scene UI. The same entries are granted for the base
    /// claim and for the ad bonus.
    /// </summary>
    public void SendReward()
    {
        List<int> list = new List<int>();
        List<int> list2 = new List<int>();
        for (int i = 0; i < rewardList.Count; i++)
        {
            list.Add(rewardList[i].type);
            list2.Add(rewardList[i].num);
            MapController.controller.SendReward(rewardList[i].type, rewardList[i].num);
        }
        BaseUIAnimation.action.ShowProp(list, list2, Challenge2Panel.panel.gameObject);
        LevelSceneUI.action.RefreshUI();
    }

}
