/*
 * Holds references to a panel's UI components, split into an unclaimed group (icons, a shadowed
 * title with size fitter, a continue button, info text) and a claimed group (a prop grid, continue
 * and close buttons), plus a Spine SkeletonAnimation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

[Serializable]
public class LevelBoxPanelDetail {
    public Image Unclaimed_Image;
    public Image UnclaimedIcon_Image;
    public Image TitleIcon_Image;
    public Image ChestsIcon_Image;
    public Text UnclaimedTitle_Text;
    public Shadow UnclaimedTitle_Shadow;
    public ContentSizeFitter UnclaimedTitle_ContentSizeFitter;
    public Image S_BtnUnclaimedContinue_Image;
    public Button S_BtnUnclaimedContinue_Button;
    public Text UnclaimedContinueText_Text;
    public Shadow UnclaimedContinueText_Shadow;
    public Text Info_Text;
    public Image Claimed_Image;
    /// <summary>
    /// The GridLayoutGroup arranges its children in cells; the PropItem fields reference one such
    /// child with its button, icon and count text.
    /// </summary>
    public GridLayoutGroup Prop_GridLayoutGroup;
    public Image PropItem_Image;
    public Button PropItem_Button;
    public Image PropIcon_Image;
    public Text PropCount_Text;
    public Image S_BtnClaimedContinue_Image;
    public Button S_BtnClaimedContinue_Button;
    public Text ClaimedContinueText_Text;
    public Shadow ClaimedContinueText_Shadow;
    public Image S_BtnClaimedClose_Image;
    public Button S_BtnClaimedClose_Button;
    public SkeletonAnimation SpineGameObjectfx_guanka_baoxiang_SkeletonAnimation;
}
