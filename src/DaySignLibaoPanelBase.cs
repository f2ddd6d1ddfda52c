/*
 * Fills a shared detail object with references to the panel's child UI components, then attaches a
 * BtnAnimationBase to each button and routes it to a virtual handler. Unity's Start runs the
 * lookups first and InitUI second, inside one try block, so a subclass's InitUI only runs once
 * every lookup has succeeded. The hierarchy holds a close button, a buy button with a discount
 * label, a scroll view of seven day slots and two Spine graphics. Every handler except close is
 * empty here, so subclasses supply the panel's behaviour by overriding InitUI and the On* methods.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Base panel whose virtual members are the extension points: subclasses override InitUI and the
/// click handlers and read the cached components through detail.
/// </summary>
public class DaySignLibaoPanelBase : BasePanel
{
    /// <summary>
    /// Holds every component reference that SetAllMemberValue assigns; subclasses read from it
    /// after Start has run rather than calling transform.Find themselves.
    /// </summary>
    public DaySignLibaoPanelDetail detail;

    /// <summary>
    /// Unity lifecycle entry point, called once before the first frame the component is enabled.
    /// The order matters: InitUI may read detail, so the lookups must finish first.
    /// </summary>
    void Start()
    {
        try
        {
            // If any child path is missing, transform.Find returns null and the following
            // .gameObject throws. The remaining fields stay unassigned, the later buttons get no
            // handler, and InitUI is skipped.
            SetAllMemberValue();
            InitUI();
        }
        catch (Exception exception)
        {
            // The exception is only logged and not rethrown, so the panel stays on screen partly
            // wired instead of stopping the caller.
            Debug.LogError("UI error :" + exception);
        }
    }

    #region Design
    /// <summary>
    /// Each line resolves a path relative to this transform, so names such as "Scroll View (1)" and
    /// "BuyButton/DiscountImage" must match the hierarchy exactly, spaces and parentheses included.
    /// A path that exists on an object lacking the requested component yields a null reference
    /// without any exception. Calling this method again adds another BtnAnimationBase to every
    /// button, so it is meant to run once, as Start does.
    /// </summary>
    public void SetAllMemberValue()
    {
        // SkeletonGraphic comes from the Spine runtime, so the "ganenjie" child must carry a Spine
        // UI component for this field to be set.
        detail.ganenjie_SkeletonGraphic = this.transform.Find("ganenjie").gameObject.GetComponent<Spine.Unity.SkeletonGraphic>();
        // The close button's Image and Button both come from the same child; the Button is what
        // the listener region further down uses.
        detail.S_CloseButton_Image = this.transform.Find("S_CloseButton").gameObject.GetComponent<Image>();
        detail.S_CloseButton_Button = this.transform.Find("S_CloseButton").gameObject.GetComponent<Button>();
        // The buy button's label and its discount badge are nested under BuyButton, so moving
        // DiscountImage out from under BuyButton breaks these paths.
        detail.BuyText_Text = this.transform.Find("BuyButton/BuyText").gameObject.GetComponent<Text>();
        detail.DiscountText_Text = this.transform.Find("BuyButton/DiscountImage/DiscountText").gameObject.GetComponent<Text>();
        detail.DiscountText_Shadow = this.transform.Find("BuyButton/DiscountImage/DiscountText").gameObject.GetComponent<Shadow>();
        detail.DiscountImage_Image = this.transform.Find("BuyButton/DiscountImage").gameObject.GetComponent<Image>();
        detail.BuyButton_Image = this.transform.Find("BuyButton").gameObject.GetComponent<Image>();
        detail.BuyButton_Button = this.transform.Find("BuyButton").gameObject.GetComponent<Button>();
        // Day slot n follows one fixed layout under Content/BtnBGn: DayGiftn/Imagen/DayGiftnText
        // for the gift label, Textn as a sibling label and GetImagen as a sibling image. Slots 1
        // to 7 repeat this pattern with only the digit changed. For example, slot 3's gift label
        // is Content/BtnBG3/DayGift3/Image3/DayGift3Text.
        detail.DayGift1Text_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG1/DayGift1/Image1/DayGift1Text").gameObject.GetComponent<Text>();
        detail.DayGift1Text_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG1/DayGift1/Image1/DayGift1Text").gameObject.GetComponent<Shadow>();
        detail.Image1_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG1/DayGift1/Image1").gameObject.GetComponent<Image>();
        detail.DayGift1_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG1/DayGift1").gameObject.GetComponent<Image>();
        detail.Text1_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG1/Text1").gameObject.GetComponent<Text>();
        detail.Text1_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG1/Text1").gameObject.GetComponent<Shadow>();
        detail.GetImage1_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG1/GetImage1").gameObject.GetComponent<Image>();
        detail.BtnBG1_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG1").gameObject.GetComponent<Image>();
        // The whole BtnBG1 object is the clickable area for day 1, so its Button is what receives
        // OnBtnBG1 below.
        detail.BtnBG1_Button = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG1").gameObject.GetComponent<Button>();
        detail.DayGift2Text_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG2/DayGift2/Image2/DayGift2Text").gameObject.GetComponent<Text>();
        detail.DayGift2Text_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG2/DayGift2/Image2/DayGift2Text").gameObject.GetComponent<Shadow>();
        detail.Image2_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG2/DayGift2/Image2").gameObject.GetComponent<Image>();
        detail.DayGift2_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG2/DayGift2").gameObject.GetComponent<Image>();
        detail.Text2_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG2/Text2").gameObject.GetComponent<Text>();
        detail.Text2_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG2/Text2").gameObject.GetComponent<Shadow>();
        detail.GetImage2_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG2/GetImage2").gameObject.GetComponent<Image>();
        detail.BtnBG2_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG2").gameObject.GetComponent<Image>();
        detail.BtnBG2_Button = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG2").gameObject.GetComponent<Button>();
        detail.DayGift3Text_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG3/DayGift3/Image3/DayGift3Text").gameObject.GetComponent<Text>();
        detail.DayGift3Text_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG3/DayGift3/Image3/DayGift3Text").gameObject.GetComponent<Shadow>();
        detail.Image3_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG3/DayGift3/Image3").gameObject.GetComponent<Image>();
        detail.DayGift3_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG3/DayGift3").gameObject.GetComponent<Image>();
        detail.Text3_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG3/Text3").gameObject.GetComponent<Text>();
        detail.Text3_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG3/Text3").gameObject.GetComponent<Shadow>();
        detail.GetImage3_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG3/GetImage3").gameObject.GetComponent<Image>();
        detail.BtnBG3_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG3").gameObject.GetComponent<Image>();
        detail.BtnBG3_Button = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG3").gameObject.GetComponent<Button>();
        detail.DayGift4Text_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG4/DayGift4/Image4/DayGift4Text").gameObject.GetComponent<Text>();
        detail.DayGift4Text_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG4/DayGift4/Image4/DayGift4Text").gameObject.GetComponent<Shadow>();
        detail.Image4_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG4/DayGift4/Image4").gameObject.GetComponent<Image>();
        detail.DayGift4_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG4/DayGift4").gameObject.GetComponent<Image>();
        detail.Text4_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG4/Text4").gameObject.GetComponent<Text>();
        detail.Text4_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG4/Text4").gameObject.GetComponent<Shadow>();
        detail.GetImage4_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG4/GetImage4").gameObject.GetComponent<Image>();
        detail.BtnBG4_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG4").gameObject.GetComponent<Image>();
        detail.BtnBG4_Button = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG4").gameObject.GetComponent<Button>();
        detail.DayGift5Text_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG5/DayGift5/Image5/DayGift5Text").gameObject.GetComponent<Text>();
        detail.DayGift5Text_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG5/DayGift5/Image5/DayGift5Text").gameObject.GetComponent<Shadow>();
        detail.Image5_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG5/DayGift5/Image5").gameObject.GetComponent<Image>();
        detail.DayGift5_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG5/DayGift5").gameObject.GetComponent<Image>();
        detail.Text5_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG5/Text5").gameObject.GetComponent<Text>();
        detail.Text5_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG5/Text5").gameObject.GetComponent<Shadow>();
        detail.GetImage5_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG5/GetImage5").gameObject.GetComponent<Image>();
        detail.BtnBG5_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG5").gameObject.GetComponent<Image>();
        detail.BtnBG5_Button = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG5").gameObject.GetComponent<Button>();
        detail.DayGift6Text_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG6/DayGift6/Image6/DayGift6Text").gameObject.GetComponent<Text>();
        detail.DayGift6Text_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG6/DayGift6/Image6/DayGift6Text").gameObject.GetComponent<Shadow>();
        detail.Image6_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG6/DayGift6/Image6").gameObject.GetComponent<Image>();
        detail.DayGift6_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG6/DayGift6").gameObject.GetComponent<Image>();
        detail.Text6_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG6/Text6").gameObject.GetComponent<Text>();
        detail.Text6_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG6/Text6").gameObject.GetComponent<Shadow>();
        detail.GetImage6_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG6/GetImage6").gameObject.GetComponent<Image>();
        detail.BtnBG6_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG6").gameObject.GetComponent<Image>();
        detail.BtnBG6_Button = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG6").gameObject.GetComponent<Button>();
        detail.DayGift7Text_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG7/DayGift7/Image7/DayGift7Text").gameObject.GetComponent<Text>();
        detail.DayGift7Text_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG7/DayGift7/Image7/DayGift7Text").gameObject.GetComponent<Shadow>();
        detail.Image7_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG7/DayGift7/Image7").gameObject.GetComponent<Image>();
        detail.DayGift7_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG7/DayGift7").gameObject.GetComponent<Image>();
        detail.Text7_Text = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG7/Text7").gameObject.GetComponent<Text>();
        detail.Text7_Shadow = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG7/Text7").gameObject.GetComponent<Shadow>();
        detail.GetImage7_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG7/GetImage7").gameObject.GetComponent<Image>();
        detail.BtnBG7_Image = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG7").gameObject.GetComponent<Image>();
        detail.BtnBG7_Button = this.transform.Find("Scroll View (1)/Viewport/Content/BtnBG7").gameObject.GetComponent<Button>();
        // Content's GridLayoutGroup arranges the seven BtnBG slots, Viewport's Mask clips them,
        // and the ScrollRect on "Scroll View (1)" scrolls Content within the Viewport.
        detail.Content_GridLayoutGroup = this.transform.Find("Scroll View (1)/Viewport/Content").gameObject.GetComponent<GridLayoutGroup>();
        detail.Viewport_Mask = this.transform.Find("Scroll View (1)/Viewport").gameObject.GetComponent<Mask>();
        detail.Viewport_Image = this.transform.Find("Scroll View (1)/Viewport").gameObject.GetComponent<Image>();
        detail.ScrollView1_ScrollRect = this.transform.Find("Scroll View (1)").gameObject.GetComponent<ScrollRect>();
        detail.ScrollView1_Image = this.transform.Find("Scroll View (1)").gameObject.GetComponent<Image>();
        // Second Spine graphic, found under the Noads child rather than the panel root.
        detail.NOADSText_SkeletonGraphic = this.transform.Find("Noads/NOADSText").gameObject.GetComponent<Spine.Unity.SkeletonGraphic>();
        #region AddListener
        //S_CloseButton
        BtnAnimationBase brandNewChooseBtnAnimationBase = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        // Only the close button uses BtnType.STATIC; every other button below uses BtnType.NONE.
        brandNewChooseBtnAnimationBase.SetType(BtnType.STATIC);
        // The method group binds to this instance, so virtual dispatch applies and a subclass's
        // override of OnS_CloseButton is what runs on click.
        brandNewChooseBtnAnimationBase.SetAction(OnS_CloseButton);
        
        //BuyButton
        BtnAnimationBase buyBtnAnimationBase = detail.BuyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        buyBtnAnimationBase.SetType(BtnType.NONE);
        // OnBuyButton is empty in this class, so clicking buy does nothing unless a subclass
        // overrides it.
        buyBtnAnimationBase.SetAction(OnBuyButton);
        
        //BtnBG1
        BtnAnimationBase dayGift1Panel_SureButtonBtnAnimationBase = detail.BtnBG1_Button.gameObject.AddComponent<BtnAnimationBase>();
        // Each of the seven day slots gets its own BtnAnimationBase and its own handler, OnBtnBG1
        // through OnBtnBG7, in the same way.
        dayGift1Panel_SureButtonBtnAnimationBase.SetType(BtnType.NONE);
        dayGift1Panel_SureButtonBtnAnimationBase.SetAction(OnBtnBG1);
        
        //BtnBG2
        BtnAnimationBase dayGift2Panel_SureButtonBtnAnimationBase = detail.BtnBG2_Button.gameObject.AddComponent<BtnAnimationBase>();
        dayGift2Panel_SureButtonBtnAnimationBase.SetType(BtnType.NONE);
        dayGift2Panel_SureButtonBtnAnimationBase.SetAction(OnBtnBG2);
        
        //BtnBG3
        BtnAnimationBase dayGift3Panel_SureButtonBtnAnimationBase = detail.BtnBG3_Button.gameObject.AddComponent<BtnAnimationBase>();
        dayGift3Panel_SureButtonBtnAnimationBase.SetType(BtnType.NONE);
        dayGift3Panel_SureButtonBtnAnimationBase.SetAction(OnBtnBG3);
        
        //BtnBG4
        BtnAnimationBase dayGift4Panel_SureButtonBtnAnimationBase = detail.BtnBG4_Button.gameObject.AddComponent<BtnAnimationBase>();
        dayGift4Panel_SureButtonBtnAnimationBase.SetType(BtnType.NONE);
        dayGift4Panel_SureButtonBtnAnimationBase.SetAction(OnBtnBG4);
        
        //BtnBG5
        BtnAnimationBase dayGift5_SureButtonBtnAnimationBase = detail.BtnBG5_Button.gameObject.AddComponent<BtnAnimationBase>();
        dayGift5_SureButtonBtnAnimationBase.SetType(BtnType.NONE);
        dayGift5_SureButtonBtnAnimationBase.SetAction(OnBtnBG5);
        
        //BtnBG6
        BtnAnimationBase dayGift6_SureButtonBtnAnimationBase = detail.BtnBG6_Button.gameObject.AddComponent<BtnAnimationBase>();
        dayGift6_SureButtonBtnAnimationBase.SetType(BtnType.NONE);
        dayGift6_SureButtonBtnAnimationBase.SetAction(OnBtnBG6);
        
        //BtnBG7
        BtnAnimationBase dayGift7_SureButtonBtnAnimationBase = detail.BtnBG7_Button.gameObject.AddComponent<BtnAnimationBase>();
        dayGift7_SureButtonBtnAnimationBase.SetType(BtnType.NONE);
        // This is the last binding; if any earlier lookup threw, execution never reaches this
        // point and day 7 has no handler.
        dayGift7_SureButtonBtnAnimationBase.SetAction(OnBtnBG7);
        
        #endregion
    }
    #endregion
    
    /// <summary>
    /// Hook called once from Start after all the references in detail are set; it is empty here so
    /// subclasses can fill in texts, images and states.
    /// </summary>
    public virtual void InitUI()
    {
        
    }

    #region Actions
    /// <summary>
    /// This is the only handler with a body in the base class; an override that still needs the
    /// panel to close should call base.OnS_CloseButton or close it itself.
    /// </summary>
    public virtual void OnS_CloseButton()
    {
        // Closes through the UI singleton rather than destroying this object directly, so the
        // singleton must exist when the button is clicked.
        UI.Instance.ClosePanel(true, false, false);
    }
    
    /// <summary>
    /// Click target of BuyButton; no purchase logic runs at this level.
    /// </summary>
    public virtual void OnBuyButton()
    {
        
    }
    
    /// <summary>
    /// Click target for the BtnBG1 day slot; each of the seven slot handlers is empty here and is
    /// wired to the slot with the same number.
    /// </summary>
    public virtual void OnBtnBG1()
    {
        
    }
    
    public virtual void OnBtnBG2()
    {
        
    }
    
    public virtual void OnBtnBG3()
    {
        
    }
    
    public virtual void OnBtnBG4()
    {
        
    }
    
    public virtual void OnBtnBG5()
    {
        
    }
    
    public virtual void OnBtnBG6()
    {
        
    }
    
    /// <summary>
    /// Click target for the seventh and last day slot, BtnBG7.
    /// </summary>
    public virtual void OnBtnBG7()
    {
        
    }
    #endregion
}
