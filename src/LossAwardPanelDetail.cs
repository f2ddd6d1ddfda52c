/*
 * Serializable holder of UI references for one prop entry and its grid.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LossAwardPanelDetail {

	public Image PropItem_Image;//道具背景
	
	public Image Icon_Image;//道具图标
	
	public Text Count_Text;//道具数量
	
	public Image Forlk_Image;//勾
	
	public GridLayoutGroup PropGrid_GridLayoutGroup;//道具排版
}
