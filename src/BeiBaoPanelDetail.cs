/*
 * Holds references to one panel's UI components: a masked, scrolling area with a grid, several
 * labels each paired with a Shadow (some also with a ContentSizeFitter), and two buttons. It has
 * fields only and no behavior.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable lets Unity save these references and show them in the Inspector when the class is a
/// field of a serialized component.
/// </summary>
[Serializable]
public class BeiBaoPanelDetail
{
    public Image Panel_Image;
    public Image bg_Image;
    public Image TitleBg_Image;
    public Text SaleTitle1_Text;
    public Shadow SaleTitle1_Shadow;
    public Image bg1_Image;
    public ScrollRect bg1_ScrollRect;
    public Mask bg1_Mask;
    public GridLayoutGroup group_GridLayoutGroup;
    public Image Image_Image;
    public Text Count_Text;
    public Shadow Count_Shadow;
    public Text Time_Text;
    public Shadow Time_Shadow;
    public Text Count2_Text;
    public Shadow Count2_Shadow;
    public Text Name_Text;
    public Shadow Name_Shadow;
    public ContentSizeFitter Name_ContentSizeFitter;
    public Text Remark_Text;
    public Shadow Remark_Shadow;
    public ContentSizeFitter Remark_ContentSizeFitter;
    public Image UseBtn_Image;
    public Button UseBtn_Button;
    public Text Name1_Text;
    public Shadow Name1_Shadow;
    public ContentSizeFitter Name1_ContentSizeFitter;
    public Image S_CloseButton_Image;
    public Button S_CloseButton_Button;
}
