/*
 * Holds serialized references to the UI components of a panel with a BuyButton, an S_Close button
 * and title, remark and gold Text fields. The references are assigned in the Inspector, and no
 * logic here uses them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BuySkillPanelDetail
{
    public Image      bg_Image;
    public Image      Image_Image;
    public Image      Skillicon_Image;
    public Image      boosters_x1_Image;
    public Image      Titlebg_Image;
    public Text       SKILLBUYTITLE_Text;
    /// <summary>
    /// Shadow draws an offset copy of the text's vertices in its effectColor, so the shadowed Text
    /// renders more vertices.
    /// </summary>
    public Shadow     SKILLBUYTITLE_Shadow;
    public ContentSizeFitter SKILLBUYTITLE_ContentSizeFitter;
    public Image      BuyButton_Image;
    public Button     BuyButton_Button;
    public Text       RetryText_Text;
    public Text       Gold_Text;
    public Shadow     Gold_Shadow;
    public ContentSizeFitter Gold_ContentSizeFitter;
    public Image      S_Close_Image;
    public Button     S_Close_Button;
    public Text       SKILLBUYREMARK_Text;
    public Shadow     SKILLBUYREMARK_Shadow;
    public ContentSizeFitter SKILLBUYREMARK_ContentSizeFitter;
    public Image      GoldShow_Image;
    public Image      GoldIcon_Image;
    public Text       GoldText_Text;
    public Shadow     GoldText_Shadow;
}
