/*
 * Serializable record of UI references for the LosePanel. Each slot is null until it is assigned
 * in the Inspector, and no code here reads any of them.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
//失败界面
[System.Serializable]
public class LosePanelDetail
{
	public Image bg_Image = default;
	/// <summary>
	/// There are two separate GridLayoutGroup slots, StarGrid and StarGrid1. In declaration order,
	/// Star3 to Star7 follow the first and Star1 and Star2 follow the second, but the record itself
	/// does not tie any image to a grid.
	/// </summary>
	public GridLayoutGroup StarGrid_GridLayoutGroup = default;
	public Image Star3_Image = default;
	public Image Star4_Image = default;
	public Image Star5_Image = default;
	public Image Star6_Image = default;
	public Image Star7_Image = default;
	public Image center_Image = default;
	public Image Titlebg_Image = default;
	public Text Level_Interface_Level_S_Text = default;
	public Shadow Level_Interface_Level_S_Shadow = default;
	public ContentSizeFitter Level_Interface_Level_S_ContentSizeFitter = default;
	public Image Image_Image = default;
	public Image Retryt_Button_Image = default;
	public Button Retryt_Button_Button = default;
	public Text Fail_InterFace_Restart_Text = default;
	public Shadow Fail_InterFace_Restart_Shadow = default;
	public ContentSizeFitter Fail_InterFace_Restart_ContentSizeFitter = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Text Win_InterFace_Score_Text = default;
	public Shadow Win_InterFace_Score_Shadow = default;
	public ContentSizeFitter Win_InterFace_Score_ContentSizeFitter = default;
	public Text Score_Text = default;
	public Shadow Score_Shadow = default;
	public ContentSizeFitter Score_ContentSizeFitter = default;
	/// <summary>
	/// This second grid slot is bound by its own field name, so it keeps its Inspector link apart
	/// from StarGrid.
	/// </summary>
	public GridLayoutGroup StarGrid1_GridLayoutGroup = default;
	public Image Star1_Image = default;
	public Image Star2_Image = default;
	public Image loveicon_Image = default;
}
