/*
 * Looks up a fixed set of child UI components by hierarchy path, stores them in the detail object,
 * and hooks two buttons to virtual handlers for subclasses to fill in. Start calls
 * SetAllMemberValue and then InitUI inside one try block, so an InitUI override can read every
 * detail field, and an exception from either step is logged instead of propagated. Each button
 * gets an added BtnAnimationBase that forwards clicks to its handler.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LoseChinaPanelBase : BasePanel
{
	/// <summary>
	/// Holds every component reference that SetAllMemberValue assigns; subclasses read it once
	/// InitUI is reached.
	/// </summary>
	public LoseChinaPanelDetail detail;

	private void Start()
	{
		// If a path is missing, transform.Find returns null and the .gameObject access throws, so
		// the remaining assignments and InitUI are skipped and only the log line reports it.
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
		// Every lookup runs transform.Find again for its own path; GetComponent gives null rather
		// than throwing when the child exists but lacks that component type.
		detail.mask_Image = transform.Find("mask").gameObject.GetComponent<Image>();
		detail.Fail_InterFace_Restart1_Text = transform.Find("Panel/bg/Fail_InterFace_Restart (1)").gameObject.GetComponent<Text>();
		detail.Fail_InterFace_Restart1_Shadow = transform.Find("Panel/bg/Fail_InterFace_Restart (1)").gameObject.GetComponent<Shadow>();
		detail.Fail_InterFace_Restart1_ContentSizeFitter = transform.Find("Panel/bg/Fail_InterFace_Restart (1)").gameObject.GetComponent<ContentSizeFitter>();
		detail.Win_InterFace_Score_Text = transform.Find("Panel/bg/Image/Win_InterFace_Score").gameObject.GetComponent<Text>();
		detail.Win_InterFace_Score_Shadow = transform.Find("Panel/bg/Image/Win_InterFace_Score").gameObject.GetComponent<Shadow>();
		detail.Win_InterFace_Score_ContentSizeFitter = transform.Find("Panel/bg/Image/Win_InterFace_Score").gameObject.GetComponent<ContentSizeFitter>();
		detail.Score_Text = transform.Find("Panel/bg/Image/Score").gameObject.GetComponent<Text>();
		detail.Score_Shadow = transform.Find("Panel/bg/Image/Score").gameObject.GetComponent<Shadow>();
		detail.Score_ContentSizeFitter = transform.Find("Panel/bg/Image/Score").gameObject.GetComponent<ContentSizeFitter>();
		detail.Image_Image = transform.Find("Panel/bg/Image").gameObject.GetComponent<Image>();
		detail.center_Image = transform.Find("Panel/bg/center").gameObject.GetComponent<Image>();
		detail.Level_Interface_Level_S_Text = transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<Text>();
		detail.Level_Interface_Level_S_Shadow = transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<Shadow>();
		detail.Level_Interface_Level_S_ContentSizeFitter = transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<ContentSizeFitter>();
		// This overwrites the Image_Image set from Panel/bg/Image above, so after this method the
		// field refers to the image under Titlebg.
		detail.Image_Image = transform.Find("Panel/bg/Titlebg/Image").gameObject.GetComponent<Image>();
		detail.Titlebg_Image = transform.Find("Panel/bg/Titlebg").gameObject.GetComponent<Image>();
		detail.Fail_InterFace_Restart_Text = transform.Find("Panel/bg/RetrytBtn/Fail_InterFace_Restart").gameObject.GetComponent<Text>();
		detail.Fail_InterFace_Restart_Shadow = transform.Find("Panel/bg/RetrytBtn/Fail_InterFace_Restart").gameObject.GetComponent<Shadow>();
		detail.Fail_InterFace_Restart_ContentSizeFitter = transform.Find("Panel/bg/RetrytBtn/Fail_InterFace_Restart").gameObject.GetComponent<ContentSizeFitter>();
		detail.RetrytBtn_Image = transform.Find("Panel/bg/RetrytBtn").gameObject.GetComponent<Image>();
		detail.RetrytBtn_Button = transform.Find("Panel/bg/RetrytBtn").gameObject.GetComponent<Button>();
		detail.S_CloseButton_Image = transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Button = transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<Button>();
		detail.bg_Image = transform.Find("Panel/bg").gameObject.GetComponent<Image>();
		detail.Panel_Image = transform.Find("Panel").gameObject.GetComponent<Image>();
		// AddComponent needs RetrytBtn_Button to be non-null; the delegate built from the virtual
		// OnRetrytBtn dispatches to a subclass override, so the override is what runs on click.
		var RetrytBtn_Script =detail.RetrytBtn_Button.gameObject.AddComponent<BtnAnimationBase>();
		RetrytBtn_Script.SetType(BtnType.NONE);
		RetrytBtn_Script.SetAction(OnRetrytBtn);
		var S_CloseButton_Script =detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_CloseButton_Script.SetType(BtnType.STATIC);
		S_CloseButton_Script.SetAction(OnS_CloseButton);

	}
	/// <summary>
	/// Empty hook that runs after all detail fields are set; subclasses put their setup here.
	/// </summary>
	public virtual void InitUI()
	{


	}
	public virtual void OnRetrytBtn()
	{


	}
	public virtual void OnS_CloseButton()
	{

		// Default close behaviour; an override replaces this call unless it invokes base.
		UI.Instance.ClosePanel(true, false);
	}

}
