/*
 * Serializable record holding an image, two buttons (Button and Buttonaaa) each paired with its
 * Image, a plain Text label and a close button.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
[System.Serializable]
public class Play2PanelDetail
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
