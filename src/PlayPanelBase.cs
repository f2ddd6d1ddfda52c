/*
 * Binds a play panel's child objects to the fields of a PlayPanelDetail and sends its button
 * clicks to overridable handlers. When Unity calls Start, SetAllMemberValue finds each child by
 * its path under this transform and stores the matching component in detail. It then attaches a
 * BtnAnimationBase to each of seven buttons, with one of the On… methods as that button's action.
 * InitUI runs only after that, so an override can rely on detail being filled. An exception in
 * either step is caught and logged, and it also stops InitUI from running. The handlers are empty
 * virtual hooks for subclasses, except the close handler, which closes a panel through
 * UI.Instance.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Derived panels override InitUI and the On… handlers; this base class only does the lookup and
/// the wiring.
/// </summary>
public class PlayPanelBase : BasePanel 
{
    /// <summary>
    /// Filled at runtime by SetAllMemberValue. It must be non-null when Start runs, or the first
    /// assignment throws and the whole setup is abandoned through the catch in Start.
    /// </summary>
    public PlayPanelDetail detail;

	/// <summary>
	/// Runs once, from Unity, before the object's first frame. The lookup must come before InitUI,
	/// because InitUI overrides read the references it stores.
	/// </summary>
	private void Start () 
	{
        // The try wraps both calls, so a failure in the lookup also skips InitUI.
        try
        {
            SetAllMemberValue();
            InitUI();
        }
        catch (System.Exception e)
        {
            // Only logs the exception; the panel stays up. Fields assigned before the failure keep
            // their values, the rest stay as they were, and no button added after the failure gets
            // an action.
            Debug.LogError("UI error :" + e);
        }
	}
    /// <summary>
    /// Public, so it can be called again. Each call repeats every Find and adds another
    /// BtnAnimationBase to each button. The lookups run top to bottom, so when a field is assigned
    /// more than once the last path wins.
    /// </summary>
    public void SetAllMemberValue() 
    {
        // transform.Find returns null for a path that does not exist, and reading .gameObject on
        // that null throws, which ends the method. GetComponent on an existing object that lacks
        // the component returns null without throwing, so that case only leaves the field empty.
        detail.paopao_RawImage = transform.Find("center/paopao").gameObject.GetComponent<RawImage>();
        detail.order_Image = transform.Find("center/order").gameObject.GetComponent<Image>();
        detail.center_Image =  transform.Find("center").gameObject.GetComponent<Image>();
        detail.Level_Interface_Level_S_Text =  transform.Find("bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<Text>();
        // GetComponents collects every Shadow on the object into an array, which is empty if there
        // are none, unlike the single GetComponent lookups around it.
        detail.Level_Interface_Level_S_Shadows =  transform.Find("bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponents<Shadow>();
        detail.Level_Interface_Level_S_ContentSizeFitter =  transform.Find("bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<ContentSizeFitter>();
        detail.t23Image_Image =  transform.Find("bg/Titlebg/t23Image").gameObject.GetComponent<Image>();
        detail.Titlebg_Image =  transform.Find("bg/Titlebg").gameObject.GetComponent<Image>();
        detail.BTImage_Image =  transform.Find("bg/BTImage").gameObject.GetComponent<Image>();
        detail.TextRemark_Text =  transform.Find("bg/TextRemark").gameObject.GetComponent<Text>();
        detail.TextRemark_Shadow =  transform.Find("bg/TextRemark").gameObject.GetComponent<Shadow>();
        detail.TextRemark_ContentSizeFitter =  transform.Find("bg/TextRemark").gameObject.GetComponent<ContentSizeFitter>();
        // The " (1)" children are separate objects from star1, star2 and star3, so the panel holds
        // six star images in all.
        detail.star31_Image =  transform.Find("bg/star3 (1)").gameObject.GetComponent<Image>();
        detail.star11_Image =  transform.Find("bg/star1 (1)").gameObject.GetComponent<Image>();
        detail.star21_Image =  transform.Find("bg/star2 (1)").gameObject.GetComponent<Image>();
        detail.star1_Image =  transform.Find("bg/star1").gameObject.GetComponent<Image>();
        detail.star2_Image =  transform.Find("bg/star2").gameObject.GetComponent<Image>();
        detail.star3_Image =  transform.Find("bg/star3").gameObject.GetComponent<Image>();
        detail.Common_Start_Text =  transform.Find("bg/StartButton/Common_Start").gameObject.GetComponent<Text>();
        detail.Common_Start_Shadow =  transform.Find("bg/StartButton/Common_Start").gameObject.GetComponent<Shadow>();
        detail.Common_Start_ContentSizeFitter =  transform.Find("bg/StartButton/Common_Start").gameObject.GetComponent<ContentSizeFitter>();
        detail.StartButton_Image =  transform.Find("bg/StartButton").gameObject.GetComponent<Image>();
        detail.StartButton_Button =  transform.Find("bg/StartButton").gameObject.GetComponent<Button>();
        // Image_Image is assigned again near the end of the method, from the share icon's head
        // image, so this button-one reference does not last past this method.
        detail.Image_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton1/Image").gameObject.GetComponent<Image>();
        // Count, SelectImg, addimage, RDImage, xianshi, Icon, fx_prop_select and openRemark exist
        // once per skill button but share one set of fields. Each later button's lookups overwrite
        // them, so after the method they refer to the third button's children.
        detail.Count_Text =  transform.Find("bg/SkillFather/S_SkillPlayButton1/Icon/RDImage/Count").gameObject.GetComponent<Text>();
        detail.Count_Shadow =  transform.Find("bg/SkillFather/S_SkillPlayButton1/Icon/RDImage/Count").gameObject.GetComponent<Shadow>();
        detail.Count_ContentSizeFitter =  transform.Find("bg/SkillFather/S_SkillPlayButton1/Icon/RDImage/Count").gameObject.GetComponent<ContentSizeFitter>();
        detail.SelectImg_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton1/Icon/RDImage/SelectImg").gameObject.GetComponent<Image>();
        detail.addimage_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton1/Icon/RDImage/addimage").gameObject.GetComponent<Image>();
        detail.RDImage_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton1/Icon/RDImage").gameObject.GetComponent<Image>();
        detail.xianshi_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton1/Icon/xianshi").gameObject.GetComponent<Image>();
        detail.Icon_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton1/Icon").gameObject.GetComponent<Image>();
        detail.fx_prop_select_SkeletonGraphic =  transform.Find("bg/SkillFather/S_SkillPlayButton1/fx_prop_select").gameObject.GetComponent<Spine.Unity.SkeletonGraphic>();
        detail.openRemark_Text =  transform.Find("bg/SkillFather/S_SkillPlayButton1/openRemark").gameObject.GetComponent<Text>();
        detail.openRemark_Shadow =  transform.Find("bg/SkillFather/S_SkillPlayButton1/openRemark").gameObject.GetComponent<Shadow>();
        detail.openRemark_ContentSizeFitter =  transform.Find("bg/SkillFather/S_SkillPlayButton1/openRemark").gameObject.GetComponent<ContentSizeFitter>();
        // Only the S_SkillPlayButtonN_Image, _Button and _SkillPlayBtn fields, plus Image1 and
        // Image2, are kept separately for each skill button.
        detail.S_SkillPlayButton1_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton1").gameObject.GetComponent<Image>();
        detail.S_SkillPlayButton1_Button =  transform.Find("bg/SkillFather/S_SkillPlayButton1").gameObject.GetComponent<Button>();
        detail.S_SkillPlayButton1_SkillPlayBtn =  transform.Find("bg/SkillFather/S_SkillPlayButton1").gameObject.GetComponent<SkillPlayBtn>();
        // For the second button, the lookups reassign the shared fields already set by button one.
        detail.Image1_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton2/Image (1)").gameObject.GetComponent<Image>();
        detail.openRemark_Text =  transform.Find("bg/SkillFather/S_SkillPlayButton2/openRemark").gameObject.GetComponent<Text>();
        detail.openRemark_Shadow =  transform.Find("bg/SkillFather/S_SkillPlayButton2/openRemark").gameObject.GetComponent<Shadow>();
        detail.openRemark_ContentSizeFitter =  transform.Find("bg/SkillFather/S_SkillPlayButton2/openRemark").gameObject.GetComponent<ContentSizeFitter>();
        detail.xianshi_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton2/Icon/xianshi").gameObject.GetComponent<Image>();
        detail.Count_Text =  transform.Find("bg/SkillFather/S_SkillPlayButton2/Icon/RDImage/Count").gameObject.GetComponent<Text>();
        detail.Count_Shadow =  transform.Find("bg/SkillFather/S_SkillPlayButton2/Icon/RDImage/Count").gameObject.GetComponent<Shadow>();
        detail.Count_ContentSizeFitter =  transform.Find("bg/SkillFather/S_SkillPlayButton2/Icon/RDImage/Count").gameObject.GetComponent<ContentSizeFitter>();
        detail.SelectImg_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton2/Icon/RDImage/SelectImg").gameObject.GetComponent<Image>();
        detail.addimage_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton2/Icon/RDImage/addimage").gameObject.GetComponent<Image>();
        detail.RDImage_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton2/Icon/RDImage").gameObject.GetComponent<Image>();
        detail.Icon_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton2/Icon").gameObject.GetComponent<Image>();
        detail.fx_prop_select_SkeletonGraphic =  transform.Find("bg/SkillFather/S_SkillPlayButton2/fx_prop_select").gameObject.GetComponent<Spine.Unity.SkeletonGraphic>();
        detail.S_SkillPlayButton2_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton2").gameObject.GetComponent<Image>();
        detail.S_SkillPlayButton2_Button =  transform.Find("bg/SkillFather/S_SkillPlayButton2").gameObject.GetComponent<Button>();
        detail.S_SkillPlayButton2_SkillPlayBtn =  transform.Find("bg/SkillFather/S_SkillPlayButton2").gameObject.GetComponent<SkillPlayBtn>();
        // The third button's lookups are the last to assign the shared fields, so these are the
        // references left in detail.
        detail.Image2_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton3/Image (2)").gameObject.GetComponent<Image>();
        detail.xianshi_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton3/Icon/xianshi").gameObject.GetComponent<Image>();
        detail.Count_Text =  transform.Find("bg/SkillFather/S_SkillPlayButton3/Icon/RDImage/Count").gameObject.GetComponent<Text>();
        detail.Count_Shadow =  transform.Find("bg/SkillFather/S_SkillPlayButton3/Icon/RDImage/Count").gameObject.GetComponent<Shadow>();
        detail.Count_ContentSizeFitter =  transform.Find("bg/SkillFather/S_SkillPlayButton3/Icon/RDImage/Count").gameObject.GetComponent<ContentSizeFitter>();
        detail.SelectImg_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton3/Icon/RDImage/SelectImg").gameObject.GetComponent<Image>();
        detail.addimage_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton3/Icon/RDImage/addimage").gameObject.GetComponent<Image>();
        detail.RDImage_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton3/Icon/RDImage").gameObject.GetComponent<Image>();
        detail.Icon_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton3/Icon").gameObject.GetComponent<Image>();
        detail.openRemark_Text =  transform.Find("bg/SkillFather/S_SkillPlayButton3/openRemark").gameObject.GetComponent<Text>();
        detail.openRemark_Shadow =  transform.Find("bg/SkillFather/S_SkillPlayButton3/openRemark").gameObject.GetComponent<Shadow>();
        detail.openRemark_ContentSizeFitter =  transform.Find("bg/SkillFather/S_SkillPlayButton3/openRemark").gameObject.GetComponent<ContentSizeFitter>();
        detail.fx_prop_select_SkeletonGraphic =  transform.Find("bg/SkillFather/S_SkillPlayButton3/fx_prop_select").gameObject.GetComponent<Spine.Unity.SkeletonGraphic>();
        detail.S_SkillPlayButton3_Image =  transform.Find("bg/SkillFather/S_SkillPlayButton3").gameObject.GetComponent<Image>();
        detail.S_SkillPlayButton3_Button =  transform.Find("bg/SkillFather/S_SkillPlayButton3").gameObject.GetComponent<Button>();
        detail.S_SkillPlayButton3_SkillPlayBtn =  transform.Find("bg/SkillFather/S_SkillPlayButton3").gameObject.GetComponent<SkillPlayBtn>();
        // The parent of the three skill buttons carries a GridLayoutGroup, which lays them out.
        detail.SkillFather_GridLayoutGroup =  transform.Find("bg/SkillFather").gameObject.GetComponent<GridLayoutGroup>();
        detail.S_CloseButton_Image =  transform.Find("bg/S_CloseButton").gameObject.GetComponent<Image>();
        detail.S_CloseButton_Button =  transform.Find("bg/S_CloseButton").gameObject.GetComponent<Button>();
        // Reassigns Image_Image, replacing the reference taken from the first skill button.
        detail.Image_Image =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/HeadIcon/Image").gameObject.GetComponent<Image>();
        detail.HeadIcon_Image =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/HeadIcon").gameObject.GetComponent<Image>();
        detail.FacebookRankingText_Text =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/LevelImage/FacebookRankingText").gameObject.GetComponent<Text>();
        detail.FacebookRankingText_Shadow =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/LevelImage/FacebookRankingText").gameObject.GetComponent<Shadow>();
        detail.FacebookRankingText_ContentSizeFitter =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/LevelImage/FacebookRankingText").gameObject.GetComponent<ContentSizeFitter>();
        detail.LevelImage_Image =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/LevelImage").gameObject.GetComponent<Image>();
        detail.Name_Text =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/Name").gameObject.GetComponent<Text>();
        detail.Name_Shadow =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/Name").gameObject.GetComponent<Shadow>();
        detail.Name_ContentSizeFitter =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/Name").gameObject.GetComponent<ContentSizeFitter>();
        // Unlike the other text children, Score gets no Shadow lookup, so only its Text and
        // ContentSizeFitter are stored.
        detail.Score_Text =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/Score").gameObject.GetComponent<Text>();
        detail.Score_ContentSizeFitter =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/Score").gameObject.GetComponent<ContentSizeFitter>();
        detail.WinUI_FacebookShareIcon_Image =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon").gameObject.GetComponent<Image>();
        // Only one share icon is looked up, at a fixed path; other children of IconObjList are not
        // bound here.
        detail.WinUI_FacebookShareIcon_FaceBookLevelIcon =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon").gameObject.GetComponent<FaceBookLevelIcon>();
        detail.IconObjList_GridLayoutGroup =  transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList").gameObject.GetComponent<GridLayoutGroup>();
        detail.FaceImg_Image =  transform.Find("bg/WinUI_FacebookShare/FaceImg").gameObject.GetComponent<Image>();
        detail.FaceImg_Mask =  transform.Find("bg/WinUI_FacebookShare/FaceImg").gameObject.GetComponent<Mask>();
        // FaceImg carries an Image, a Mask and a ScrollRect, so the icon list under it scrolls
        // inside the masked area.
        detail.FaceImg_ScrollRect =  transform.Find("bg/WinUI_FacebookShare/FaceImg").gameObject.GetComponent<ScrollRect>();
        detail.WinUI_FacebookShare_Image =  transform.Find("bg/WinUI_FacebookShare").gameObject.GetComponent<Image>();
        // The share area's own WinUI_FacebookShare component is stored next to its Image.
        detail.WinUI_FacebookShare_WinUI_FacebookShare =  transform.Find("bg/WinUI_FacebookShare").gameObject.GetComponent<WinUI_FacebookShare>();
        detail.ui_box_panel_SkeletonGraphic =  transform.Find("bg/adReward/ui_box_panel").gameObject.GetComponent<Spine.Unity.SkeletonGraphic>();
        detail.adReward_Image =  transform.Find("bg/adReward").gameObject.GetComponent<Image>();
        detail.adReward_Button =  transform.Find("bg/adReward").gameObject.GetComponent<Button>();
        detail.adReward2_Image =  transform.Find("bg/adReward2").gameObject.GetComponent<Image>();
        detail.adReward2_Button =  transform.Find("bg/adReward2").gameObject.GetComponent<Button>();
        // The root bg image is looked up last, after every path beneath it.
        detail.bg_Image =  transform.Find("bg").gameObject.GetComponent<Image>();


        /* Auto generated by Tools, do not add custom members and functions here */

        BtnAnimationBase StartButton_BtnAnimationBase = detail.StartButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        // AddComponent adds a new BtnAnimationBase every time, so these buttons must already be
        // bound above. A null StartButton_Button throws here and leaves the later buttons without
        // actions.
        StartButton_BtnAnimationBase.SetType(BtnType.NONE);
        // The handler is passed as a method group on this instance, so a subclass override of
        // OnStartButton is the one that runs.
        StartButton_BtnAnimationBase.SetAction(OnStartButton);
        BtnAnimationBase S_SkillPlayButton1_BtnAnimationBase = detail.S_SkillPlayButton1_Button.gameObject.AddComponent<BtnAnimationBase>();
        // The three skill buttons and the close button get BtnType.STATIC, while the start and
        // both ad buttons get BtnType.NONE.
        S_SkillPlayButton1_BtnAnimationBase.SetType(BtnType.STATIC);
        S_SkillPlayButton1_BtnAnimationBase.SetAction(OnS_SkillPlayButton1);
        BtnAnimationBase S_SkillPlayButton2_BtnAnimationBase = detail.S_SkillPlayButton2_Button.gameObject.AddComponent<BtnAnimationBase>();
        S_SkillPlayButton2_BtnAnimationBase.SetType(BtnType.STATIC);
        S_SkillPlayButton2_BtnAnimationBase.SetAction(OnS_SkillPlayButton2);
        BtnAnimationBase S_SkillPlayButton3_BtnAnimationBase = detail.S_SkillPlayButton3_Button.gameObject.AddComponent<BtnAnimationBase>();
        S_SkillPlayButton3_BtnAnimationBase.SetType(BtnType.STATIC);
        // Each skill button gets its own handler, even though the detail fields for their children
        // are shared.
        S_SkillPlayButton3_BtnAnimationBase.SetAction(OnS_SkillPlayButton3);
        BtnAnimationBase S_CloseButton_BtnAnimationBase = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        S_CloseButton_BtnAnimationBase.SetType(BtnType.STATIC);
        // The close button is the only one whose base handler does something.
        S_CloseButton_BtnAnimationBase.SetAction(OnS_CloseButton);
        BtnAnimationBase adReward_BtnAnimationBase = detail.adReward_Button.gameObject.AddComponent<BtnAnimationBase>();
        adReward_BtnAnimationBase.SetType(BtnType.NONE);
        // Both ad buttons use BtnType.NONE and empty handlers here, so a click does nothing until
        // a subclass overrides OnadReward or OnadReward2.
        adReward_BtnAnimationBase.SetAction(OnadReward);
        BtnAnimationBase adReward2_BtnAnimationBase = detail.adReward2_Button.gameObject.AddComponent<BtnAnimationBase>();
        adReward2_BtnAnimationBase.SetType(BtnType.NONE);
        adReward2_BtnAnimationBase.SetAction(OnadReward2);
        /* Auto generated end */

    }
    /// <summary>
    /// Called from Start only after SetAllMemberValue has returned without throwing. The base
    /// version does nothing, so subclasses put their first-time setup here.
    /// </summary>
    public virtual void InitUI()
    {

    }

	
    /* Auto generated by Tools, do not add custom members and functions here */
    /* Auto generated end */

    public virtual void OnStartButton()
    {
        
    }
    /// <summary>
    /// Each of the three skill handlers is empty in the base; which button triggers which handler
    /// is fixed by the SetAction calls above.
    /// </summary>
    public virtual void OnS_SkillPlayButton1()
    {
        
    }
    public virtual void OnS_SkillPlayButton2()
    {
        
    }
    public virtual void OnS_SkillPlayButton3()
    {
        
    }
    /// <summary>
    /// An override that does not call the base version no longer closes the panel.
    /// </summary>
    public virtual void OnS_CloseButton()
    {
        
                // Closes a panel through the UI singleton; the effect of the two flags is decided
                // inside ClosePanel.
                UI.Instance.ClosePanel(true, false);
            
    }
    /// <summary>
    /// Empty hook for the first ad button, called through its BtnAnimationBase action.
    /// </summary>
    public virtual void OnadReward()
    {
        
    }
    /// <summary>
    /// Empty hook for the second ad button, which is wired the same way as the first.
    /// </summary>
    public virtual void OnadReward2()
    {
        
    }
}
