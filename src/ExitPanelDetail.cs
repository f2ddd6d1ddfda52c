using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds serialized references to the UI components of a panel with three buttons (S_Close,
/// Continue and Sure) and labels. The references are assigned in the Inspector and used elsewhere.
/// </summary>
[Serializable]
public class ExitPanelDetail
{
    public Image      bg_Image;
    public Image      Titlebg_Image;
    public Image      S_Close_Button_Image;
    public Button     S_Close_Button_Button;
    public Text       Title_Text;
    public Shadow     Title_Shadow;
    public ContentSizeFitter Title_ContentSizeFitter;
    /// <summary>
    /// Continue and Sure are separate Button fields, so each needs its own onClick listener from
    /// the code that uses this class.
    /// </summary>
    public Image      Continue_Button_Image;
    public Button     Continue_Button_Button;
    public Text       ExitUIConBtn_Text;
    public Shadow     ExitUIConBtn_Shadow;
    public ContentSizeFitter ExitUIConBtn_ContentSizeFitter;
    public Image      Sure_Button_Image;
    public Button     Sure_Button_Button;
    public Text       ExitUISureBtn_Text;
    public Shadow     ExitUISureBtn_Shadow;
    public ContentSizeFitter ExitUISureBtn_ContentSizeFitter;
    public Image      Image1_Image;
    public Image      Image_Image;
    public Text       ExitUIRemark_Text;
    public Shadow     ExitUIRemark_Shadow;
    public ContentSizeFitter ExitUIRemark_ContentSizeFitter;
}
