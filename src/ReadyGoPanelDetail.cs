/*
 * Serializable record with a background image and one label. Despite its name, the label slot
 * holds a UnityEngine.UI Text, not a TextMeshPro component.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
//准备倒计时界面
[System.Serializable]
public class ReadyGoPanelDetail
{
	public Image bg_Image = default;
	public Text TextMeshProUGUI_Text = default;
	public Shadow TextMeshProUGUI_Shadow = default;
	public ContentSizeFitter TextMeshProUGUI_ContentSizeFitter = default;
}
