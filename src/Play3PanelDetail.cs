/*
 * Serializable record with the same slot layout as Play2PanelDetail: an image, two buttons with
 * their Images, one Text label and a close button.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
[System.Serializable]
public class Play3PanelDetail
{
	public Image Image_Image = default;
	public Image Button_Image = default;
	public Button Button_Button = default;
	public Text Text_Text = default;
	public Image Buttonaaa_Image = default;
	public Button Buttonaaa_Button = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
}
