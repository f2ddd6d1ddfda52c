/*
 * Serializable record of PausePanel UI references: music and sound controls built from Scrollbar,
 * Button and Image slots, on/off labels, heading labels, and quit, reset and close buttons. All
 * stay null until assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
//暂停界面
[System.Serializable]
public class PausePanelDetail
{
	public Image bg_Image = default;
	public Text Title_Text = default;
	public Shadow Title_Shadow = default;
	public ContentSizeFitter Title_ContentSizeFitter = default;
	public Image Image_Image = default;
	public Image Titlebg_Image = default;
	public Image line_Image = default;
	public Image Scrollbar_Music_Image = default;
	/// <summary>
	/// A UI Scrollbar's value runs from 0 to 1. Nothing in this record sets it, so whatever code
	/// drives the music and sound controls decides what each end means.
	/// </summary>
	public Scrollbar Scrollbar_Music_Scrollbar = default;
	/// <summary>
	/// Setting_Off and Setting_On form a single pair of labels; the record does not hold one pair
	/// for each control.
	/// </summary>
	public Text Setting_Off_Text = default;
	public Shadow Setting_Off_Shadow = default;
	public ContentSizeFitter Setting_Off_ContentSizeFitter = default;
	public Text Setting_On_Text = default;
	public Shadow Setting_On_Shadow = default;
	public ContentSizeFitter Setting_On_ContentSizeFitter = default;
	public Image Handle_Image = default;
	public Image S_Muisc_Button_Image = default;
	/// <summary>
	/// S_Muisc is kept as spelled. The serialized data is matched to this exact field name, so
	/// renaming it drops the Inspector link.
	/// </summary>
	public Button S_Muisc_Button_Button = default;
	public Image Scrollbar_Sound_Image = default;
	public Scrollbar Scrollbar_Sound_Scrollbar = default;
	public Image S_Sound_Button_Image = default;
	public Button S_Sound_Button_Button = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Text MusicText_Text = default;
	public Shadow MusicText_Shadow = default;
	public ContentSizeFitter MusicText_ContentSizeFitter = default;
	public Text SoundText_Text = default;
	public Shadow SoundText_Shadow = default;
	public ContentSizeFitter SoundText_ContentSizeFitter = default;
	/// <summary>
	/// Game_Interface_Pause is a second heading label alongside Title. Both are Text slots with a
	/// Shadow and a ContentSizeFitter.
	/// </summary>
	public Text Game_Interface_Pause_Text = default;
	public Shadow Game_Interface_Pause_Shadow = default;
	public ContentSizeFitter Game_Interface_Pause_ContentSizeFitter = default;
	public Image Quit_Image = default;
	public Button Quit_Button = default;
	public Text Game_Interface_Quit_Text = default;
	public Shadow Game_Interface_Quit_Shadow = default;
	public ContentSizeFitter Game_Interface_Quit_ContentSizeFitter = default;
	public Image Reset_Image = default;
	public Button Reset_Button = default;
	public Text Game_Interface_Reset_Text = default;
	public Shadow Game_Interface_Reset_Shadow = default;
	public ContentSizeFitter Game_Interface_Reset_ContentSizeFitter = default;
}
