/*
 * Binds the code-redeem panel's components, found directly under bg, into detail when Unity starts
 * it, and wires its redeem and close buttons to virtual handlers. Start calls SetAllMemberValue
 * and then InitUI inside one try/catch. A missing child or an unset detail therefore stops binding
 * at that point, is logged, and InitUI never runs. Compared with the layout rooted at Panel, this
 * one adds Image (1) and an Image (2) group holding three more text labels, and its redeem button
 * uses BtnType.NONE rather than STATIC. Closing goes through the UI singleton by default, and
 * redeeming does nothing until a subclass overrides OnCdKeyButton.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class CdKeyPanelBase : BasePanel
{
    /// <summary>
    /// This class assigns into the object but never creates it, so it must already exist when Start
    /// runs.
    /// </summary>
    public CdKeyPanelDetail detail;
    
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
        // Each component is looked up with its own Find, so a Text, Shadow and ContentSizeFitter
        // on one child cost three Find calls. GetComponent returns null rather than throwing when
        // a component is absent, so only a missing child stops binding.
        detail.CdKeyText1_Text = transform.Find("bg/Image/CdKeyText (1)").gameObject.GetComponent<Text> ();
detail.CdKeyText1_Shadow = transform.Find("bg/Image/CdKeyText (1)").gameObject.GetComponent<Shadow> ();
detail.CdKeyText1_ContentSizeFitter = transform.Find("bg/Image/CdKeyText (1)").gameObject.GetComponent<ContentSizeFitter> ();
detail.CdKeyText_Text = transform.Find("bg/Image/CdKeyButton/CdKeyText").gameObject.GetComponent<Text> ();
detail.CdKeyText_Shadow = transform.Find("bg/Image/CdKeyButton/CdKeyText").gameObject.GetComponent<Shadow> ();
detail.CdKeyText_ContentSizeFitter = transform.Find("bg/Image/CdKeyButton/CdKeyText").gameObject.GetComponent<ContentSizeFitter> ();
detail.CdKeyButton_Image = transform.Find("bg/Image/CdKeyButton").gameObject.GetComponent<Image> ();
detail.CdKeyButton_Button = transform.Find("bg/Image/CdKeyButton").gameObject.GetComponent<Button> ();
detail.Image_Image = transform.Find("bg/Image/Image").gameObject.GetComponent<Image> ();
detail.CdKeyText2_Text = transform.Find("bg/Image/CdKeyText (2)").gameObject.GetComponent<Text> ();
detail.CdKeyText2_Shadow = transform.Find("bg/Image/CdKeyText (2)").gameObject.GetComponent<Shadow> ();
detail.CdKeyText2_ContentSizeFitter = transform.Find("bg/Image/CdKeyText (2)").gameObject.GetComponent<ContentSizeFitter> ();
detail.CdKeyText3_Text = transform.Find("bg/Image/CdKeyText (3)").gameObject.GetComponent<Text> ();
detail.CdKeyText3_Shadow = transform.Find("bg/Image/CdKeyText (3)").gameObject.GetComponent<Shadow> ();
detail.CdKeyText3_ContentSizeFitter = transform.Find("bg/Image/CdKeyText (3)").gameObject.GetComponent<ContentSizeFitter> ();
detail.Image_Image = transform.Find("bg/Image").gameObject.GetComponent<Image> ();
detail.Titlebg_Image = transform.Find("bg/Titlebg").gameObject.GetComponent<Image> ();
detail.S_CloseButton_Image = transform.Find("bg/S_CloseButton").gameObject.GetComponent<Image> ();
detail.S_CloseButton_Button = transform.Find("bg/S_CloseButton").gameObject.GetComponent<Button> ();
detail.Title_Text = transform.Find("bg/Title").gameObject.GetComponent<Text> ();
detail.Title_Shadow = transform.Find("bg/Title").gameObject.GetComponent<Shadow> ();
detail.Title_ContentSizeFitter = transform.Find("bg/Title").gameObject.GetComponent<ContentSizeFitter> ();
detail.Placeholder_Text = transform.Find("bg/InputField/Placeholder").gameObject.GetComponent<Text> ();
detail.Text_Text = transform.Find("bg/InputField/Text").gameObject.GetComponent<Text> ();
detail.InputField_Image = transform.Find("bg/InputField").gameObject.GetComponent<Image> ();
detail.InputField_InputField = transform.Find("bg/InputField").gameObject.GetComponent<InputField> ();
detail.Image1_Image = transform.Find("bg/Image (1)").gameObject.GetComponent<Image> ();
detail.Image_Image = transform.Find("bg/Image (2)/Image").gameObject.GetComponent<Image> ();
// The CdKeyText (4) to (6) labels sit under Image (2) and exist only in this layout. Each one
// binds its Text, Shadow and ContentSizeFitter the same way as the first three.
detail.CdKeyText4_Text = transform.Find("bg/Image (2)/CdKeyText (4)").gameObject.GetComponent<Text> ();
detail.CdKeyText4_Shadow = transform.Find("bg/Image (2)/CdKeyText (4)").gameObject.GetComponent<Shadow> ();
detail.CdKeyText4_ContentSizeFitter = transform.Find("bg/Image (2)/CdKeyText (4)").gameObject.GetComponent<ContentSizeFitter> ();
detail.CdKeyText5_Text = transform.Find("bg/Image (2)/CdKeyText (5)").gameObject.GetComponent<Text> ();
detail.CdKeyText5_Shadow = transform.Find("bg/Image (2)/CdKeyText (5)").gameObject.GetComponent<Shadow> ();
detail.CdKeyText5_ContentSizeFitter = transform.Find("bg/Image (2)/CdKeyText (5)").gameObject.GetComponent<ContentSizeFitter> ();
detail.CdKeyText6_Text = transform.Find("bg/Image (2)/CdKeyText (6)").gameObject.GetComponent<Text> ();
detail.CdKeyText6_Shadow = transform.Find("bg/Image (2)/CdKeyText (6)").gameObject.GetComponent<Shadow> ();
detail.CdKeyText6_ContentSizeFitter = transform.Find("bg/Image (2)/CdKeyText (6)").gameObject.GetComponent<ContentSizeFitter> ();
detail.Image2_Image = transform.Find("bg/Image (2)").gameObject.GetComponent<Image> ();
detail.bg_Image = transform.Find("bg").gameObject.GetComponent<Image> ();
// The redeem button gets BtnType.NONE, unlike the STATIC close button. Each button is given its
// type first and then its action.
BtnAnimationBase xCdKeyButton = detail.CdKeyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
xCdKeyButton.SetType(BtnType.NONE);
xCdKeyButton.SetAction(OnCdKeyButton);
BtnAnimationBase xS_CloseButton = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
xS_CloseButton.SetType(BtnType.STATIC);
xS_CloseButton.SetAction(OnS_CloseButton);

    }

    /// <summary>
    /// Called only after SetAllMemberValue returns without throwing, so overrides can read every
    /// detail reference.
    /// </summary>
    public virtual void InitUI()
    {
    }

    /// <summary>
    /// Empty by default: pressing the redeem button does nothing unless a subclass overrides this.
    /// </summary>
    public virtual void OnCdKeyButton(){
}
/// <summary>
/// Closes through UI.Instance.ClosePanel(true, false); a subclass that overrides this must call
/// base to keep that behaviour.
/// </summary>
public virtual void OnS_CloseButton(){
UI.Instance.ClosePanel(true, false);
}
}
