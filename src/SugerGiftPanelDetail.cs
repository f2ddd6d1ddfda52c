/*
 * Serializable record holding a background, close and buy buttons with their Images, and a plain
 * BuyText label, all null until assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
[System.Serializable]
public class SugerGiftPanelDetail
{
	public Image bgImage_Image = default;
	public Image S_CloseButton_Image = default;
	public Button S_CloseButton_Button = default;
	public Image BuyButton_Image = default;
	public Button BuyButton_Button = default;
	public Text BuyText_Text = default;
}
