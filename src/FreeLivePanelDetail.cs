/*
 * Holds references to a panel's UI components: background, close button, title text with shadow
 * and size fitter, explanation text, and three containers numbered 1 to 3, each with a title,
 * free-get icon and shadowed free text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FreeLivePanelDetail {
    public Image bgImage_Image;
    public Image S_CloseButton_Image;
    public Button S_CloseButton_Button;
    public Image title_Image;
    public Text Titletext_Text;
    public Shadow Titletext_Shadow;
    public ContentSizeFitter Titletext_ContentSizeFitter;
    public Text Explain_Text;
    public Shadow Explain_Shadow;
    /// <summary>
    /// The containers match FreeCoinsPanelDetail's but have no live image or text fields.
    /// </summary>
    public Image ContainerBG1_Image;
    public Text CTitle11_Text;
    public Image free_icon_get1_Image;
    public Text FreeText1_Text;
    public Shadow FreeText1_Shadow;
    public Image ContainerBG2_Image;
    public Text CTitle12_Text;
    public Image free_icon_get2_Image;
    public Text FreeText2_Text;
    public Shadow FreeText2_Shadow;
    public Image ContainerBG3_Image;
    public Text CTitle13_Text;
    public Image free_icon_get3_Image;
    public Text FreeText3_Text;
    public Shadow FreeText3_Shadow;
}
