/*
 * Serializable record of UI references for the LotteryPanel, null until they are assigned in the
 * Inspector. It holds three salemoney labels, eight numbered Text/Shadow pairs, sixteen numbered
 * images, a Spine finger animation, and stop, ad and ad-free buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
//转盘界面
[System.Serializable]
public class LotteryPanelDetail
{
	public Image bg_Image = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Text salemoney2_Text = default;
	public Shadow salemoney2_Shadow = default;
	public ContentSizeFitter salemoney2_ContentSizeFitter = default;
	public Text salemoney3_Text = default;
	public Shadow salemoney3_Shadow = default;
	public ContentSizeFitter salemoney3_ContentSizeFitter = default;
	public Image Image_Image = default;
	/// <summary>
	/// The numbered Text/Shadow pairs are declared out of numeric order: 2, 1, then 8 down to 3.
	/// Unity binds serialized values by field name, so reordering the declarations is harmless, but
	/// renaming a field loses its Inspector link.
	/// </summary>
	public Text Text2_Text = default;
	public Shadow Text2_Shadow = default;
	public Text Text1_Text = default;
	public Shadow Text1_Shadow = default;
	public Text Text8_Text = default;
	public Shadow Text8_Shadow = default;
	public Text Text7_Text = default;
	public Shadow Text7_Shadow = default;
	public Text Text6_Text = default;
	public Shadow Text6_Shadow = default;
	public Text Text5_Text = default;
	public Shadow Text5_Shadow = default;
	public Text Text4_Text = default;
	public Shadow Text4_Shadow = default;
	public Text Text3_Text = default;
	public Shadow Text3_Shadow = default;
	public Image R2_Image = default;
	public Image R1_Image = default;
	public Image R8_Image = default;
	public Image R7_Image = default;
	public Image R6_Image = default;
	public Image R5_Image = default;
	public Image R4_Image = default;
	public Image R3_Image = default;
	public Image b1_Image = default;
	public Image b2_Image = default;
	public Image b3_Image = default;
	public Image b4_Image = default;
	public Image b5_Image = default;
	public Image b6_Image = default;
	public Image b7_Image = default;
	public Image b8_Image = default;
	public Image Image1_Image = default;
	/// <summary>
	/// SkeletonAnimation is Spine's MeshRenderer-based component, not the Canvas-based
	/// SkeletonGraphic, so this slot takes a component of that type.
	/// </summary>
	public SkeletonAnimation finger_SkeletonAnimation = default;
	public Image Stop_Button_Image = default;
	public Button Stop_Button_Button = default;
	/// <summary>
	/// salemoney1 is declared apart from salemoney2 and salemoney3. All three are Text slots, each
	/// with a Shadow and a ContentSizeFitter.
	/// </summary>
	public Text salemoney1_Text = default;
	public Shadow salemoney1_Shadow = default;
	public ContentSizeFitter salemoney1_ContentSizeFitter = default;
	public Image Ad_Button_Image = default;
	public Button Ad_Button_Button = default;
	public Image AdFree_Button_Image = default;
	public Button AdFree_Button_Button = default;
}
