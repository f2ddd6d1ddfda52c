/*
 * Shows the booster won after a level: a Spine box animation plays, and its "use" event reveals
 * the claim button and the booster icon for DataManager.FreeDropsID. The icon is reparented into
 * the game panel next to the matching skill button and placed high above it. Clicking claim tweens
 * the icon down onto that button while shrinking it, and closes this UI at once. When the tween
 * ends, Unskill hands the booster to GamePanelUI and opens the win screen. action holds the latest
 * instance.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;

public class UnlookUI : BaseUI
{
    public static UnlookUI action;
    public GameObject SkillBox_ui_box_panelObj;
    public GameObject ClaimBtn;
    public GameObject SkillImg;
    public GameObject SkillImgS;
    public Text btnText;
    /// <summary>
    /// Booster id, from 1 to 5, overwritten in OnStart. A value outside 1 to 5 matches no slot, so
    /// the icon is never moved and Unskill is never reached.
    /// </summary>
    int index = 1;
    public override EnumUIType GetUIType()
    {
        return EnumUIType.UnlookUI;
    }
    public override void OnStart()
    {      
        SoundController.Sound.playNow("reward");
        action = this;
        index = Singleton<DataManager>.Instance.FreeDropsID;
        // Both stay hidden until the Spine "use" event reveals them.
        ClaimBtn.SetActive(false);
        SkillImg.SetActive(false);
        SkeletonGraphic spinePlayer = SkillBox_ui_box_panelObj.GetComponent<SkeletonGraphic>();
        spinePlayer.AnimationState.SetAnimation(0, "add", false);
        spinePlayer.AnimationState.Event += AnimationState_Event;

        if (InitGame.isChina)
        {
            // Replaces the button label with a fixed string when InitGame.isChina is set.
            btnText.text = "领取";
        }
    }

    private void AnimationState_Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.Data.Name == "use")
        {
            ClaimBtn.SetActive(true);
            // The sprite path is built from the id, e.g. id 3 loads Img/ShowIcon/boosters_icon_3,
            // with 284 and 200 passed to Util.
            SkillImg.GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + index, 284, 200);
            // Ids do not map to slots in order: 1 goes to Skill1_Btn, 2 to Skill4_Btn, 3 to
            // Skill3_Btn, 4 to Skill2_Btn and 5 to Skill5_Btn. MoveIE and ClickReward repeat this
            // mapping, so all three must change together.
            if (index == 1)
            {
                // Passing false keeps the local transform values, so the localPosition set below
                // is measured in the slot parent's space.
                SkillImg.transform.SetParent(GamePanelUI.action.Skill1_Btn.transform.parent.transform, false);
            }
            if (index == 2)
            {
                SkillImg.transform.SetParent(GamePanelUI.action.Skill4_Btn.transform.parent.transform, false);
            }
            if (index == 3)
            {
                SkillImg.transform.SetParent(GamePanelUI.action.Skill3_Btn.transform.parent.transform, false);
            }
            if (index == 4)
            {
                SkillImg.transform.SetParent(GamePanelUI.action.Skill2_Btn.transform.parent.transform, false);
            }
            if (index == 5)
            {
                SkillImg.transform.SetParent(GamePanelUI.action.Skill5_Btn.transform.parent.transform, false);
            }

            SkillImg.transform.localPosition = new Vector3(0, 1000, 0);
            SkillImg.SetActive(true);
        }
    }

    /// <summary>
    /// Does the same reveal without Spine. After 0.7 seconds it shows the claim button and places
    /// the icon 850 units above the slot instead of 1000.
    /// </summary>
    public IEnumerator MoveIE()
    {
        yield return new WaitForSeconds(0.7f);
        ClaimBtn.SetActive(true);
        SkillImg.GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + index, 284, 200);
        if (index == 1)
        {
            SkillImg.transform.SetParent(GamePanelUI.action.Skill1_Btn.transform.parent.transform,false);
        }
        if (index == 2)
        {
            SkillImg.transform.SetParent(GamePanelUI.action.Skill4_Btn.transform.parent.transform,false);
        }
        if (index == 3)
        {
            SkillImg.transform.SetParent(GamePanelUI.action.Skill3_Btn.transform.parent.transform, false);
        }
        if (index == 4)
        {
            SkillImg.transform.SetParent(GamePanelUI.action.Skill2_Btn.transform.parent.transform, false);
        }
        if (index == 5)
        {
            SkillImg.transform.SetParent(GamePanelUI.action.Skill5_Btn.transform.parent.transform,false);
        }

        SkillImg.transform.localPosition = new Vector3(0, 850, 0);
        SkillImg.SetActive(true);
    }

    #region 技能飞到关卡
    /// <summary>
    /// The parameter hides the index field; ClickReward passes the field's value. After
    /// GamePanelUI.unSkill runs, the flying icon is hidden.
    /// </summary>
    public void Unskill(int index)
    {
        GamePanelUI.action.unSkill(index);
        SkillImg.SetActive(false);

        // With InitGame.isChina set, the WinChina panel opens. Otherwise PassLevel plays its win
        // animation, and if no PassLevel instance exists, nothing follows.
        if (InitGame.isChina)
        {
            UI.Instance.OpenPanel(UIPanelType.WinChina, null);
        }
        else
        {
            if (PassLevel.action != null)
            {
                PassLevel.action.PlayWinAnim();
            }
        }
    }
    #endregion

    protected override void OnAwake()
    {
        // Draws this canvas through the game's main camera in screen-space-camera mode, and sets
        // this before base.OnAwake runs.
        Canvas panel = transform.GetComponent<Canvas>();
        panel.renderMode = RenderMode.ScreenSpaceCamera;
        panel.worldCamera = GameLogic.action.mainCameraS.GetComponent<Camera>();
        base.OnAwake();
    }
    protected override void OnRelease()
    {
    }


    //点击奖励   
    public void ClickReward()
    {
        Destroy(SkillImgS);
        if (index == 1)
        {
            // DOMove uses the button's world position, so the icon lands on the button whatever
            // parent space it sits in.
            SkillImg.transform.DOMove(GamePanelUI.action.Skill1_Btn.transform.position, 0.8f).SetEase(Ease.InSine).OnComplete(() =>
            {
                Unskill(index);
            });
        }
        if (index == 2)
        {
            SkillImg.transform.DOMove(GamePanelUI.action.Skill4_Btn.transform.position, 0.8f).SetEase(Ease.InSine).OnComplete(() =>
            {
                Unskill(index);
            });
        }
        if (index == 3)
        {
            SkillImg.transform.DOMove(GamePanelUI.action.Skill3_Btn.transform.position, 0.8f).SetEase(Ease.InSine).OnComplete(() =>
            {
                Unskill(index);
            });
        }
        if (index == 4)
        {
            SkillImg.transform.DOMove(GamePanelUI.action.Skill2_Btn.transform.position, 0.8f).SetEase(Ease.InSine).OnComplete(() =>
            {
                Unskill(index);
            });
        }
        if (index == 5)
        {
            SkillImg.transform.DOMove(GamePanelUI.action.Skill5_Btn.transform.position, 0.8f).SetEase(Ease.InSine).OnComplete(() =>
            {
                Unskill(index);
            });
        }
        // Shrinks to half size over the same 0.8 seconds, so the icon arrives scaled down.
        SkillImg.transform.DOScale(new Vector2(0.5f, 0.5f), 0.8f).SetEase(Ease.InSine);

        // The UI closes without waiting for the tween. Unskill is still called later from the
        // tween's OnComplete.
        CloseUI(false);
    }
}
