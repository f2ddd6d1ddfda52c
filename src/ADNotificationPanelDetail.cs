/*
 * Groups references to one panel's UI components: a background, remark text with its shadow and
 * size fitter, and close and OK buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ADNotificationPanelDetail {
    public Image bg_Image;
    public Text Remark_Text;
    public Shadow Remark_Shadow;
    public ContentSizeFitter Remark_ContentSizeFitter;
    public Image S_CloseButton_Image;
    public Button S_CloseButton_Button;
    public Image OkButton_Image;
    public Button OkButton_Button;
    public Text OKText_Text;
}
