/*
 * Holds serialized references to a panel's background, title, one Button and three Text labels.
 * Each label has a Shadow and a ContentSizeFitter, and all are assigned through the Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FreeDropsPanelDetail
{
    public Image      bg_Image;
    public Image      Titlebg_Image;
    public Text       Level_Interface_Level_S_Text;
    public Shadow     Level_Interface_Level_S_Shadow;
    public ContentSizeFitter Level_Interface_Level_S_ContentSizeFitter;
    public Image      Retryt_Button_Image;
    public Button     Retryt_Button_Button;
    public Text       Fail_InterFace_Restart_Text;
    public Shadow     Fail_InterFace_Restart_Shadow;
    public ContentSizeFitter Fail_InterFace_Restart_ContentSizeFitter;
    public Image      Image_Image;
    public Text       Fail_InterFace_Restart1_Text;
    public Shadow     Fail_InterFace_Restart1_Shadow;
    public ContentSizeFitter Fail_InterFace_Restart1_ContentSizeFitter;
}
