/*
 * Finds a close button and its label under this object, wires the button through a
 * BtnAnimationBase to OnCloseButton, and by default closes through UI.Instance.ClosePanel. Start
 * runs SetAllMemberValue, then InitUI, and logs any exception.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class activityPanelDetail
{
    public Text Text_Text;
    public Image CloseButton_Image;
    public Button CloseButton_Button;
}


public class activityPanelBase : BasePanel
{
    /// <summary>
    /// Not initialized here, so it must hold an instance before Start runs; otherwise
    /// SetAllMemberValue fails on its first assignment and the error is only logged.
    /// </summary>
    public activityPanelDetail detail;

    private void Start()
    {
		try
		{
            SetAllMemberValue();
            InitUI();
		}catch(Exception e)
		{
            Debug.LogError("UI error :" + e);
		}
    }

    public void SetAllMemberValue()
    {
        detail.Text_Text = base.transform.Find("CloseButton/Text").gameObject.GetComponent<Text>();
        detail.CloseButton_Image = base.transform.Find("CloseButton").gameObject.GetComponent<Image>();
        detail.CloseButton_Button = base.transform.Find("CloseButton").gameObject.GetComponent<Button>();

        BtnAnimationBase BtnAnimationBaseCloseButton_Button = detail.CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        BtnAnimationBaseCloseButton_Button.SetType(BtnType.NONE);
        BtnAnimationBaseCloseButton_Button.SetAction(OnCloseButton);
    }

    public virtual void InitUI()
    {
    }

    /// <summary>
    /// Unlike the empty hooks, this default forwards to UI.Instance.ClosePanel(true, false). An
    /// override replaces that call unless it invokes base.
    /// </summary>
    public virtual void OnCloseButton()
    {
    UI.Instance.ClosePanel(true,false);
    }
}
