/*
 * Serializable set of references to the panel's images, texts and two buttons, RetrytBtn and
 * Button, so Unity can store them when this class is a field of a component.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class VipRewardChinaPanelDetail
{
	public Image Panel_Image;
	public Image bg_Image;
	public Image Image_Image;
	public Image SkillImg_Image;
	/// <summary>
	/// Each Text field is paired with the Shadow and ContentSizeFitter taken from the object of the
	/// same name.
	/// </summary>
	public Text Fail_InterFace_Restart1_Text;
	public Shadow Fail_InterFace_Restart1_Shadow;
	public ContentSizeFitter Fail_InterFace_Restart1_ContentSizeFitter;
	public Text SkillRemark_Text;
	public Shadow SkillRemark_Shadow;
	public ContentSizeFitter SkillRemark_ContentSizeFitter;
	public Image Titlebg_Image;
	public Text Level_Interface_Level_S_Text;
	public Shadow Level_Interface_Level_S_Shadow;
	public ContentSizeFitter Level_Interface_Level_S_ContentSizeFitter;
	/// <summary>
	/// Each button is stored as both its Image and its Button component.
	/// </summary>
	public Image RetrytBtn_Image;
	public Button RetrytBtn_Button;
	public Text Fail_InterFace_Restart_Text;
	public Shadow Fail_InterFace_Restart_Shadow;
	public ContentSizeFitter Fail_InterFace_Restart_ContentSizeFitter;
	public Image Button_Image;
	public Button Button_Button;
}
