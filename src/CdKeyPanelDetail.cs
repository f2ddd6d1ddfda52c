/*
 * Holds serialized references for a panel close to CdKey2PanelDetail. It has no Panel_Image, and
 * its button is named CdKeyButton rather than S_CdKeyButton. It adds Image1, Image2 and CdKeyText4
 * to CdKeyText6. Each Text again comes with a Shadow and a ContentSizeFitter. Like the other
 * classes, it has no behavior, and every reference is assigned in the Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CdKeyPanelDetail
{
    public Image      bg_Image;
    public Image      Image_Image;
    public Text       CdKeyText1_Text;
    public Shadow     CdKeyText1_Shadow;
    public ContentSizeFitter CdKeyText1_ContentSizeFitter;
    public Image      CdKeyButton_Image;
    public Button     CdKeyButton_Button;
    public Text       CdKeyText_Text;
    public Shadow     CdKeyText_Shadow;
    public ContentSizeFitter CdKeyText_ContentSizeFitter;
    public Text       CdKeyText2_Text;
    public Shadow     CdKeyText2_Shadow;
    public ContentSizeFitter CdKeyText2_ContentSizeFitter;
    public Text       CdKeyText3_Text;
    public Shadow     CdKeyText3_Shadow;
    public ContentSizeFitter CdKeyText3_ContentSizeFitter;
    public Image      Titlebg_Image;
    public Image      S_CloseButton_Image;
    public Button     S_CloseButton_Button;
    public Text       Title_Text;
    public Shadow     Title_Shadow;
    public ContentSizeFitter Title_ContentSizeFitter;
    public Image      InputField_Image;
    /// <summary>
    /// The entered string is read from InputField.text, not from the Text fields below it, because
    /// a Text shows only what is currently displayed.
    /// </summary>
    public InputField InputField_InputField;
    public Text       Placeholder_Text;
    public Text       Text_Text;
    public Image      Image1_Image;
    public Image      Image2_Image;
    public Text       CdKeyText4_Text;
    public Shadow     CdKeyText4_Shadow;
    public ContentSizeFitter CdKeyText4_ContentSizeFitter;
    public Text       CdKeyText5_Text;
    public Shadow     CdKeyText5_Shadow;
    public ContentSizeFitter CdKeyText5_ContentSizeFitter;
    public Text       CdKeyText6_Text;
    public Shadow     CdKeyText6_Shadow;
    public ContentSizeFitter CdKeyText6_ContentSizeFitter;
}
