/*
 * Holds references to a panel's UI components: a Spine SkeletonAnimation, a buy button, unclaimed
 * and claimed images, Rmb and NoRmb texts, a shadowed title, two shadowed info texts, a close
 * button, and an icon with a shadowed gold count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

[Serializable]
public class GoldenPigPanelDetail {
    public Image Bg_Image;
    public SkeletonAnimation SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation;
    public Image BtnBuy_Image;
    public Button BtnBuy_Button;
    public Image Unclaimed_Image;
    public Image claimed_Image;
    public Text Rmb_Text;
    public Text NoRmb_Text;
    public Image Image_Image;
    public Text Title_Text;
    public Shadow Title_Shadow;
    public Text Info1_Text;
    public Shadow Info1_Shadow;
    public Image BtnClose_Image;
    public Button BtnClose_Button;
    public Text Info2_Text;
    public Shadow Info2_Shadow;
    public Image Backgrond_Image;
    public Image Icon_Image;
    public Text GoldCount_Text;
    public Shadow GoldCount_Shadow;
}
