/*
 * Binds the notification panel's text, shadow, size fitter, button and background components into
 * detail by fixed child paths, then calls InitUI for subclass setup. Start runs the binding before
 * InitUI, so overrides can read detail. The close button and the OK button each get a
 * BtnAnimationBase. Its action is OnS_CloseButton for the close button and the empty, overridable
 * OnOkButton for the OK button.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class ADNotificationPanelBase : BasePanel
{
	public ADNotificationPanelDetail detail;
	void Start()
	{
		// If a child path is missing, Find returns null and the .gameObject access throws. The
		// catch logs it, which leaves the later fields unset and InitUI uncalled.
		try
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (Exception ex)
		{
			Debug.LogError("UI error :" + ex);
		}
 	}

	public void SetAllMemberValue()	
	{
		detail.Remark_Text = transform.Find("bg/Remark").gameObject.GetComponent<Text>();
		detail.Remark_Shadow = transform.Find("bg/Remark").gameObject.GetComponent<Shadow>();
		detail.Remark_ContentSizeFitter = transform.Find("bg/Remark").gameObject.GetComponent<ContentSizeFitter>();
		detail.S_CloseButton_Image = transform.Find("bg/S_CloseButton").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Button = transform.Find("bg/S_CloseButton").gameObject.GetComponent<Button>();
		detail.OKText_Text = transform.Find("bg/OkButton/OKText").gameObject.GetComponent<Text>();
		detail.OkButton_Image = transform.Find("bg/OkButton").gameObject.GetComponent<Image>();
		detail.OkButton_Button = transform.Find("bg/OkButton").gameObject.GetComponent<Button>();
		detail.bg_Image = transform.Find("bg").gameObject.GetComponent<Image>();

			var S_CloseButton_tmpanimation = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
			S_CloseButton_tmpanimation.SetType(BtnType.STATIC);
			S_CloseButton_tmpanimation.SetAction(OnS_CloseButton);

			var OkButton_tmpanimation = detail.OkButton_Button.gameObject.AddComponent<BtnAnimationBase>();
			OkButton_tmpanimation.SetType(BtnType.NONE);
			OkButton_tmpanimation.SetAction(OnOkButton);

	}
	public virtual void InitUI()
	{
    }

public virtual void OnS_CloseButton()
	{
		UI.Instance.ClosePanel(true);
	}

	public virtual void OnOkButton()
	{
	}

}
