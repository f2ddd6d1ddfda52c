/*
 * A piggy bank panel: it shows stored gold against its thresholds, lets the player pay to break
 * it, and animates the pig with Spine. InitUI plays the appear animation, starts an idle loop,
 * draws the current state and subscribes to two EventRouter events; OnBtnClose removes both
 * handlers. m_isClick is a shared gate. It is false during the purchase sequence, which blocks
 * close and buy and ends the idle loop. The purchase coroutine pays out the gold, resets the bank,
 * reopens the gate and restarts the animations.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Spine;

public class GoldenPigPanel : GoldenPigPanelBase
{
	public static GoldenPigPanel panel;

    public GameObject m_effectBoom;                 //Touch 爆炸特效
    /// <summary>
    /// Particle effect turned on when a purchase succeeds; it is turned off on update and 4.5
    /// seconds into the purchase sequence.
    /// </summary>
    public GameObject m_effectLizi;

    /// <summary>
    /// While false, close and buy return early and WaitAppearAnimationEnd stops looping.
    /// </summary>
    private bool m_isClick = true;

    public override void InitUI()
    {
        panel = this;
        // Reinitializing resets the skeleton before the appear animation is set on track 0.
        detail.SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation.Initialize(true);
        detail.SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation.state.SetAnimation(0, "jinzhu_appear", false);
        StartCoroutine(WaitAppearAnimationEnd());
        // Draws the current state at once instead of waiting for an update event.
        this.EventGoldenPigUpdateHandle();
        Singleton<EventRouter>.Instance.AddEventHandler("LOBBY_GOLDENPIG_BUYSUCCEED", EventBuySucceedHandle);
        Singleton<EventRouter>.Instance.AddEventHandler("LOBBY_GOLDENPIG_UPDATE", EventGoldenPigUpdateHandle);
    }

    /// <summary>
    /// Called for each Spine event once EventBuySucceedHandle subscribes it; the "boom" event turns
    /// on the explosion effect.
    /// </summary>
    void State_Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.Data.name == "boom")
        {
            m_effectBoom.SetActive(true);
        }
    }

    public override void OnBtnClose()
    {
        if (!m_isClick)
        {
            return;
        }
        // Both handlers are removed before closing, so later router events no longer call into
        // this panel.
        Singleton<EventRouter>.Instance.RemoveEventHandler("LOBBY_GOLDENPIG_BUYSUCCEED", EventBuySucceedHandle);
        Singleton<EventRouter>.Instance.RemoveEventHandler("LOBBY_GOLDENPIG_UPDATE", EventGoldenPigUpdateHandle);
        UI.Instance.ClosePanel(true, false, false);
    }

    public override void OnBtnBuy()
    {
        if (!m_isClick)
        {
            return;
        }
        // Buying requires the stored gold to have reached the minimum. On Windows the success
        // handler runs without payment, on Android the purchase starts, and on any other platform
        // nothing happens.
        if (Singleton<PlayerDataManager>.Instance.GoldenPigGoldCount >= Singleton<PlayerDataManager>.Instance.GoldenPigCanMinGoldCount)
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
            {
                this.EventBuySucceedHandle();
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                PayManager.pay.Pay("Piggybank_299");
            }
        }
    }

    private void EventGoldenPigUpdateHandle()
    {
        this.m_effectBoom.SetActive(false);
        this.m_effectLizi.SetActive(false);
        int num = Singleton<PlayerDataManager>.Instance.GoldenPigCanMinGoldCount - Singleton<PlayerDataManager>.Instance.GoldenPigGoldCount;
        detail.GoldCount_Text.transform.parent.gameObject.SetActive(true);
        this.OnRefreshClaimButton();
        // Example: 120 stored gold and a maximum of 500 display as "120/500".
        detail.GoldCount_Text.text = Singleton<PlayerDataManager>.Instance.GoldenPigGoldCount.ToString() + "/" + Singleton<PlayerDataManager>.Instance.GoldenPigMaxGoldCount;

        // Both price labels show the "money" entry of the pay table row for the product.
        detail.Rmb_Text.text = "$" + Singleton<DataManager>.Instance.dDataPayGold["Piggybank_299"]["money"];
        detail.NoRmb_Text.text = "$" + Singleton<DataManager>.Instance.dDataPayGold["Piggybank_299"]["money"];

        // Exactly one info line shows: Info2 while the bank is below its maximum, Info1 once it is
        // at or above the maximum.
        detail.Info2_Text.gameObject.SetActive(Singleton<PlayerDataManager>.Instance.GoldenPigMaxGoldCount > Singleton<PlayerDataManager>.Instance.GoldenPigGoldCount);
        detail.Info1_Text.gameObject.SetActive(Singleton<PlayerDataManager>.Instance.GoldenPigMaxGoldCount <= Singleton<PlayerDataManager>.Instance.GoldenPigGoldCount);

        this.detail.Info1_Text.text = Singleton<DataManager>.Instance.dDataLanguage["Piggyremark2"][DataManager.Language];

        string str = Singleton<DataManager>.Instance.dDataLanguage["Piggyremark1"][DataManager.Language];
        // The minimum gold count is formatted into the Piggyremark1 text.
        str = string.Format(str, Singleton<PlayerDataManager>.Instance.GoldenPigCanMinGoldCount);
        this.detail.Info2_Text.text = str;

    }

    private void OnRefreshClaimButton()
    {
        // Below the minimum, the claimed image and NoRmb text show; at or above it, the Unclaimed
        // image and Rmb text show. Example: a minimum of 300 and 250 stored shows the claimed
        // image.
        this.detail.claimed_Image.gameObject.SetActive(Singleton<PlayerDataManager>.Instance.GoldenPigCanMinGoldCount > Singleton<PlayerDataManager>.Instance.GoldenPigGoldCount);
        this.detail.Unclaimed_Image.gameObject.SetActive(Singleton<PlayerDataManager>.Instance.GoldenPigCanMinGoldCount <= Singleton<PlayerDataManager>.Instance.GoldenPigGoldCount);
        this.detail.NoRmb_Text.gameObject.SetActive(Singleton<PlayerDataManager>.Instance.GoldenPigCanMinGoldCount > Singleton<PlayerDataManager>.Instance.GoldenPigGoldCount);
        this.detail.Rmb_Text.gameObject.SetActive(Singleton<PlayerDataManager>.Instance.GoldenPigCanMinGoldCount <= Singleton<PlayerDataManager>.Instance.GoldenPigGoldCount);
    }

    private void EventBuySucceedHandle()
    {
        this.m_isClick = false;
        this.m_effectLizi.SetActive(true);
        detail.GoldCount_Text.transform.parent.gameObject.SetActive(false);
        this.detail.claimed_Image.gameObject.SetActive(true);
        this.detail.NoRmb_Text.gameObject.SetActive(true);
        this.detail.Unclaimed_Image.gameObject.SetActive(false);
        this.detail.Rmb_Text.gameObject.SetActive(false);
        // Hooks State_Event so that the explosion effect starts on the purchase animation's "boom"
        // event.
        detail.SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation.state.Event += State_Event;
        detail.SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation.state.ClearTracks();
        detail.SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation.state.SetAnimation(0, "jinzhu_goumai", false);
        StartCoroutine(WaitGouMainAniamtionEnd());
    }

    /// <summary>
    /// Replays the static animation every 2 seconds while m_isClick is true. After a purchase the
    /// loop exits at its next check, and WaitGouMainAniamtionEnd starts it again.
    /// </summary>
    IEnumerator WaitAppearAnimationEnd()
    {
        yield return new WaitForSeconds(2f);
        while (m_isClick)
        {
            detail.SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation.state.ClearTracks();
            detail.SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation.state.SetAnimation(0, "jinzhu_static", false);
            yield return new WaitForSeconds(2f);
        }
    }

    IEnumerator WaitGouMainAniamtionEnd()
    {
        // The reward is sent at 4.5 seconds, before GoldenPigReset, so it uses the stored amount;
        // the reset follows 2.2 seconds later.
        yield return new WaitForSeconds(4.5f);
        this.m_effectBoom.SetActive(false);
        this.m_effectLizi.SetActive(false);
        MapController.controller.SendReward(6, Singleton<PlayerDataManager>.Instance.GoldenPigGoldCount);
        yield return new WaitForSeconds(2.2f);
        Singleton<PlayerDataManager>.Instance.GoldenPigReset();
        this.m_isClick = true;
        detail.SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation.Initialize(true);
        detail.SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation.state.SetAnimation(0, "jinzhu_appear", false);
        StartCoroutine(WaitAppearAnimationEnd());
    }

}
