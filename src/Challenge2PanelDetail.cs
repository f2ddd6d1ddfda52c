/*
 * Holds references to one panel's UI components: a ScrollRect with its masked viewport and
 * content, progress images and text, reward-style images with icons and labels, a Spine
 * SkeletonGraphic, free and ADS button parts, titles and a close button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

[Serializable]
public class Challenge2PanelDetail {
    public Image bg_Image;
    public ScrollRect ScrollView_ScrollRect;
    public Image ScrollView_Image;
    public Mask Viewport_Mask;
    public Image Viewport_Image;
    public Image Content_Image;
    public Image Progress_Image_Image;
    public Image Progress_Image2_Image;
    public Text Progress_Text_Text;
    public Image Image_Image;
    public Image Image_icon_Image;
    public Text Image_Text_Text;
    /// <summary>
    /// The Image, Image_icon and Image_Text trio repeats here with suffixes 1 and 2 under
    /// GameObject, giving three image, icon and label sets.
    /// </summary>
    public Image GameObject_Image1_Image;
    public Image GameObject_Image_icon1_Image;
    public Text GameObject_Image_Text1_Text;
    public Image GameObject_Image2_Image;
    public Image GameObject_Image_icon2_Image;
    public Text GameObject_Image_Text2_Text;
    /// <summary>
    /// SkeletonGraphic is Spine's Canvas-rendered skeleton, so this animation draws inside the UI
    /// hierarchy.
    /// </summary>
    public SkeletonGraphic fx_ui_rewards_gift_SkeletonGraphic;
    public Text Button_Free_Text_Text;
    public Image Button_ADS_Image;
    public Image Image_get_Image;
    public Text Title_Text;
    public Shadow Title_Shadow;
    public Text Text_Text;
    public Text Text1_Text;
    public Image Image1_Image;
    public Image Titlebg_Image;
    public Image S_CloseButton_Image;
    public Button S_CloseButton_Button;
    public Image Image2_Image;
}
