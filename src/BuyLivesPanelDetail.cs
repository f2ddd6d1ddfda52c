/*
 * Holds references to the Unity UI components of one panel, each field named as an object prefix
 * followed by its component type. The class is [Serializable], so Unity saves these references
 * when an instance is a field of a serialized component and they are assigned in the Inspector.
 * Nothing here sets or reads them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BuyLivesPanelDetail
{
    public Image      bg_Image;
    public Image      center_Image;
    public Image      Titlebg_Image;
    public Text       remark_Text;
    public Shadow     remark_Shadow;
    /// <summary>
    /// A ContentSizeFitter resizes its own RectTransform from layout sizes such as a Text's
    /// preferred size, so setting a longer string makes that element larger.
    /// </summary>
    public ContentSizeFitter remark_ContentSizeFitter;
    public Image      Retryt_BUtton_Image;
    public Button     Retryt_BUtton_Button;
    public Text       RetryText_Text;
    public Text       iGold_Text;
    public Shadow     iGold_Shadow;
    public ContentSizeFitter iGold_ContentSizeFitter;
    public Image      Image_Image;
    /// <summary>
    /// GridLayoutGroup sets the position and size of each child RectTransform by cell, which
    /// overrides any values set on the children themselves.
    /// </summary>
    public GridLayoutGroup StarGrid_GridLayoutGroup;
    public Image      Star3_Image;
    public Image      Star4_Image;
    public Image      Star5_Image;
    public Image      Star6_Image;
    public Image      Star7_Image;
    public Image      S_CloseButton_Image;
    public Button     S_CloseButton_Button;
    public GridLayoutGroup StarGrid1_GridLayoutGroup;
    public Image      Star1_Image;
    public Image      Star2_Image;
    public Image      LivesAsk_Button_Image;
    public Button     LivesAsk_Button_Button;
    public Text       LivesAskText_Text;
    public Shadow     LivesAskText_Shadow;
    public ContentSizeFitter LivesAskText_ContentSizeFitter;
}
