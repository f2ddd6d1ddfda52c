using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds serialized references for a panel with a scrolling grid. A ChallengeObj component is
/// listed with the grid, followed by its title, image, reward and unlock fields. The panel also has
/// a close button and a title. Unity fills the references through the Inspector.
/// </summary>
[Serializable]
public class ChallengePanelDetail
{
    public Image      bg_Image;
    public Image      Image1_Image;
    public Mask       Image1_Mask;
    public Image      Image222_Image;
    /// <summary>
    /// ScrollRect scrolls a content RectTransform when dragged, and the Mask of the same prefix
    /// clips whatever falls outside it.
    /// </summary>
    public ScrollRect Image222_ScrollRect;
    public Mask       Image222_Mask;
    /// <summary>
    /// GridLayoutGroup sizes and positions each child by cell, so entries placed under it at
    /// runtime need no layout code of their own.
    /// </summary>
    public GridLayoutGroup bg2_GridLayoutGroup;
    public ChallengeObj ChallengeObj_ChallengeObj;
    public Image      objbg_Image;
    public Image      Image_Image;
    public Text       objTitle_Text;
    public Shadow     objTitle_Shadow;
    public ContentSizeFitter objTitle_ContentSizeFitter;
    public Text       objTitle2_Text;
    public Shadow     objTitle2_Shadow;
    public ContentSizeFitter objTitle2_ContentSizeFitter;
    public Image      objImg_Image;
    public Image      imgline_Image;
    public Text       imglineText_Text;
    public Text       btn1text_Text;
    public Shadow     btn1text_Shadow;
    public ContentSizeFitter btn1text_ContentSizeFitter;
    public Text       Title1_Text;
    public Shadow     Title1_Shadow;
    public ContentSizeFitter Title1_ContentSizeFitter;
    public Text       Title2_Text;
    public Shadow     Title2_Shadow;
    public ContentSizeFitter Title2_ContentSizeFitter;
    public Image      reward1_Image;
    public Text       Text_Text;
    public Shadow     Text_Shadow;
    public Image      reward2_Image;
    public Image      reward3_Image;
    public Image      Unlock_Image;
    public Text       Unlockin_Text;
    public Text       Time_Text;
    public Image      Titlebg_Image;
    public Image      S_CloseButton_Image;
    public Button     S_CloseButton_Button;
    public Text       Title_Text;
    public Shadow     Title_Shadow;
    public ContentSizeFitter Title_ContentSizeFitter;
}
