/*
 * Serializable set of panel references: a claim button with its label, a Spine SkeletonGraphic and
 * several images.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class UnlookPanelDetail
{
	public Image Panel_Image;
	public Image S_ClaimButton_Image;
	public Button S_ClaimButton_Button;
	public Text ClaimBtnText_Text;
	public Shadow ClaimBtnText_Shadow;
	public ContentSizeFitter ClaimBtnText_ContentSizeFitter;
	public Spine.Unity.SkeletonGraphic ui_box_panel_SkeletonGraphic;
	public Image SkillImg_Image;
	public Image light_Image;
	public Image dian_Image;
}
