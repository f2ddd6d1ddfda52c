/*
 * Looks up the panel's UI components by fixed hierarchy paths under this transform, stores them on
 * detail, and wires the use and close buttons to overridable handlers through added
 * BtnAnimationBase components. Unity's Start runs the lookup first and then InitUI, so subclasses
 * can read detail fields inside InitUI. Any exception during setup, such as a missing child path,
 * is caught and logged, and the remaining setup steps are skipped.
 */
using System;
using System.Security.Cryptography;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BeiBaoPanelBase : BasePanel
{
    /// <summary>
    /// Filled only by SetAllMemberValue, so its component references stay unset until Start has
    /// run.
    /// </summary>
    public BeiBaoPanelDetail detail;
    /// <summary>
    /// Paths are relative to this transform; Transform.Find returns null for a missing path, and
    /// the .gameObject access then throws, so the later lookups and the button wiring never run.
    /// Each call also adds new BtnAnimationBase components to the same buttons; Start makes the
    /// only call shown.
    /// </summary>
    public void SetAllMemberValue()
    {
        // A node can be looked up once per component type, e.g. "SaleTitle (1)" yields both a Text
        // and a Shadow; GetComponent returns null without throwing if that type is absent, leaving
        // the field null.
        detail.SaleTitle1_Text = transform.Find("Panel/bg/TitleBg/SaleTitle (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.SaleTitle1_Shadow = transform.Find("Panel/bg/TitleBg/SaleTitle (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.TitleBg_Image = transform.Find("Panel/bg/TitleBg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Image_Image = transform.Find("Panel/bg/bg/bg (1)/group/N_Button1/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Count_Text = transform.Find("Panel/bg/bg/bg (1)/group/N_Button1/Count").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Count_Shadow = transform.Find("Panel/bg/bg/bg (1)/group/N_Button1/Count").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Count2_Text = transform.Find("Panel/bg/bg/bg (1)/group/N_Button1/Time/Count (2)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Count2_Shadow = transform.Find("Panel/bg/bg/bg (1)/group/N_Button1/Time/Count (2)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Time_Text = transform.Find("Panel/bg/bg/bg (1)/group/N_Button1/Time").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Time_Shadow = transform.Find("Panel/bg/bg/bg (1)/group/N_Button1/Time").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.group_GridLayoutGroup = transform.Find("Panel/bg/bg/bg (1)/group").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
        detail.bg1_Image = transform.Find("Panel/bg/bg/bg (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.bg1_ScrollRect = transform.Find("Panel/bg/bg/bg (1)").gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
        detail.bg1_Mask = transform.Find("Panel/bg/bg/bg (1)").gameObject.GetComponent<UnityEngine.UI.Mask>();
        detail.bg_Image = transform.Find("Panel/bg/bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Name_Text = transform.Find("Panel/bg/N_Button/Name").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Name_Shadow = transform.Find("Panel/bg/N_Button/Name").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Name_ContentSizeFitter = transform.Find("Panel/bg/N_Button/Name").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Remark_Text = transform.Find("Panel/bg/N_Button/Remark").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Remark_Shadow = transform.Find("Panel/bg/N_Button/Remark").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Remark_ContentSizeFitter = transform.Find("Panel/bg/N_Button/Remark").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Image_Image = transform.Find("Panel/bg/N_Button/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Name1_Text = transform.Find("Panel/bg/UseBtn/Name (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Name1_Shadow = transform.Find("Panel/bg/UseBtn/Name (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Name1_ContentSizeFitter = transform.Find("Panel/bg/UseBtn/Name (1)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.UseBtn_Image = transform.Find("Panel/bg/UseBtn").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.UseBtn_Button = transform.Find("Panel/bg/UseBtn").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.S_CloseButton_Image = transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.bg_Image = transform.Find("Panel/bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Panel_Image = transform.Find("Panel").gameObject.GetComponent<UnityEngine.UI.Image>();

        // 这是 按钮附加的动画 
        var uSeBtn_BtnAnimationBase =  detail.UseBtn_Button.gameObject.AddComponent<BtnAnimationBase>();
        uSeBtn_BtnAnimationBase.SetType(BtnType.NONE);
        // Passing the virtual method as a delegate binds to the most derived override, so
        // subclasses handle the click just by overriding OnUseBtn.
        uSeBtn_BtnAnimationBase.SetAction(OnUseBtn);
        
        
        // 这是 按钮附加的动画 
        var s_CloseButton_BtnAnimationBase =  detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        s_CloseButton_BtnAnimationBase.SetType(BtnType.STATIC);
        // The close button is wired the same way, with its own animation type, and routes to
        // OnS_CloseButton.
        s_CloseButton_BtnAnimationBase.SetAction(OnS_CloseButton);
    }    private void Start()
    {
        try
        {
            // Must come before InitUI, because overrides of InitUI rely on the detail fields being
            // assigned.
            SetAllMemberValue();
            InitUI();
        }
        catch (Exception exception)
        {
            // Exceptions from both SetAllMemberValue and InitUI end up here and are only logged,
            // so the panel stays open in a partly initialised state.
            Debug.LogError("UI error :" + exception);
        }
    }

    /// <summary>
    /// Empty hook for subclasses, called once from Start after the component lookup.
    /// </summary>
    public virtual void InitUI()
    {
    }

    /// <summary>
    /// Empty by default, so the use button does nothing unless a subclass overrides this.
    /// </summary>
    public virtual void OnUseBtn()
    {
    }

    /// <summary>
    /// Default close behaviour; an override that should still close the panel has to call the base
    /// method.
    /// </summary>
    public virtual void OnS_CloseButton()
    {
        UI.Instance.ClosePanel(true, false);

    }    
}
