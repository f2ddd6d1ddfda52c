/*
 * Binds the second code-redeem panel's components, all found under a Panel root, into detail when
 * Unity starts it, then calls InitUI. Start runs SetAllMemberValue and then InitUI inside a
 * try/catch that only logs failures. The redeem button and the close button each get a
 * BtnAnimationBase of STATIC type, whose action points at a virtual handler. By default the close
 * handler closes the panel through the UI singleton, while the redeem handler stays empty for
 * subclasses to fill.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class CdKey2PanelBase : BasePanel
{
    public CdKey2PanelDetail detail;
    
    /// <summary>
    /// Unity calls this once, before the first frame in which the component is enabled. Binding
    /// comes before InitUI so that overrides see filled references.
    /// </summary>
    private void Start()
    {
        try
        {
            SetAllMemberValue();
            InitUI();
        }
        catch (System.Exception ex)
        {
            // The exception is logged and swallowed, so a broken hierarchy shows only in the
            // console. The panel keeps whatever bindings succeeded before the throw and gets no
            // button wiring.
            Debug.LogError("UI error :" + ex);
        }
    }

    public void SetAllMemberValue()
    {
        // Every path starts at Panel, one level deeper than in CdKeyPanelBase. Child names such as
        // CdKeyText (1) include the space and parentheses, so renaming or reparenting any of them
        // makes Find return null and throws here.
        detail.CdKeyText1_Text = transform.Find("Panel/bg/Image/CdKeyText (1)").gameObject.GetComponent<Text> ();
detail.CdKeyText1_Shadow = transform.Find("Panel/bg/Image/CdKeyText (1)").gameObject.GetComponent<Shadow> ();
detail.CdKeyText1_ContentSizeFitter = transform.Find("Panel/bg/Image/CdKeyText (1)").gameObject.GetComponent<ContentSizeFitter> ();
detail.CdKeyText_Text = transform.Find("Panel/bg/Image/S_CdKeyButton/CdKeyText").gameObject.GetComponent<Text> ();
detail.CdKeyText_Shadow = transform.Find("Panel/bg/Image/S_CdKeyButton/CdKeyText").gameObject.GetComponent<Shadow> ();
detail.CdKeyText_ContentSizeFitter = transform.Find("Panel/bg/Image/S_CdKeyButton/CdKeyText").gameObject.GetComponent<ContentSizeFitter> ();
detail.S_CdKeyButton_Image = transform.Find("Panel/bg/Image/S_CdKeyButton").gameObject.GetComponent<Image> ();
detail.S_CdKeyButton_Button = transform.Find("Panel/bg/Image/S_CdKeyButton").gameObject.GetComponent<Button> ();
detail.Image_Image = transform.Find("Panel/bg/Image/Image").gameObject.GetComponent<Image> ();
detail.CdKeyText2_Text = transform.Find("Panel/bg/Image/CdKeyText (2)").gameObject.GetComponent<Text> ();
detail.CdKeyText2_Shadow = transform.Find("Panel/bg/Image/CdKeyText (2)").gameObject.GetComponent<Shadow> ();
detail.CdKeyText2_ContentSizeFitter = transform.Find("Panel/bg/Image/CdKeyText (2)").gameObject.GetComponent<ContentSizeFitter> ();
detail.CdKeyText3_Text = transform.Find("Panel/bg/Image/CdKeyText (3)").gameObject.GetComponent<Text> ();
detail.CdKeyText3_Shadow = transform.Find("Panel/bg/Image/CdKeyText (3)").gameObject.GetComponent<Shadow> ();
detail.CdKeyText3_ContentSizeFitter = transform.Find("Panel/bg/Image/CdKeyText (3)").gameObject.GetComponent<ContentSizeFitter> ();
detail.Image_Image = transform.Find("Panel/bg/Image").gameObject.GetComponent<Image> ();
detail.Titlebg_Image = transform.Find("Panel/bg/Titlebg").gameObject.GetComponent<Image> ();
detail.S_CloseButton_Image = transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<Image> ();
detail.S_CloseButton_Button = transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<Button> ();
detail.Title_Text = transform.Find("Panel/bg/Title").gameObject.GetComponent<Text> ();
detail.Title_Shadow = transform.Find("Panel/bg/Title").gameObject.GetComponent<Shadow> ();
detail.Title_ContentSizeFitter = transform.Find("Panel/bg/Title").gameObject.GetComponent<ContentSizeFitter> ();
// The placeholder and the typed text are bound as separate Text components; the InputField itself
// is bound further down as InputField_InputField.
detail.Placeholder_Text = transform.Find("Panel/bg/InputField/Placeholder").gameObject.GetComponent<Text> ();
detail.Text_Text = transform.Find("Panel/bg/InputField/Text").gameObject.GetComponent<Text> ();
detail.InputField_Image = transform.Find("Panel/bg/InputField").gameObject.GetComponent<Image> ();
detail.InputField_InputField = transform.Find("Panel/bg/InputField").gameObject.GetComponent<InputField> ();
detail.bg_Image = transform.Find("Panel/bg").gameObject.GetComponent<Image> ();
detail.Panel_Image = transform.Find("Panel").gameObject.GetComponent<Image> ();
// Buttons are wired only after every lookup above succeeds, since any earlier throw jumps straight
// to the catch in Start.
BtnAnimationBase xS_CdKeyButton = detail.S_CdKeyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
xS_CdKeyButton.SetType(BtnType.STATIC);
xS_CdKeyButton.SetAction(OnS_CdKeyButton);
BtnAnimationBase xS_CloseButton = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
xS_CloseButton.SetType(BtnType.STATIC);
xS_CloseButton.SetAction(OnS_CloseButton);

    }

    public virtual void InitUI()
    {
    }

    public virtual void OnS_CdKeyButton(){
}
/// <summary>
/// By default this closes through UI.Instance.ClosePanel(true, false); an override that does not
/// call base loses this behaviour.
/// </summary>
public virtual void OnS_CloseButton(){
UI.Instance.ClosePanel(true, false);
}
}
