/*
 * Serializable record holding a background, close and pay buttons each with its Image, and the
 * ExitUIConBtn label. All slots stay null until they are assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
//特殊商店界面
[System.Serializable]
public class SaleChinaPanelDetail
{
	public Image bg_Image = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Image pay_Image = default;
	public Button pay_Button = default;
	public Text ExitUIConBtn_Text = default;
	public Shadow ExitUIConBtn_Shadow = default;
	public ContentSizeFitter ExitUIConBtn_ContentSizeFitter = default;
}
