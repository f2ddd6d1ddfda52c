/*
 * Holds component references for a panel with pay and close buttons, a title, sale texts, an
 * original label with its own Shadow and ContentSizeFitter, and a grid layout. It has fields only.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BuyDaojuLb2PanelDetail
{
    public Image Image_Image;
    public Image S_CloseButton_Image;
    public Button S_CloseButton_Button;
    public Image PayButton_Image;
    public Button PayButton_Button;
    public Text Text_Text;
    public Shadow Text_Shadow;
    public Image Image2_Image;
    public Text SaleText_Text;
    public Text original_Text;
    public Shadow original_Shadow;
    public ContentSizeFitter original_ContentSizeFitter;
    public GridLayoutGroup GameObject_GridLayoutGroup;
    public Text SaleText1_Text;
    public Image Image1_Image;
    public Image Titlebg_Image;
    public Text SaleTitle_Text;
    public Shadow SaleTitle_Shadow;
}
