/*
 * Shows the level reward box: from two PlayerDataManager counters it either shows how many more
 * boxes are needed or opens the box and plays out six random rewards. InitUI sets the fixed slot
 * positions and calls EventLevelBoxUpdateHandle, which picks the branch. The opening branch runs
 * InitClaimedPanel, which rolls the rewards into the parallel lists Ltype and LNum, prepares
 * hidden item views and hooks the Spine box animation. Each light_star1 animation event then
 * reveals one item, flies it to its slot and grants its reward. m_isClick blocks all three
 * continue and close buttons until the last reward is granted.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

//宝箱奖励界面
public class LevelBoxPanel : LevelBoxPanelBase
{
    /// <summary>
    /// Static reference to the most recently initialized instance, set in InitUI.
    /// </summary>
    public static LevelBoxPanel panel;

    string m_cacheStr1;
    string m_cacheStr2;

    /// <summary>
    /// Reward types for the current opening; LNum holds the count at the same index and m_propItems
    /// the view at the same index.
    /// </summary>
    List<int> Ltype;
    List<int> LNum;
    List<int> m_numberList;
    Tweener m_tweener;
    /// <summary>
    /// Local target positions for the six reward slots, filled in InitUI as two rows of three;
    /// reward i flies to entry i.
    /// </summary>
    List<Vector3> m_propPostions;
    /// <summary>
    /// Reward item views cloned from the PropItem_Button template, kept between openings and reused
    /// by index.
    /// </summary>
    List<GameObject> m_propItems;
    public GameObject fx_baoxiang_star;
    public GameObject fx_baoxiang_light;
    public GameObject fx_guanka_baoxiang;
    /// <summary>
    /// m_awardCount is how many rewards are still to be revealed and m_awardIndex how many have
    /// been; InitClaimedPanel resets them to 6 and 0.
    /// </summary>
    private int m_awardCount;
    private int m_awardIndex;
    /// <summary>
    /// While false, the continue and close buttons do nothing; it is false from the start of an
    /// opening until the last reward's tween completes.
    /// </summary>
    private bool m_isClick;

    /// <summary>
    /// Pool of finished light effect clones, reused by later reveals instead of instantiating new
    /// ones.
    /// </summary>
    List<GameObject> m_fx_baoxiang_lightObjects;
    public override void InitUI()
    {
        panel = this;
        Ltype = new List<int>();
        LNum = new List<int>();
        m_numberList = new List<int>();
        m_fx_baoxiang_lightObjects = new List<GameObject>();
        m_propItems = new List<GameObject>();
        m_propPostions = new List<Vector3>();

        // The row at y 400 takes rewards 1 to 3 and the row at y 250 rewards 4 to 6, each at x
        // -170, 0 and 170.
        m_propPostions.Add(new Vector3(-170, 400, 0));
        m_propPostions.Add(new Vector3(0, 400, 0));
        m_propPostions.Add(new Vector3(170, 400, 0));
        m_propPostions.Add(new Vector3(-170, 250, 0));
        m_propPostions.Add(new Vector3(0, 250, 0));
        m_propPostions.Add(new Vector3(170, 250, 0));

        fx_baoxiang_light.SetActive(false);
        fx_guanka_baoxiang.SetActive(false);
        fx_baoxiang_star.SetActive(false);
        // Set true here so the unclaimed branch leaves the buttons usable;
        // EventLevelBoxUpdateHandle turns it off when an opening starts.
        m_isClick = true;

        // 领取
        detail.Unclaimed_Image.gameObject.SetActive(Singleton<PlayerDataManager>.Instance.LevelBoxClaimedLevelCount > Singleton<PlayerDataManager>.Instance.LevelBoxLevelCount);
        // 已领取
        detail.Claimed_Image.gameObject.SetActive(Singleton<PlayerDataManager>.Instance.LevelBoxClaimedLevelCount <= Singleton<PlayerDataManager>.Instance.LevelBoxLevelCount);

        EventLevelBoxUpdateHandle();
    }

    /// <summary>
    /// Spine event handler attached in InitClaimedPanel; only light_star1 events act, and only
    /// while rewards are left, so one event reveals one reward.
    /// </summary>
    private void State_Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.Data.name == "light_star1" && m_awardCount > 0)
        {
            GameObject go = null;
            // Takes a light effect from the pool if one is free, otherwise clones the template
            // under the same parent.
            if (m_fx_baoxiang_lightObjects.Count > 0)
            {
                go = m_fx_baoxiang_lightObjects[m_fx_baoxiang_lightObjects.Count - 1];
                m_fx_baoxiang_lightObjects.RemoveAt(m_fx_baoxiang_lightObjects.Count - 1);
            }
            else
            {
                go = GameObject.Instantiate(fx_baoxiang_light, new Vector3(0, 0, 0), Quaternion.identity, fx_baoxiang_light.transform.parent);
            }
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.SetActive(true);
            m_awardCount--;
            // After the increment, m_awardIndex - 1 is the zero-based index of the reward being
            // revealed: the first event uses index 0, the sixth index 5.
            m_awardIndex++;
    
            // The item starts just above the box centre and moves linearly to its slot in 0.25
            // seconds.
            m_propItems[m_awardIndex - 1].transform.localPosition = new Vector3(0, 30, 0);
            m_propItems[m_awardIndex - 1].SetActive(true);
            m_tweener = m_propItems[m_awardIndex - 1].transform.DOLocalMove(m_propPostions[m_awardIndex - 1], 0.25f);
            m_tweener.SetEase(Ease.Linear);
            m_tweener.OnComplete(delegate ()
            {
                go.SetActive(false);
                m_fx_baoxiang_lightObjects.Add(go);

                // When no rewards are left, the box state is reset through LevelBoxReset and the
                // buttons are unlocked.
                if (m_awardCount <= 0)
                {
                    Singleton<PlayerDataManager>.Instance.LevelBoxReset();
                    m_isClick = true;
                }
                // After the sound, the reward is granted by type: 1 to 5 and 9 to 11 go to
                // SendRewardSkill with a skill kind, 6 adds gold, 7 adds power and refreshes the
                // level scene UI, and 8 and 14 go to AddLoveInfinite at 0.5 and 1 per count.
                SoundController.Sound.playNow("reward");
                //移除任意道具当前关卡绳子
                if (Ltype[m_awardIndex - 1] == 1)
                {
                    Singleton<UserManager>.Instance.SendRewardSkill(0, LNum[m_awardIndex - 1], Put_SkillType.skill_spoon);
                }
                //还原任意活动小兔
                if (Ltype[m_awardIndex - 1] == 2)
                {
                    Singleton<UserManager>.Instance.SendRewardSkill(0, LNum[m_awardIndex - 1], Put_SkillType.skill_xipai);
                }
                //移除任意糖块怪兽
                if (Ltype[m_awardIndex - 1] == 3)
                {
                    Singleton<UserManager>.Instance.SendRewardSkill(0, LNum[m_awardIndex - 1], Put_SkillType.skill_brush);
                }
                //检测并消除特定面积糖果
                if (Ltype[m_awardIndex - 1] == 4)
                {
                    Singleton<UserManager>.Instance.SendRewardSkill(0, LNum[m_awardIndex - 1], Put_SkillType.skill_dropper);
                }
                //移除双格糖果
                if (Ltype[m_awardIndex - 1] == 5)
                {
                    Singleton<UserManager>.Instance.SendRewardSkill(0, LNum[m_awardIndex - 1], Put_SkillType.skill_cream);
                }
                //获得金币
                if (Ltype[m_awardIndex - 1] == 6)
                {
                    Singleton<UserManager>.Instance.addGold(LNum[m_awardIndex - 1]);
                }
                //获得体力
                if (Ltype[m_awardIndex - 1] == 7)
                {
                    Singleton<UserManager>.Instance.addPower(LNum[m_awardIndex - 1], true);
                    LevelSceneUI.action.RefreshUI();
                }
                //获得爱心
                if (Ltype[m_awardIndex - 1] == 8)
                {
                    Singleton<UserManager>.Instance.AddLoveInfinite(0.5f * LNum[m_awardIndex - 1]);
                }

                if (Ltype[m_awardIndex - 1] == 9)
                {
                    Singleton<UserManager>.Instance.SendRewardSkill(0, LNum[m_awardIndex - 1], Put_SkillType.play1);
                }
                if (Ltype[m_awardIndex - 1] == 10)
                {
                    Singleton<UserManager>.Instance.SendRewardSkill(0, LNum[m_awardIndex - 1], Put_SkillType.play2);
                }
                if (Ltype[m_awardIndex - 1] == 11)
                {
                    Singleton<UserManager>.Instance.SendRewardSkill(0, LNum[m_awardIndex - 1], Put_SkillType.play3);
                }
                if (Ltype[m_awardIndex - 1] == 14)
                {
                    Singleton<UserManager>.Instance.AddLoveInfinite(1 * LNum[m_awardIndex - 1]);
                }
            });
        }
    }

    #region 切片事件

    /// <summary>
    /// Each of the three button handlers returns without closing while m_isClick is false.
    /// </summary>
    public override void OnS_BtnUnclaimedContinue()
    {
        Debug.Log("OnS_BtnUnclaimedContinue 1111111111111      " + m_isClick);
        if (!m_isClick)
        {
            return;
        }
        base.OnS_BtnUnclaimedContinue();
        UI.Instance.ClosePanel();
    }

    public override void OnS_BtnClaimedContinue()
    {
        Debug.Log("OnS_BtnClaimedContinue 1111111111111      " + m_isClick);
        if (!m_isClick)
        {
            return;
        }
        base.OnS_BtnClaimedContinue();
        // The claimed buttons also hide the light and box effects before closing.
        fx_baoxiang_light.SetActive(false);
        fx_guanka_baoxiang.SetActive(false);
        UI.Instance.ClosePanel();
    }

    public override void OnS_BtnClaimedClose()
    {
        Debug.Log("OnS_BtnClaimedClose 1111111111111      " + m_isClick);
        if (!m_isClick)
        {
            return;
        }
        base.OnS_BtnClaimedClose();
        fx_baoxiang_light.SetActive(false);
        fx_guanka_baoxiang.SetActive(false);
        UI.Instance.ClosePanel();
    }

    #endregion

    public override void OnExit()
    {
        base.OnExit();
        // Tells listeners through the event router that the box panel has closed.
        Singleton<EventRouter>.Instance.BroadCastEvent("LOBBY_LEVELBOX_CLOSE");
    }

    #region 事件监听处理

    private void EventLevelBoxUpdateHandle()
    {
        if(Singleton<PlayerDataManager>.Instance.LevelBoxClaimedLevelCount > Singleton<PlayerDataManager>.Instance.LevelBoxLevelCount)
        {
            // The gap between the two counters goes into the texts through string.Format; for
            // example 5 and 3 give a tip of 2.
            int tip = Singleton<PlayerDataManager>.Instance.LevelBoxClaimedLevelCount - Singleton<PlayerDataManager>.Instance.LevelBoxLevelCount;

            // 未领取

            //获得"+count+"个关卡宝箱后解锁"
            m_cacheStr1 = Singleton<DataManager>.Instance.dDataLanguage["Levelrewardremark"][DataManager.Language];
            m_cacheStr1 = string.Format(m_cacheStr1, tip);
            detail.Info_Text.text = m_cacheStr1;
            // 已免费获得"+count+"个关卡宝箱
            m_cacheStr1 = Singleton<DataManager>.Instance.dDataLanguage["Levelrewardtitle"][DataManager.Language];
            m_cacheStr1 = string.Format(m_cacheStr1, tip);
            detail.UnclaimedTitle_Text.text = m_cacheStr1;
            //Ok
            m_cacheStr1 = Singleton<DataManager>.Instance.dDataLanguage["ExitBtn2"][DataManager.Language];
            m_cacheStr1 = string.Format(m_cacheStr1, tip);
            detail.UnclaimedContinueText_Text.text = m_cacheStr1;

          

            m_isClick = true;
        }
        else
        {
            // 已领取
            Debug.Log("EventLevelBoxUpdateHandle  11111111111111111111111");
            // Locks the buttons before the rewards start playing; State_Event unlocks them after
            // the sixth.
            m_isClick = false;
            // Ok
            m_cacheStr1 = Singleton<DataManager>.Instance.dDataLanguage["ExitBtn2"][DataManager.Language];

            detail.ClaimedContinueText_Text.text = m_cacheStr1;
            InitClaimedPanel();
        }
    }

    private void InitClaimedPanel()
    {
        fx_baoxiang_light.SetActive(false);
        fx_guanka_baoxiang.SetActive(false);
        fx_baoxiang_star.SetActive(true);
        LNum.Clear();
        Ltype.Clear();
        // 奖励恢复 6 个
        m_numberList.Clear();

        m_awardIndex = 0;
        // Six rewards are rolled below, one for each of the six entries in m_propPostions.
        m_awardCount = 6;
        int index = 0;

        // Candidate pool for the last reward: the eight skill types. Each type picked below is
        // removed, so the last reward differs from the others.
        List<int> temp = new List<int>();
        temp.Add(1);
        temp.Add(2);
        temp.Add(3);
        temp.Add(4);
        temp.Add(5);
        temp.Add(9);
        temp.Add(10);
        temp.Add(11);

        //金币
        Ltype.Add(6);
        // Random.Range with int bounds excludes the upper bound, so gold is 5, 10 or 15.
        index = UnityEngine.Random.Range(1, 4);
        LNum.Add(index * 5);
        //爱心
        Ltype.Add(14);
        LNum.Add(1);
        //游戏界面道具
        index = UnityEngine.Random.Range(9, 12);
        temp.Remove(index);
        Ltype.Add(index);
        LNum.Add(1);
        //任意道具
        List<int> temp2 = new List<int>();
        temp2.Add(1);
        temp2.Add(2);
        temp2.Add(3);
        temp2.Add(4);
        temp2.Add(5);
        index = UnityEngine.Random.Range(0, temp2.Count);
        temp.Remove(temp2[index]);
        Ltype.Add(temp2[index]);
        temp2.RemoveAt(index);
        LNum.Add(1);
        index = UnityEngine.Random.Range(0, temp2.Count);
        temp.Remove(temp2[index]);
        Ltype.Add(temp2[index]);
        temp2.RemoveAt(index);
        LNum.Add(1);
        // temp now holds five types; for example, picks of 10, 3 and 1 leave 2, 4, 5, 9 and 11 to
        // choose from.
        index = UnityEngine.Random.Range(0, temp.Count);
        Ltype.Add(temp[index]);
        LNum.Add(1);

        int count = Ltype.Count;
        // Reuses existing item views by index and clones more only when fewer than six exist;
        // every view starts hidden until its reveal.
        for (int i = 0; i < count; i++)
        {
            GameObject go = null;
            if (m_propItems.Count > i)
            {
                go = m_propItems[i];

            }
            else
            {
                go = GameObject.Instantiate(detail.PropItem_Button.gameObject, new Vector3(0, 0, 0), Quaternion.identity, detail.Prop_GridLayoutGroup.transform);
                m_propItems.Add(go);
            }
            go.SetActive(false);
            go.transform.Find("PropIcon").GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + Ltype[i], 284, 200);
            go.transform.Find("PropCount").GetComponent<Text>().text = "X" + LNum[i];
        }

        // Reinitializes the box skeleton, subscribes State_Event and then shows the box object, so
        // its animation drives the reveals.
        detail.SpineGameObjectfx_guanka_baoxiang_SkeletonAnimation.Initialize(true);
        detail.SpineGameObjectfx_guanka_baoxiang_SkeletonAnimation.state.Event += State_Event;
        fx_guanka_baoxiang.SetActive(true);

    }

    IEnumerator WaitClick()
    {
        yield return new WaitForSeconds(7.5f);
        m_isClick = true;
    }

    #endregion
}
