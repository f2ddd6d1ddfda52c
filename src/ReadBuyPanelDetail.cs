/*
 * Serializable record of ReadBuyPanel UI references, null until they are assigned in the
 * Inspector. Of all the slots, ReadBuyPanel reads only close_Button.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
[System.Serializable]
public class ReadBuyPanelDetail
{
	public Image Panel_Image = default;
	public Image bg_Image = default;
	public Text Name_Text = default;
	public Shadow Name_Shadow = default;
	public ContentSizeFitter Name_ContentSizeFitter = default;
	public Text Remark_Text = default;
	public Shadow Remark_Shadow = default;
	public ContentSizeFitter Remark_ContentSizeFitter = default;
	public Image Image_Image = default;
	public Image m1Image_Image = default;
	public Text Text2_Text = default;
	public Shadow Text2_Shadow = default;
	public ContentSizeFitter Text2_ContentSizeFitter = default;
	public Image Image1_Image = default;
	public Text Text1_Text = default;
	public Shadow Text1_Shadow = default;
	public ContentSizeFitter Text1_ContentSizeFitter = default;
	public Image S_Button_Image = default;
	/// <summary>
	/// S_Button and close are separate Button slots. ReadBuyPanel adds no listener to S_Button.
	/// </summary>
	public Button S_Button_Button = default;
	public Text gbText2_Text = default;
	public Shadow gbText2_Shadow = default;
	public ContentSizeFitter gbText2_ContentSizeFitter = default;
	public Image bsImage_Image = default;
	/// <summary>
	/// close_Image is the Image that pairs with close_Button, the button whose click closes the
	/// panel.
	/// </summary>
	public Image close_Image = default;
	public Button close_Button = default;
}
