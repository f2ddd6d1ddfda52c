/*
 * Holds serialized references for a panel laid out like FreeDropsPanelDetail. It adds a
 * Panel_Image, and its button is named RetrytBtn rather than Retryt_Button. The Text fields share
 * the same names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FreeDropsChinaPanelDetail
{
    public Image      Panel_Image;
    public Image      bg_Image;
    public Image      Titlebg_Image;
    public Text       Level_Interface_Level_S_Text;
    public Shadow     Level_Interface_Level_S_Shadow;
    public ContentSizeFitter Level_Interface_Level_S_ContentSizeFitter;
    public Image      RetrytBtn_Image;
    public Button     RetrytBtn_Button;
    public Text       Fail_InterFace_Restart_Text;
    public Shadow     Fail_InterFace_Restart_Shadow;
    public ContentSizeFitter Fail_InterFace_Restart_ContentSizeFitter;
    public Image      Image_Image;
    public Text       Fail_InterFace_Restart1_Text;
    public Shadow     Fail_InterFace_Restart1_Shadow;
    public ContentSizeFitter Fail_InterFace_Restart1_ContentSizeFitter;
}
