/*
 * Serializable set of references for a win panel, with the same fields as WinChinaPanelDetail
 * except that its close-button fields are named CloseBtn rather than S_CloseButton.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class WinUIChinaPanelDetail
{
	public Image Panel_Image;
	public Image bg_Image;
	public Image center_Image;
	public Image Titlebg_Image;
	/// <summary>
	/// Every Text here comes with the Shadow and ContentSizeFitter of the object of the same name.
	/// </summary>
	public Text Level_Interface_Level_S_Text;
	public Shadow Level_Interface_Level_S_Shadow;
	public ContentSizeFitter Level_Interface_Level_S_ContentSizeFitter;
	/// <summary>
	/// Two separate groups of three stars are kept: star31 to star11, and star1 to star3.
	/// </summary>
	public Image star31_Image;
	public Image star21_Image;
	public Image star11_Image;
	public Image star1_Image;
	public Image star2_Image;
	public Image star3_Image;
	public Image Image_Image;
	public Text ChinaAddText_Text;
	public Shadow ChinaAddText_Shadow;
	public ContentSizeFitter ChinaAddText_ContentSizeFitter;
	public Text ChinaAddText1_Text;
	public Shadow ChinaAddText1_Shadow;
	public ContentSizeFitter ChinaAddText1_ContentSizeFitter;
	public Image NextBtn_Image;
	public Button NextBtn_Button;
	public Text Win_InterFace_Next_Text;
	public Shadow Win_InterFace_Next_Shadow;
	public ContentSizeFitter Win_InterFace_Next_ContentSizeFitter;
	/// <summary>
	/// These are the only fields whose names differ from those in WinChinaPanelDetail.
	/// </summary>
	public Image CloseBtn_Image;
	public Button CloseBtn_Button;
	public Text Score_Text;
	public Shadow Score_Shadow;
	public ContentSizeFitter Score_ContentSizeFitter;
	public Text Win_InterFace_Score_Text;
	public Shadow Win_InterFace_Score_Shadow;
	public ContentSizeFitter Win_InterFace_Score_ContentSizeFitter;
	public Image line_Image;
	public Image startbg_Image;
	public Text Score1_Text;
	public Shadow Score1_Shadow;
	public ContentSizeFitter Score1_ContentSizeFitter;
	public Image box_Image;
}
