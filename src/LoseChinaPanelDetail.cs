/*
 * Serializable record of UI component references for the LoseChinaPanel, filled in through the
 * Unity Inspector. Every slot starts at default, which is null, until it is assigned, and no code
 * here reads or writes any of them.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
//失败界面
[System.Serializable]
public class LoseChinaPanelDetail
{
	public Image mask_Image = default;
	public Image Panel_Image = default;
	public Image bg_Image = default;
	/// <summary>
	/// Fail_InterFace_Restart1 and Fail_InterFace_Restart further down are separate label slots.
	/// Unity matches serialized values by field name, so renaming either one drops its Inspector
	/// assignment.
	/// </summary>
	public Text Fail_InterFace_Restart1_Text = default;
	public Shadow Fail_InterFace_Restart1_Shadow = default;
	public ContentSizeFitter Fail_InterFace_Restart1_ContentSizeFitter = default;
	public Image Image_Image = default;
	public Text Win_InterFace_Score_Text = default;
	public Shadow Win_InterFace_Score_Shadow = default;
	public ContentSizeFitter Win_InterFace_Score_ContentSizeFitter = default;
	public Text Score_Text = default;
	public Shadow Score_Shadow = default;
	public ContentSizeFitter Score_ContentSizeFitter = default;
	public Image center_Image = default;
	public Image Titlebg_Image = default;
	public Text Level_Interface_Level_S_Text = default;
	public Shadow Level_Interface_Level_S_Shadow = default;
	public ContentSizeFitter Level_Interface_Level_S_ContentSizeFitter = default;
	public Image RetrytBtn_Image = default;
	public Button RetrytBtn_Button = default;
	public Text Fail_InterFace_Restart_Text = default;
	public Shadow Fail_InterFace_Restart_Shadow = default;
	public ContentSizeFitter Fail_InterFace_Restart_ContentSizeFitter = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
}
