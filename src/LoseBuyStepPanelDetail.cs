/*
 * Holds serialized references for a panel with three buttons (Buy_Button, BuybtnMovie and FreeBtn)
 * plus an S_CloseButton. It also has count, price, title and timer Text fields and a gold display
 * group. Each label is a Text paired with a Shadow and usually a ContentSizeFitter. The references
 * are set in the Inspector, and no code here touches them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LoseBuyStepPanelDetail
{
    public Image      bg_Image;
    public Image      Image_Image;
    public Image      Lose2_Image;
    public Text       BuyTitle1_Text;
    public Shadow     BuyTitle1_Shadow;
    public ContentSizeFitter BuyTitle1_ContentSizeFitter;
    public Text       Count1_Text;
    public Shadow     Count1_Shadow;
    public ContentSizeFitter Count1_ContentSizeFitter;
    public Text       Count2_Text;
    public Shadow     Count2_Shadow;
    public ContentSizeFitter Count2_ContentSizeFitter;
    public Image      Image1_Image;
    public Image      Image2_Image;
    public Text       BuyText_Text;
    public Shadow     BuyText_Shadow;
    public ContentSizeFitter BuyText_ContentSizeFitter;
    public Image      Buy_Button_Image;
    public Button     Buy_Button_Button;
    public Image      moneyico_Image;
    public Text       iGold_Text;
    public Shadow     iGold_Shadow;
    public ContentSizeFitter iGold_ContentSizeFitter;
    public Image      S_CloseButton_Image;
    public Button     S_CloseButton_Button;
    public Image      Image3_Image;
    public Text       BuyTitle_Text;
    public Shadow     BuyTitle_Shadow;
    public ContentSizeFitter BuyTitle_ContentSizeFitter;
    /// <summary>
    /// BuybtnMovie_Button and FreeBtn_Button are independent of Buy_Button, so each one needs its
    /// own onClick listener.
    /// </summary>
    public Image      BuybtnMovie_Image;
    public Button     BuybtnMovie_Button;
    public Text       CloseTime_Text;
    public Shadow     CloseTime_Shadow;
    public ContentSizeFitter CloseTime_ContentSizeFitter;
    public Image      FreeBtn_Image;
    public Button     FreeBtn_Button;
    public Text       free_Text;
    public Shadow     free_Shadow;
    public ContentSizeFitter free_ContentSizeFitter;
    /// <summary>
    /// The GoldShow group ends with a Text and a Shadow but no ContentSizeFitter, so that label
    /// keeps its set size when its string changes.
    /// </summary>
    public Image      GoldShow_Image;
    public Image      GoldIcon_Image;
    public Text       GoldText_Text;
    public Shadow     GoldText_Shadow;
}
