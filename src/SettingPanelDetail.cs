/*
 * Serializable record of SettingPanel UI references: music and sound controls, on/off labels, a
 * close button and a connect button, all null until assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
//设置界面
[System.Serializable]
public class SettingPanelDetail
{
	public Image Panel_Image = default;
	public Image bg_Image = default;
	public Image Image_Image = default;
	public Image Titlebg_Image = default;
	public Text Setting_Set_Text = default;
	public Shadow Setting_Set_Shadow = default;
	public ContentSizeFitter Setting_Set_ContentSizeFitter = default;
	public Image line_Image = default;
	public Image Scrollbar_Music_Image = default;
	/// <summary>
	/// Scrollbar values run from 0 to 1, and this record never sets them.
	/// </summary>
	public Scrollbar Scrollbar_Music_Scrollbar = default;
	public Text Setting_On_Text = default;
	public Shadow Setting_On_Shadow = default;
	public ContentSizeFitter Setting_On_ContentSizeFitter = default;
	public Text Setting_Off_Text = default;
	public Shadow Setting_Off_Shadow = default;
	public ContentSizeFitter Setting_Off_ContentSizeFitter = default;
	/// <summary>
	/// Music and sound each have three slots: the Button, an Image, and a second Image slot ending
	/// in _Image_Image. Each of these is a distinct reference with its own Inspector binding.
	/// </summary>
	public Button S_Muisc_Button_Button = default;
	public Image S_Muisc_Button_Image = default;
	public Image S_Muisc_Button_Image_Image = default;
	public Image Scrollbar_Sound_Image = default;
	public Scrollbar Scrollbar_Sound_Scrollbar = default;
	public Button S_Sound_Button_Button = default;
	public Image S_Sound_Button_Image = default;
	public Image S_Sound_Button_Image_Image = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	/// <summary>
	/// PausePanelDetail has no Connect_Button or Setting_Connect label; otherwise its music and
	/// sound slots mirror the ones here.
	/// </summary>
	public Image Connect_Button_Image = default;
	public Button Connect_Button_Button = default;
	public Text Setting_Connect_Text = default;
	public Shadow Setting_Connect_Shadow = default;
	public ContentSizeFitter Setting_Connect_ContentSizeFitter = default;
	public Text MusicText_Text = default;
	public Shadow MusicText_Shadow = default;
	public ContentSizeFitter MusicText_ContentSizeFitter = default;
	public Text SoundText_Text = default;
	public Shadow SoundText_Shadow = default;
	public ContentSizeFitter SoundText_ContentSizeFitter = default;
}
