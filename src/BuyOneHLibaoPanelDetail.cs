/*
 * Holds serialized references to the UI components of a panel with an S_CloseButton and a
 * PayButton, each paired with its Image; it has no behavior of its own.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BuyOneHLibaoPanelDetail
{
    public Image      Image_Image;
    public Image      S_CloseButton_Image;
    public Button     S_CloseButton_Button;
    public Image      PayButton_Image;
    public Button     PayButton_Button;
    public Text       Text_Text;
    public Shadow     Text_Shadow;
    public Image      Image2_Image;
    public Text       SaleText_Text;
    public Image      Titlebg_Image;
    public Text       SaleTitle_Text;
    public Shadow     SaleTitle_Shadow;
}
