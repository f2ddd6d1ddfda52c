/*
 * Serializable record of SignPanel UI references, null until assigned. The numbered labels (num,
 * num1 to num3, ContinueText, ContinueText2 and ContinueText7) each come with a Shadow and a
 * ContentSizeFitter.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
[System.Serializable]
public class SignPanelDetail
{
	public Image bg_Image = default;
	public Image Titlebg_Image = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Text Title_Text = default;
	public Shadow Title_Shadow = default;
	public ContentSizeFitter Title_ContentSizeFitter = default;
	public Image Continue_Button_Image = default;
	public Button Continue_Button_Button = default;
	public Text ContinueText_Text = default;
	public Shadow ContinueText_Shadow = default;
	public ContentSizeFitter ContinueText_ContentSizeFitter = default;
	public Text num_Text = default;
	public Shadow num_Shadow = default;
	public ContentSizeFitter num_ContentSizeFitter = default;
	public Image Image_Image = default;
	public Text ContinueText2_Text = default;
	public Shadow ContinueText2_Shadow = default;
	public ContentSizeFitter ContinueText2_ContentSizeFitter = default;
	/// <summary>
	/// ok, light and the numbered Image slots are plain Images. Continue_Button and S_CloseButton
	/// are the only Button slots in this record.
	/// </summary>
	public Image ok_Image = default;
	public Image Image1_Image = default;
	public Image light_Image = default;
	public Text num1_Text = default;
	public Shadow num1_Shadow = default;
	public ContentSizeFitter num1_ContentSizeFitter = default;
	public Text num2_Text = default;
	public Shadow num2_Shadow = default;
	public ContentSizeFitter num2_ContentSizeFitter = default;
	public Image Image2_Image = default;
	public Text num3_Text = default;
	public Shadow num3_Shadow = default;
	public ContentSizeFitter num3_ContentSizeFitter = default;
	public Image Image3_Image = default;
	/// <summary>
	/// ContinueText7 follows ContinueText2 with no 3 to 6 in between; the numbers carry no order
	/// that the record relies on.
	/// </summary>
	public Text ContinueText7_Text = default;
	public Shadow ContinueText7_Shadow = default;
	public ContentSizeFitter ContinueText7_ContentSizeFitter = default;
}
