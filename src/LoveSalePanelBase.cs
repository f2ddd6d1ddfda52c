/*
 * Resolves a small panel's images, title text and two buttons into the detail object, then hooks
 * the buttons to virtual handlers. Start runs SetAllMemberValue before InitUI inside one try block
 * and only logs failures. Only the close handler has a default action.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LoveSalePanelBase : BasePanel
{
	public LoveSalePanelDetail detail;

	private void Start()
	{
		try
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (System.Exception e)
		{
			Debug.LogError("UI error :" + e);
		}
	}

	public void SetAllMemberValue()
	{
		// Image_Image is reassigned from Image (1)/Image further down, so that later reference is
		// the one kept.
		detail.Image_Image = transform.Find("Image").gameObject.GetComponent<Image>();
		detail.Text_Text = transform.Find("Continue_Button/Text").gameObject.GetComponent<Text>();
		detail.Text_Shadow = transform.Find("Continue_Button/Text").gameObject.GetComponent<Shadow>();
		detail.Continue_Button_Image = transform.Find("Continue_Button").gameObject.GetComponent<Image>();
		detail.Continue_Button_Button = transform.Find("Continue_Button").gameObject.GetComponent<Button>();
		detail.S_CloseButton_Image = transform.Find("S_CloseButton").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Button = transform.Find("S_CloseButton").gameObject.GetComponent<Button>();
		detail.Image_Image = transform.Find("Image (1)/Image").gameObject.GetComponent<Image>();
		detail.Image1_Image = transform.Find("Image (1)").gameObject.GetComponent<Image>();
		// The path includes a trailing space after Titlebg, and Find matches names exactly, so the
		// child must be named with that space.
		detail.SKILLBUYTITLE_Text = transform.Find("Titlebg /SKILLBUYTITLE").gameObject.GetComponent<Text>();
		detail.SKILLBUYTITLE_Shadow = transform.Find("Titlebg /SKILLBUYTITLE").gameObject.GetComponent<Shadow>();
		detail.SKILLBUYTITLE_ContentSizeFitter = transform.Find("Titlebg /SKILLBUYTITLE").gameObject.GetComponent<ContentSizeFitter>();
		detail.Titlebg_Image = transform.Find("Titlebg ").gameObject.GetComponent<Image>();
		// The delegate from the virtual OnContinue_Button dispatches to a subclass override on
		// click.
		var Continue_Button_Script =detail.Continue_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
		Continue_Button_Script.SetType(BtnType.NONE);
		Continue_Button_Script.SetAction(OnContinue_Button);
		var S_CloseButton_Script =detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_CloseButton_Script.SetType(BtnType.STATIC);
		S_CloseButton_Script.SetAction(OnS_CloseButton);

	}
	public virtual void InitUI()
	{


	}
	public virtual void OnContinue_Button()
	{


	}
	public virtual void OnS_CloseButton()
	{

		// Default close action, skipped by an override that does not call base.
		UI.Instance.ClosePanel(true, false);
	}

}
