/*
 * Serializable record of LoveSalePanel UI references: an image, a continue button with its label,
 * a close button and a title with its background. All slots stay null until they are set in the
 * Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
[System.Serializable]
public class LoveSalePanelDetail
{
	public Image Image_Image = default;
	public Image Continue_Button_Image = default;
	public Button Continue_Button_Button = default;
	public Text Text_Text = default;
	public Shadow Text_Shadow = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Image Image1_Image = default;
	public Image Titlebg_Image = default;
	public Text SKILLBUYTITLE_Text = default;
	public Shadow SKILLBUYTITLE_Shadow = default;
	public ContentSizeFitter SKILLBUYTITLE_ContentSizeFitter = default;
}
