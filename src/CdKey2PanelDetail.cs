/*
 * Holds serialized references to the UI components of a panel with a text InputField, an
 * S_CdKeyButton, an S_CloseButton and numbered CdKeyText labels. The references are set in the
 * Inspector, and this class only carries them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CdKey2PanelDetail
{
    public Image      Panel_Image;
    public Image      bg_Image;
    public Image      Image_Image;
    public Text       CdKeyText1_Text;
    public Shadow     CdKeyText1_Shadow;
    public ContentSizeFitter CdKeyText1_ContentSizeFitter;
    public Image      S_CdKeyButton_Image;
    public Button     S_CdKeyButton_Button;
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
    /// InputField keeps the entered string in its text property and displays it through a Text
    /// component, showing a placeholder graphic while the field is empty.
    /// </summary>
    public InputField InputField_InputField;
    public Text       Placeholder_Text;
    public Text       Text_Text;
}
