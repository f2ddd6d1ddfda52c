/*
 * Looks up a panel's UI components by hierarchy path, stores them in a detail object and wires the
 * next and close buttons to overridable handlers. At Start, SetAllMemberValue fills the fields of
 * WinUIChinaPanelDetail through Transform.Find and GetComponent, then attaches a BtnAnimationBase
 * to each button whose action calls OnNextBtn or OnCloseBtn. InitUI runs afterwards, so an
 * override can rely on the references being set. All three hooks are empty here, so any behavior
 * comes from overrides in derived classes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


/// <summary>
/// Plain holder of component references for this panel. It has no Serializable attribute, so Unity
/// does not fill it; WinUIChinaPanelBase creates it in code and fills it at runtime.
/// </summary>
public class WinUIChinaPanelDetail
{
    public Image center_Image;
    public Text Level_Interface_Level_S_Text;
    public Shadow Level_Interface_Level_S_Shadow;
    public ContentSizeFitter Level_Interface_Level_S_ContentSizeFitter;
    public Image Titlebg_Image;
    /// <summary>
    /// The "(1)" copies of the star objects map to star31, star21 and star11, while star1 to star3
    /// map to the plain names.
    /// </summary>
    public Image star31_Image;
    public Image star21_Image;
    public Image star11_Image;
    public Image star1_Image;
    public Image star2_Image;
    public Image star3_Image;
    /// <summary>
    /// Several lookups in SetAllMemberValue write to Image_Image, so after that method it holds the
    /// last one found, the Image under Panel/bg/Down/box.
    /// </summary>
    public Image Image_Image;
    public Text ChinaAddText_Text;
    public Shadow ChinaAddText_Shadow;
    public ContentSizeFitter ChinaAddText_ContentSizeFitter;
    public Text ChinaAddText1_Text;
    public Shadow ChinaAddText1_Shadow;
    public ContentSizeFitter ChinaAddText1_ContentSizeFitter;
    public Text Win_InterFace_Next_Text;
    public Shadow Win_InterFace_Next_Shadow;
    public ContentSizeFitter Win_InterFace_Next_ContentSizeFitter;
    public Image NextBtn_Image;
    public Button NextBtn_Button;
    public Image CloseBtn_Image;
    public Button CloseBtn_Button;
    public Text Score_Text;
    public Shadow Score_Shadow;
    public ContentSizeFitter Score_ContentSizeFitter;
    public Text Win_InterFace_Score_Text;
    public Shadow Win_InterFace_Score_Shadow;
    public ContentSizeFitter Win_InterFace_Score_ContentSizeFitter;
    public Image line_Image;
    public Text Score1_Text;
    public Shadow Score1_Shadow;
    public ContentSizeFitter Score1_ContentSizeFitter;
    public Image startbg_Image;
    public Image box_Image;
    public Image bg_Image;
    public Image Panel_Image;
}


public class WinUIChinaPanelBase : BasePanel
{
    /// <summary>
    /// The field initializer ensures SetAllMemberValue always has an instance to write into.
    /// </summary>
    public WinUIChinaPanelDetail detail = new WinUIChinaPanelDetail();

    /// <summary>
    /// Unity calls Start once, before the first frame update of the enabled component. The order
    /// matters: InitUI comes after SetAllMemberValue so overrides see filled references. If a
    /// lookup throws, InitUI is skipped and the exception is only logged.
    /// </summary>
    private void Start()
    {
		try
		{
            SetAllMemberValue();
            InitUI();
		}catch(Exception e)
		{
            // The panel keeps running after a logged error, and any fields not yet reached stay
            // null.
            Debug.LogError("UI error :" + e);
		}
    }

    /// <summary>
    /// Paths are relative to this object's transform and must match the child names exactly,
    /// including spaces and "(1)" suffixes. Transform.Find returns null on a miss, the following
    /// .gameObject then throws, and the rest of the method is abandoned.
    /// </summary>
    public void SetAllMemberValue()
    {
        detail.center_Image = base.transform.Find("Panel/bg/center").gameObject.GetComponent<Image>();
        detail.Level_Interface_Level_S_Text = base.transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<Text>();
        detail.Level_Interface_Level_S_Shadow = base.transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<Shadow>();
        detail.Level_Interface_Level_S_ContentSizeFitter = base.transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<ContentSizeFitter>();
        detail.Titlebg_Image = base.transform.Find("Panel/bg/Titlebg").gameObject.GetComponent<Image>();
        detail.star31_Image = base.transform.Find("Panel/bg/star3 (1)").gameObject.GetComponent<Image>();
        detail.star21_Image = base.transform.Find("Panel/bg/star2 (1)").gameObject.GetComponent<Image>();
        detail.star11_Image = base.transform.Find("Panel/bg/star1 (1)").gameObject.GetComponent<Image>();
        detail.star1_Image = base.transform.Find("Panel/bg/star1").gameObject.GetComponent<Image>();
        detail.star2_Image = base.transform.Find("Panel/bg/star2").gameObject.GetComponent<Image>();
        detail.star3_Image = base.transform.Find("Panel/bg/star3").gameObject.GetComponent<Image>();
        detail.Image_Image = base.transform.Find("Panel/bg/Image/Image").gameObject.GetComponent<Image>();
        detail.ChinaAddText_Text = base.transform.Find("Panel/bg/Image/ChinaAddText").gameObject.GetComponent<Text>();
        detail.ChinaAddText_Shadow = base.transform.Find("Panel/bg/Image/ChinaAddText").gameObject.GetComponent<Shadow>();
        detail.ChinaAddText_ContentSizeFitter = base.transform.Find("Panel/bg/Image/ChinaAddText").gameObject.GetComponent<ContentSizeFitter>();
        detail.Image_Image = base.transform.Find("Panel/bg/Image/Image").gameObject.GetComponent<Image>();
        detail.ChinaAddText1_Text = base.transform.Find("Panel/bg/Image/ChinaAddText (1)").gameObject.GetComponent<Text>();
        detail.ChinaAddText1_Shadow = base.transform.Find("Panel/bg/Image/ChinaAddText (1)").gameObject.GetComponent<Shadow>();
        detail.ChinaAddText1_ContentSizeFitter = base.transform.Find("Panel/bg/Image/ChinaAddText (1)").gameObject.GetComponent<ContentSizeFitter>();
        detail.Image_Image = base.transform.Find("Panel/bg/Image").gameObject.GetComponent<Image>();
        detail.Win_InterFace_Next_Text = base.transform.Find("Panel/bg/NextBtn/Win_InterFace_Next").gameObject.GetComponent<Text>();
        detail.Win_InterFace_Next_Shadow = base.transform.Find("Panel/bg/NextBtn/Win_InterFace_Next").gameObject.GetComponent<Shadow>();
        detail.Win_InterFace_Next_ContentSizeFitter = base.transform.Find("Panel/bg/NextBtn/Win_InterFace_Next").gameObject.GetComponent<ContentSizeFitter>();
        detail.NextBtn_Image = base.transform.Find("Panel/bg/NextBtn").gameObject.GetComponent<Image>();
        detail.NextBtn_Button = base.transform.Find("Panel/bg/NextBtn").gameObject.GetComponent<Button>();
        detail.CloseBtn_Image = base.transform.Find("Panel/bg/CloseBtn").gameObject.GetComponent<Image>();
        detail.CloseBtn_Button = base.transform.Find("Panel/bg/CloseBtn").gameObject.GetComponent<Button>();
        detail.Score_Text = base.transform.Find("Panel/bg/Score").gameObject.GetComponent<Text>();
        detail.Score_Shadow = base.transform.Find("Panel/bg/Score").gameObject.GetComponent<Shadow>();
        detail.Score_ContentSizeFitter = base.transform.Find("Panel/bg/Score").gameObject.GetComponent<ContentSizeFitter>();
        detail.Win_InterFace_Score_Text = base.transform.Find("Panel/bg/Win_InterFace_Score").gameObject.GetComponent<Text>();
        detail.Win_InterFace_Score_Shadow = base.transform.Find("Panel/bg/Win_InterFace_Score").gameObject.GetComponent<Shadow>();
        detail.Win_InterFace_Score_ContentSizeFitter = base.transform.Find("Panel/bg/Win_InterFace_Score").gameObject.GetComponent<ContentSizeFitter>();
        detail.Image_Image = base.transform.Find("Panel/bg/Down/line/Image").gameObject.GetComponent<Image>();
        detail.line_Image = base.transform.Find("Panel/bg/Down/line").gameObject.GetComponent<Image>();
        detail.Score1_Text = base.transform.Find("Panel/bg/Down/startbg/Score (1)").gameObject.GetComponent<Text>();
        detail.Score1_Shadow = base.transform.Find("Panel/bg/Down/startbg/Score (1)").gameObject.GetComponent<Shadow>();
        detail.Score1_ContentSizeFitter = base.transform.Find("Panel/bg/Down/startbg/Score (1)").gameObject.GetComponent<ContentSizeFitter>();
        detail.Image_Image = base.transform.Find("Panel/bg/Down/startbg/Image").gameObject.GetComponent<Image>();
        detail.startbg_Image = base.transform.Find("Panel/bg/Down/startbg").gameObject.GetComponent<Image>();
        // This is the last write to Image_Image, so this box child is the value the field keeps.
        detail.Image_Image = base.transform.Find("Panel/bg/Down/box/Image").gameObject.GetComponent<Image>();
        detail.box_Image = base.transform.Find("Panel/bg/Down/box").gameObject.GetComponent<Image>();
        detail.bg_Image = base.transform.Find("Panel/bg").gameObject.GetComponent<Image>();
        detail.Panel_Image = base.transform.Find("Panel").gameObject.GetComponent<Image>();

        // AddComponent adds a new BtnAnimationBase every time it runs, so calling this method
        // twice would give each button two of them. Each one is given type NONE and the handler it
        // should call.
        BtnAnimationBase BtnAnimationBaseNextBtn_Button = detail.NextBtn_Button.gameObject.AddComponent<BtnAnimationBase>();
        BtnAnimationBaseNextBtn_Button.SetType(BtnType.NONE);
        BtnAnimationBaseNextBtn_Button.SetAction(OnNextBtn);
        BtnAnimationBase BtnAnimationBaseCloseBtn_Button = detail.CloseBtn_Button.gameObject.AddComponent<BtnAnimationBase>();
        BtnAnimationBaseCloseBtn_Button.SetType(BtnType.NONE);
        BtnAnimationBaseCloseBtn_Button.SetAction(OnCloseBtn);
    }

    /// <summary>
    /// Called once from Start after all references are set. It is empty here, so derived panels
    /// override it to set initial content.
    /// </summary>
    public virtual void InitUI()
    {
    }

    /// <summary>
    /// Invoked through the BtnAnimationBase attached to NextBtn. It does nothing unless overridden.
    /// </summary>
    public virtual void OnNextBtn()
    {
    }
    /// <summary>
    /// Invoked through the BtnAnimationBase on CloseBtn. It is empty here, so a click runs no
    /// handler logic unless a subclass overrides this.
    /// </summary>
    public virtual void OnCloseBtn()
    {
    }
}
