/*
 * Serializable record of SignChinaPanel UI references, null until assigned in the Inspector. It
 * imports only UnityEngine, UnityEngine.UI and System.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
[System.Serializable]
public class SignChinaPanelDetail
{
	public Image bg_Image = default;
	public Image titleImage_Image = default;
	public Text Title_Text = default;
	public Shadow Title_Shadow = default;
	public ContentSizeFitter Title_ContentSizeFitter = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Image Continue_Image = default;
	public Button Continue_Button = default;
	public Text ContinueText_Text = default;
	public Shadow ContinueText_Shadow = default;
	public ContentSizeFitter ContinueText_ContentSizeFitter = default;
	/// <summary>
	/// SignObj and RewardObj are two GridLayoutGroup slots. Only one reward entry, Rewardobj, is
	/// referenced, through its Image and its ChinaSign1 component.
	/// </summary>
	public GridLayoutGroup SignObj_GridLayoutGroup = default;
	public Text Num_Text = default;
	public Shadow Num_Shadow = default;
	public ContentSizeFitter Num_ContentSizeFitter = default;
	public Text Num1_Text = default;
	public Shadow Num1_Shadow = default;
	public ContentSizeFitter Num1_ContentSizeFitter = default;
	/// <summary>
	/// okNumber_Image and OkNumber_Text differ in case. Serialization matches names exactly, so
	/// both spellings must stay as they are.
	/// </summary>
	public Image okNumber_Image = default;
	public Text OkNumber1_Text = default;
	public Shadow OkNumber1_Shadow = default;
	public ContentSizeFitter OkNumber1_ContentSizeFitter = default;
	public Text OkNumber_Text = default;
	public Shadow OkNumber_Shadow = default;
	public ContentSizeFitter OkNumber_ContentSizeFitter = default;
	public GridLayoutGroup RewardObj_GridLayoutGroup = default;
	public Image Rewardobj_Image = default;
	public ChinaSign1 Rewardobj_ChinaSign1 = default;
	/// <summary>
	/// right1 and right2 are plain Image slots with no Button or Text attached.
	/// </summary>
	public Image right1_Image = default;
	public Image right2_Image = default;
}
