/*
 * Binds the skill-purchase panel's child UI components into the detail object when Unity starts
 * the panel, then hands control to InitUI. Start runs SetAllMemberValue before InitUI, so
 * overrides of InitUI and of the button handlers can rely on detail being filled. An exception
 * from either step is logged rather than thrown, which also means InitUI is skipped if binding
 * fails. Buy and close presses reach the virtual OnBuyButton and OnS_Close through
 * BtnAnimationBase components added during binding.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class BuySkillPanelBase : BasePanel
{
    /// <summary>
    /// Must be assigned before Start runs: if it is null, the first assignment in SetAllMemberValue
    /// throws, the catch logs it, and no buttons are wired.
    /// </summary>
    public BuySkillPanelDetail detail;
    
    private void Start()
    {
        try
        {
            SetAllMemberValue();
            InitUI();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("UI error :" + ex);
        }
    }

    public void SetAllMemberValue()
    {
        // Every path is relative to this panel's transform and must match the child names exactly.
        // A missing child makes Find return null, the .gameObject access throws, and all later
        // assignments and the button wiring are skipped.
        detail.Image_Image = transform.Find("bg/Image").gameObject.GetComponent<Image> ();
detail.boosters_x1_Image = transform.Find("bg/Skillicon/boosters_x1").gameObject.GetComponent<Image> ();
detail.Skillicon_Image = transform.Find("bg/Skillicon").gameObject.GetComponent<Image> ();
detail.Image_Image = transform.Find("bg/Titlebg/Image").gameObject.GetComponent<Image> ();
detail.SKILLBUYTITLE_Text = transform.Find("bg/Titlebg/SKILLBUYTITLE").gameObject.GetComponent<Text> ();
detail.SKILLBUYTITLE_Shadow = transform.Find("bg/Titlebg/SKILLBUYTITLE").gameObject.GetComponent<Shadow> ();
detail.SKILLBUYTITLE_ContentSizeFitter = transform.Find("bg/Titlebg/SKILLBUYTITLE").gameObject.GetComponent<ContentSizeFitter> ();
detail.Titlebg_Image = transform.Find("bg/Titlebg").gameObject.GetComponent<Image> ();
detail.RetryText_Text = transform.Find("bg/BuyButton/RetryText").gameObject.GetComponent<Text> ();
detail.Image_Image = transform.Find("bg/BuyButton/Image").gameObject.GetComponent<Image> ();
detail.Gold_Text = transform.Find("bg/BuyButton/Gold").gameObject.GetComponent<Text> ();
detail.Gold_Shadow = transform.Find("bg/BuyButton/Gold").gameObject.GetComponent<Shadow> ();
detail.Gold_ContentSizeFitter = transform.Find("bg/BuyButton/Gold").gameObject.GetComponent<ContentSizeFitter> ();
detail.BuyButton_Image = transform.Find("bg/BuyButton").gameObject.GetComponent<Image> ();
detail.BuyButton_Button = transform.Find("bg/BuyButton").gameObject.GetComponent<Button> ();
detail.S_Close_Image = transform.Find("bg/S_Close").gameObject.GetComponent<Image> ();
detail.S_Close_Button = transform.Find("bg/S_Close").gameObject.GetComponent<Button> ();
detail.SKILLBUYREMARK_Text = transform.Find("bg/SKILLBUYREMARK").gameObject.GetComponent<Text> ();
detail.SKILLBUYREMARK_Shadow = transform.Find("bg/SKILLBUYREMARK").gameObject.GetComponent<Shadow> ();
detail.SKILLBUYREMARK_ContentSizeFitter = transform.Find("bg/SKILLBUYREMARK").gameObject.GetComponent<ContentSizeFitter> ();
detail.GoldIcon_Image = transform.Find("bg/GoldShow/GoldIcon").gameObject.GetComponent<Image> ();
detail.GoldText_Text = transform.Find("bg/GoldShow/GoldText").gameObject.GetComponent<Text> ();
detail.GoldText_Shadow = transform.Find("bg/GoldShow/GoldText").gameObject.GetComponent<Shadow> ();
detail.GoldShow_Image = transform.Find("bg/GoldShow").gameObject.GetComponent<Image> ();
detail.bg_Image = transform.Find("bg").gameObject.GetComponent<Image> ();
// Each call adds a fresh BtnAnimationBase, so calling SetAllMemberValue a second time would leave
// two of them on the same button.
BtnAnimationBase xBuyButton = detail.BuyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
xBuyButton.SetType(BtnType.NONE);
xBuyButton.SetAction(OnBuyButton);
BtnAnimationBase xS_Close = detail.S_Close_Button.gameObject.AddComponent<BtnAnimationBase>();
xS_Close.SetType(BtnType.STATIC);
xS_Close.SetAction(OnS_Close);

    }

    /// <summary>
    /// Empty hook called right after binding, so overrides can fill texts and state from the bound
    /// references.
    /// </summary>
    public virtual void InitUI()
    {
    }

    /// <summary>
    /// Both handlers are empty here, so pressing either button has no effect unless a subclass
    /// overrides them.
    /// </summary>
    public virtual void OnBuyButton(){
}
public virtual void OnS_Close(){
}
}
