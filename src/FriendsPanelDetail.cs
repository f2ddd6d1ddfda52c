/*
 * Holds serialized references to a panel with a Connect_Button, an S_CloseButton, images and one
 * title Text, all assigned in the Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FriendsPanelDetail
{
    public Image      Image_Image;
    public Image      Connect_Button_Image;
    public Button     Connect_Button_Button;
    public Image      S_CloseButton_Image;
    public Button     S_CloseButton_Button;
    public Image      Image1_Image;
    public Image      Titlebg_Image;
    public Text       playwithfirends_Text;
    public Shadow     playwithfirends_Shadow;
    public ContentSizeFitter playwithfirends_ContentSizeFitter;
    public Image      Image2_Image;
}
