/*
 * Serializable record of RateUsPanel UI references, null until they are assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
//引导用户评价界面
[System.Serializable]
public class RateUsPanelDetail
{
	public Image bg_Image = default;
	public Image center_Image = default;
	public Image Titlebg_Image = default;
	/// <summary>
	/// The Text slots reuse label names from other records (Level_Interface_Level_S,
	/// Fail_InterFace_Restart and Win_InterFace_Score). Only these field names bind them to
	/// Inspector assignments, so they must stay unchanged.
	/// </summary>
	public Text Level_Interface_Level_S_Text = default;
	public Shadow Level_Interface_Level_S_Shadow = default;
	public ContentSizeFitter Level_Interface_Level_S_ContentSizeFitter = default;
	/// <summary>
	/// RetrytButton here is a separate slot from RateUsPanel's OnRetrytButton method; this record
	/// does not link the two.
	/// </summary>
	public Image RetrytButton_Image = default;
	public Button RetrytButton_Button = default;
	public Text Fail_InterFace_Restart_Text = default;
	public Shadow Fail_InterFace_Restart_Shadow = default;
	public ContentSizeFitter Fail_InterFace_Restart_ContentSizeFitter = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Text Win_InterFace_Score_Text = default;
	public Shadow Win_InterFace_Score_Shadow = default;
	public ContentSizeFitter Win_InterFace_Score_ContentSizeFitter = default;
}
