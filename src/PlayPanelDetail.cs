/*
 * Serializable record of PlayPanel UI references, assigned in the Inspector and null until then.
 * It covers the level title, star images, a start button, three skill buttons, a Facebook share
 * and ranking area, and two ad reward buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
using Facebook.Unity;
//开始界面
[System.Serializable]
public class PlayPanelDetail
{
	public Image center_Image = default;
	/// <summary>
	/// paopao is a RawImage, which draws a Texture directly instead of a Sprite like the Image
	/// slots.
	/// </summary>
	public RawImage paopao_RawImage = default;
	public Image order_Image = default;
	public Image bg_Image = default;
	public Image Titlebg_Image = default;
	public Text Level_Interface_Level_S_Text = default;
	/// <summary>
	/// Unlike the other labels, this level title holds an array of Shadow components, so code must
	/// loop over it and allow for a null or empty array.
	/// </summary>
	public Shadow[] Level_Interface_Level_S_Shadows = default;
	public ContentSizeFitter Level_Interface_Level_S_ContentSizeFitter = default;
	public Image t23Image_Image = default;
	public Image BTImage_Image = default;
	public Text TextRemark_Text = default;
	public Shadow TextRemark_Shadow = default;
	public ContentSizeFitter TextRemark_ContentSizeFitter = default;
	/// <summary>
	/// star1 to star3 and star11, star21 and star31 are six separate Image slots, and nothing in
	/// the record pairs them up.
	/// </summary>
	public Image star31_Image = default;
	public Image star11_Image = default;
	public Image star21_Image = default;
	public Image star1_Image = default;
	public Image star2_Image = default;
	public Image star3_Image = default;
	public Image StartButton_Image = default;
	public Button StartButton_Button = default;
	public Text Common_Start_Text = default;
	public Shadow Common_Start_Shadow = default;
	public ContentSizeFitter Common_Start_ContentSizeFitter = default;
	public GridLayoutGroup SkillFather_GridLayoutGroup = default;
	/// <summary>
	/// Each skill button is an Image, Button and SkillPlayBtn trio on one object. Icon, Count,
	/// SelectImg and the other slots declared after the first trio are single fields, so each binds
	/// to exactly one object.
	/// </summary>
	public Image S_SkillPlayButton1_Image = default;
	public Button S_SkillPlayButton1_Button = default;
	public SkillPlayBtn S_SkillPlayButton1_SkillPlayBtn = default;
	public Image Image_Image = default;
	public Image Icon_Image = default;
	public Image RDImage_Image = default;
	public Text Count_Text = default;
	public Shadow Count_Shadow = default;
	public ContentSizeFitter Count_ContentSizeFitter = default;
	public Image SelectImg_Image = default;
	public Image addimage_Image = default;
	public Image xianshi_Image = default;
	/// <summary>
	/// SkeletonGraphic is Spine's Canvas-based renderer, so this slot and ui_box_panel draw inside
	/// the UI.
	/// </summary>
	public SkeletonGraphic fx_prop_select_SkeletonGraphic = default;
	public Text openRemark_Text = default;
	public Shadow openRemark_Shadow = default;
	public ContentSizeFitter openRemark_ContentSizeFitter = default;
	public Image S_SkillPlayButton2_Image = default;
	public Button S_SkillPlayButton2_Button = default;
	public SkillPlayBtn S_SkillPlayButton2_SkillPlayBtn = default;
	public Image Image1_Image = default;
	public Image S_SkillPlayButton3_Image = default;
	public Button S_SkillPlayButton3_Button = default;
	public SkillPlayBtn S_SkillPlayButton3_SkillPlayBtn = default;
	public Image Image2_Image = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Image WinUI_FacebookShare_Image = default;
	public WinUI_FacebookShare WinUI_FacebookShare_WinUI_FacebookShare = default;
	public Image FaceImg_Image = default;
	public Mask FaceImg_Mask = default;
	/// <summary>
	/// FaceImg carries an Image, a Mask and a ScrollRect together, so content scrolled inside it is
	/// clipped to that image.
	/// </summary>
	public ScrollRect FaceImg_ScrollRect = default;
	public GridLayoutGroup IconObjList_GridLayoutGroup = default;
	public Image WinUI_FacebookShareIcon_Image = default;
	public FaceBookLevelIcon WinUI_FacebookShareIcon_FaceBookLevelIcon = default;
	public Image HeadIcon_Image = default;
	public Image LevelImage_Image = default;
	public Text FacebookRankingText_Text = default;
	public Shadow FacebookRankingText_Shadow = default;
	public ContentSizeFitter FacebookRankingText_ContentSizeFitter = default;
	public Text Name_Text = default;
	public Shadow Name_Shadow = default;
	public ContentSizeFitter Name_ContentSizeFitter = default;
	/// <summary>
	/// Score_Text has no Shadow slot, only a ContentSizeFitter.
	/// </summary>
	public Text Score_Text = default;
	public ContentSizeFitter Score_ContentSizeFitter = default;
	public Image adReward_Image = default;
	public Button adReward_Button = default;
	public SkeletonGraphic ui_box_panel_SkeletonGraphic = default;
	public Image adReward2_Image = default;
	public Button adReward2_Button = default;
}
