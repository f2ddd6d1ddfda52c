/*
 * Serializable record holding a panel image, a background, and the CELEBRATION label with its
 * Shadow and ContentSizeFitter, all null until assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using Lee.UmpSDK;
using UnityEngine.SceneManagement;
using System;
using Spine.Unity;
//胜利界面
[System.Serializable]
public class ReadyWinPanelDetail
{
	public Image Panel_Image = default;
	public Image bg_Image = default;
	public Text CELEBRATION_Text = default;
	public Shadow CELEBRATION_Shadow = default;
	public ContentSizeFitter CELEBRATION_ContentSizeFitter = default;
}
