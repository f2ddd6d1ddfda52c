/*
 * Holds component references for a panel with a title, a sale label, a pay button and a close
 * button. It has fields only and no behavior.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BuyCoinCarnalPanelDetail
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
    public Image Titlebg_Image;
    public Text SaleTitle_Text;
    public Shadow SaleTitle_Shadow;
}
