/*
 * Binds one success panel's UI components into a detail object by child path and wires its two
 * buttons to overridable handlers. On Start, SetAllMemberValue looks up each component under this
 * transform and stores it in detail. It then adds a BtnAnimationBase to the box and continue
 * buttons, with actions pointing at OnS_BtnBox and OnS_BtnContine. Only after that does InitUI
 * run. Subclasses override InitUI and the two handlers to fill the panel and react to presses; a
 * child missing from any path throws, and the error is logged instead of InitUI running.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

//Succeed panel
public class SuccessionSucceedPanelBase:BasePanel {
    /// <summary>
    /// Must be non-null before Start: every assignment in SetAllMemberValue writes through it, so a
    /// null here throws on the first line, which Start catches and logs.
    /// </summary>
    public SuccessionSucceedPanelDetail detail;

    /// <summary>
    /// InitUI comes after binding so overrides can read detail's fields; an exception from either
    /// call is logged through Debug.LogError and the remaining steps are skipped, so a failed
    /// lookup leaves InitUI unrun.
    /// </summary>
    private void Start() {
        try {SetAllMemberValue();InitUI();}
        catch(Exception e){Debug.LogError("UI error :"+e);} 
    }

    /// <summary>
    /// Each lookup is transform.Find with a slash-separated path relative to this panel, then
    /// GetComponent for one type. Find returns null for a missing or renamed child, and reading
    /// .gameObject on that throws; GetComponent returns null when the child lacks the type, which
    /// only fails later on use. Renaming a child in the hierarchy requires changing the matching
    /// path here.
    /// </summary>
    public void SetAllMemberValue() {
        detail.Image_Image=transform.Find("Image").gameObject.GetComponent<Image>();
        detail.S_BtnBox_Image=transform.Find("S_BtnBox").gameObject.GetComponent<Image>();
        detail.S_BtnBox_Button=transform.Find("S_BtnBox").gameObject.GetComponent<Button>();
        detail.Image_Image=transform.Find("Background/CountDownTime/Image").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/CountDownTime/Image").gameObject.GetComponent<Image>();
        // Children are bound before their parents here, e.g. CountDown before CountDownTime; the
        // lookups are independent of each other, so this order carries no dependency.
        detail.CountDown_Text=transform.Find("Background/CountDownTime/CountDown").gameObject.GetComponent<Text>();
        detail.CountDownTime_Image=transform.Find("Background/CountDownTime").gameObject.GetComponent<Image>();
        detail.Contine_Text=transform.Find("Background/S_BtnContine/Contine").gameObject.GetComponent<Text>();
        detail.Contine_Shadow=transform.Find("Background/S_BtnContine/Contine").gameObject.GetComponent<Shadow>();
        detail.S_BtnContine_Image=transform.Find("Background/S_BtnContine").gameObject.GetComponent<Image>();
        detail.S_BtnContine_Button=transform.Find("Background/S_BtnContine").gameObject.GetComponent<Button>();
        detail.Image_Image=transform.Find("Background/Image").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/Continuous/Image").gameObject.GetComponent<Image>();
        detail.ContinuousInfo_Text=transform.Find("Background/Continuous/ContinuousInfo").gameObject.GetComponent<Text>();
        detail.ContinueText_Text=transform.Find("Background/Continuous/ContinueText").gameObject.GetComponent<Text>();
        // The three ContinuousProp entries share one pattern: an icon Image, a count Text with its
        // Shadow, and the item's own Image, with only the digit in the path changing.
        detail.ContinuousProp1Icon_Image=transform.Find("Background/Continuous/Prop/ContinuousProp1/ContinuousProp1Icon").gameObject.GetComponent<Image>();
        detail.ContinuousProp1Count_Text=transform.Find("Background/Continuous/Prop/ContinuousProp1/ContinuousProp1Count").gameObject.GetComponent<Text>();
        detail.ContinuousProp1Count_Shadow=transform.Find("Background/Continuous/Prop/ContinuousProp1/ContinuousProp1Count").gameObject.GetComponent<Shadow>();
        detail.ContinuousProp1_Image=transform.Find("Background/Continuous/Prop/ContinuousProp1").gameObject.GetComponent<Image>();
        detail.ContinuousProp2Icon_Image=transform.Find("Background/Continuous/Prop/ContinuousProp2/ContinuousProp2Icon").gameObject.GetComponent<Image>();
        detail.ContinuousProp2Count_Text=transform.Find("Background/Continuous/Prop/ContinuousProp2/ContinuousProp2Count").gameObject.GetComponent<Text>();
        detail.ContinuousProp2Count_Shadow=transform.Find("Background/Continuous/Prop/ContinuousProp2/ContinuousProp2Count").gameObject.GetComponent<Shadow>();
        detail.ContinuousProp2_Image=transform.Find("Background/Continuous/Prop/ContinuousProp2").gameObject.GetComponent<Image>();
        detail.ContinuousProp3Icon_Image=transform.Find("Background/Continuous/Prop/ContinuousProp3/ContinuousProp3Icon").gameObject.GetComponent<Image>();
        detail.ContinuousProp3Count_Text=transform.Find("Background/Continuous/Prop/ContinuousProp3/ContinuousProp3Count").gameObject.GetComponent<Text>();
        detail.ContinuousProp3Count_Shadow=transform.Find("Background/Continuous/Prop/ContinuousProp3/ContinuousProp3Count").gameObject.GetComponent<Shadow>();
        detail.ContinuousProp3_Image=transform.Find("Background/Continuous/Prop/ContinuousProp3").gameObject.GetComponent<Image>();
        detail.Continuous_Image=transform.Find("Background/Continuous").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/ContinuousSuccess/Image").gameObject.GetComponent<Image>();
        detail.ContinuousSuccessInfo_Text=transform.Find("Background/ContinuousSuccess/ContinuousSuccessInfo").gameObject.GetComponent<Text>();
        detail.ContinuousSuccess_Image=transform.Find("Background/ContinuousSuccess").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/Image").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/Image").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/TangGuo1/Image").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/TangGuo1/Image").gameObject.GetComponent<Image>();
        detail.TangGuo1Icon_Image=transform.Find("Background/TangGuo1/TangGuo1Icon").gameObject.GetComponent<Image>();
        detail.TangGuo1_Image=transform.Find("Background/TangGuo1").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/TangGuo2/Image").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/TangGuo2/Image").gameObject.GetComponent<Image>();
        detail.TangGuo2Icon_Image=transform.Find("Background/TangGuo2/TangGuo2Icon").gameObject.GetComponent<Image>();
        detail.TangGuo2_Image=transform.Find("Background/TangGuo2").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/TangGuo3/Image").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/TangGuo3/Image").gameObject.GetComponent<Image>();
        detail.TangGuo3Icon_Image=transform.Find("Background/TangGuo3/TangGuo3Icon").gameObject.GetComponent<Image>();
        detail.TangGuo3_Image=transform.Find("Background/TangGuo3").gameObject.GetComponent<Image>();
        detail.ProgressBack_Image=transform.Find("Background/Progress/ProgressBack").gameObject.GetComponent<Image>();
        // Paths such as "Fill Area/Fill" and "Handle Slide Area/Handle" must match child names
        // exactly, spaces included; they lie under the Progress object bound as a Slider below.
        detail.Fill_Image=transform.Find("Background/Progress/Fill Area/Fill").gameObject.GetComponent<Image>();
        detail.Handle_Image=transform.Find("Background/Progress/Handle Slide Area/Handle").gameObject.GetComponent<Image>();
        detail.Back_Image=transform.Find("Background/Progress/Back").gameObject.GetComponent<Image>();
        detail.Progress_Slider=transform.Find("Background/Progress").gameObject.GetComponent<Slider>();
        detail.Image_Image=transform.Find("Background/Image").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/Image").gameObject.GetComponent<Image>();
        detail.Image_Image=transform.Find("Background/Image").gameObject.GetComponent<Image>();
        // Only the first PropItem under Award/AwardItem/Props is reached, because Find takes the
        // first child matching each path segment, so other children with the same name are not
        // bound.
        detail.PropAddIcon_Image=transform.Find("Background/Award/AwardItem/Props/PropItem/PropAddIcon").gameObject.GetComponent<Image>();
        detail.PropIcon_Image=transform.Find("Background/Award/AwardItem/Props/PropItem/PropIcon").gameObject.GetComponent<Image>();
        detail.PropCount_Text=transform.Find("Background/Award/AwardItem/Props/PropItem/PropCount").gameObject.GetComponent<Text>();
        detail.PropCount_Shadow=transform.Find("Background/Award/AwardItem/Props/PropItem/PropCount").gameObject.GetComponent<Shadow>();
        detail.PropItem_Image=transform.Find("Background/Award/AwardItem/Props/PropItem").gameObject.GetComponent<Image>();
        // Props and Award are bound as GridLayoutGroup, which positions their children, so items
        // placed under them are laid out by the grid rather than by their own positions.
        detail.Props_GridLayoutGroup=transform.Find("Background/Award/AwardItem/Props").gameObject.GetComponent<GridLayoutGroup>();
        detail.AwardItem_Image=transform.Find("Background/Award/AwardItem").gameObject.GetComponent<Image>();
        detail.Award_GridLayoutGroup=transform.Find("Background/Award").gameObject.GetComponent<GridLayoutGroup>();
        detail.Background_Image=transform.Find("Background").gameObject.GetComponent<Image>();
        // AddComponent attaches a new BtnAnimationBase each time this runs; calling
        // SetAllMemberValue a second time leaves each button with two.
        BtnAnimationBase S_BtnBoxButtonAnimation=
                        detail.S_BtnBox_Button.gameObject.AddComponent<BtnAnimationBase>();
                    S_BtnBoxButtonAnimation.SetType(BtnType.STATIC);
                    // SetAction receives a method group bound to this instance, so a subclass
                    // override of OnS_BtnBox is what it holds, through virtual dispatch.
                    S_BtnBoxButtonAnimation.SetAction(OnS_BtnBox);
        // The continue button follows the same STATIC type and handler pattern, pointing at
        // OnS_BtnContine.
        BtnAnimationBase S_BtnContineButtonAnimation=
                        detail.S_BtnContine_Button.gameObject.AddComponent<BtnAnimationBase>();
                    S_BtnContineButtonAnimation.SetType(BtnType.STATIC);
                    S_BtnContineButtonAnimation.SetAction(OnS_BtnContine);
    }

    /// <summary>
    /// Empty hooks: InitUI runs once after binding succeeds, and the two button handlers are handed
    /// to BtnAnimationBase.SetAction; subclasses override them to give the panel behaviour.
    /// </summary>
    public virtual void InitUI(){}
    public virtual void OnS_BtnBox(){}
    public virtual void OnS_BtnContine(){}

}
