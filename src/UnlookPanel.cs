/*
 * Shows a booster-unlock box. `InitUI` plays the Spine "add" animation. Its "use" event reveals
 * the claim button and a booster icon for `FreeDropsID`, placed under the matching skill button's
 * parent. Claiming flies the icon to that button while shrinking it, requests the panel close, and
 * when the flight ends, `Unskill` unlocks the skill and plays the win animation.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Spine.Unity;
public class UnlookPanel : UnlookPanelBase {

	public static UnlookPanel panel;




    /// <summary>
    /// Replaced by `FreeDropsID` in `InitUI`. The event handler and the claim tweens all read this
    /// field.
    /// </summary>
    private int index = 1;
    public GameObject SkillBox_ui_box_panelObj;
    public GameObject ClaimButton;
    public GameObject SkillImg;
    public GameObject SkillImgS;
    public Text btnText;
    public override void InitUI()
    {
       
        panel = this;


        SoundController.Sound.playNow("reward");

        index = DataManager.Instance.FreeDropsID;


        ClaimButton.SetActive(false);
        SkillImg.SetActive(false);

        SkeletonGraphic skeleton = SkillBox_ui_box_panelObj.GetComponent<SkeletonGraphic>();
        skeleton.AnimationState.SetAnimation(0, "add", false);
        // The claim button stays hidden until the animation's "use" event. The handler is attached
        // on each `InitUI` call.
        skeleton.AnimationState.Event += delegate (Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (e.Data.Name == "use")
            {
                ClaimButton.SetActive(true);
                // The sprite path comes from `index`; for example, index 3 loads
                // "Img/ShowIcon/boosters_icon_3".
                SkillImg.GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + index,284,200);

                // The index maps to buttons out of order: 1→Skill1, 2→Skill4, 3→Skill3, 4→Skill2,
                // 5→Skill5. `OnS_ClaimButton` uses the same mapping.
                if (index == 1)
                    SkillImg.transform.SetParent(GamePanelUI.action.Skill1_Btn.transform.parent.transform,false);
                if (index == 2)
                    SkillImg.transform.SetParent(GamePanelUI.action.Skill4_Btn.transform.parent.transform, false);
                if (index == 3)
                    SkillImg.transform.SetParent(GamePanelUI.action.Skill3_Btn.transform.parent.transform, false);
                if (index == 4)
                    SkillImg.transform.SetParent(GamePanelUI.action.Skill2_Btn.transform.parent.transform, false);
                if (index == 5)
                    SkillImg.transform.SetParent(GamePanelUI.action.Skill5_Btn.transform.parent.transform, false);

                // Because `SetParent` used false, this offset is local to the button's parent,
                // which starts the icon above it.
                SkillImg.transform.localPosition = new Vector3(0, 1000, 0);
                SkillImg.SetActive(true);
            }
        };

        if (InitGame.isChina)
            btnText.text = "领取";
    }


    /// <summary>
    /// The parameter hides the field; callers pass the field's value.
    /// </summary>
    public void Unskill(int index)
    {
        GamePanelUI.action.unSkill(index);
        SkillImg.SetActive(false);
        if (InitGame.isChina)
            {
            if (PassLevel.action)
            {
                PassLevel.action.PlayWinAnim();
            }

        }
        else
        {
            if (PassLevel.action)
            {
                PassLevel.action.PlayWinAnim();
            }
        }
    }




    public override void OnS_ClaimButton()
    {
        // Destroys `SkillImgS` before the flight.
        Destroy(SkillImgS);
        if (index == 1)
        {
            // The lambda reads the field `index` when the 0.8 s move completes.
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

        // The shrink to half size runs over the same 0.8 s as the move.
        SkillImg.transform.DOScale(new Vector2(0.5f, 0.5f), 0.8f).SetEase(Ease.InSine);
                
        // The close is requested at once, without waiting for the flight. `SkillImg` had earlier
        // been moved under the skill button's parent.
        UI.Instance.ClosePanel();
    }

}
