using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds serialized references for a panel that shares Retryt_Button and the Level and Restart text
/// fields with FreeDropsPanelDetail. It has Fail_InterFace_Restart2 in place of Restart1 and adds
/// an S_CloseButton.
/// </summary>
[Serializable]
public class GoogleVideoPanelDetail
{
    public Image      bg_Image;
    public Image      Image_Image;
    public Text       Fail_InterFace_Restart2_Text;
    public Shadow     Fail_InterFace_Restart2_Shadow;
    public ContentSizeFitter Fail_InterFace_Restart2_ContentSizeFitter;
    public Image      Titlebg_Image;
    public Text       Level_Interface_Level_S_Text;
    public Shadow     Level_Interface_Level_S_Shadow;
    public ContentSizeFitter Level_Interface_Level_S_ContentSizeFitter;
    public Image      Retryt_Button_Image;
    public Button     Retryt_Button_Button;
    public Text       Fail_InterFace_Restart_Text;
    public Shadow     Fail_InterFace_Restart_Shadow;
    public ContentSizeFitter Fail_InterFace_Restart_ContentSizeFitter;
    public Image      S_CloseButton_Image;
    public Button     S_CloseButton_Button;
}
