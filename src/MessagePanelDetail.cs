/*
 * Serializable record of MessagePanel UI references, each null until it is assigned in the
 * Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
//消息界面
[System.Serializable]
public class MessagePanelDetail
{
	public Image bg_Image = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Image Title_Image = default;
	public Image Image_Image = default;
	public Image messages_img_2_Image = default;
	public Image messages_img_1_Image = default;
	/// <summary>
	/// The ScrollRect and the Mask sit on the same messages_img_1 object, so scrolled content is
	/// clipped to that object's image. Messagegrid is a separate GridLayoutGroup slot.
	/// </summary>
	public ScrollRect messages_img_1_ScrollRect = default;
	public Mask messages_img_1_Mask = default;
	public GridLayoutGroup Messagegrid_GridLayoutGroup = default;
	public Image FacebookLogin_Button_Image = default;
	public Button FacebookLogin_Button_Button = default;
	public Text Setting_Connect_Text = default;
	public Shadow Setting_Connect_Shadow = default;
	public ContentSizeFitter Setting_Connect_ContentSizeFitter = default;
	/// <summary>
	/// ConnectRemark and MessageText are the only labels here with no Shadow or ContentSizeFitter
	/// slot.
	/// </summary>
	public Text ConnectRemark_Text = default;
	public Text MessageText_Text = default;
}
