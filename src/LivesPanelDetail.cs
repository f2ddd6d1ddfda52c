/*
 * Holds serialized references for a panel with a ScrollRect-backed grid, a Live_Button, a
 * SelectAll_Button and their labels. Every field is assigned through the Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LivesPanelDetail
{
    public Image      bg_Image;
    public Image      S_CloseButton_Image;
    public Button     S_CloseButton_Button;
    public Image      Image_Image;
    public Image      lives_img_ask_1_Image;
    public Image      lives_img_ask_2_Image;
    public ScrollRect lives_img_ask_2_ScrollRect;
    public Mask       lives_img_ask_2_Mask;
    /// <summary>
    /// GridLayoutGroup overrides the size and position of each child, so entries placed under it
    /// follow its cell settings.
    /// </summary>
    public GridLayoutGroup Livegrid_GridLayoutGroup;
    public Image      Live_Button_Image;
    public Button     Live_Button_Button;
    public Text       LiveBtnText_Text;
    public Shadow     LiveBtnText_Shadow;
    public ContentSizeFitter LiveBtnText_ContentSizeFitter;
    public Text       SelectAllText_Text;
    public Image      SelectAll_Button_Image;
    public Button     SelectAll_Button_Button;
}
