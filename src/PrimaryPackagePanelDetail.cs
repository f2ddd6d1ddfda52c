/*
 * Serializable group of UI references for a package panel: price texts, three description texts,
 * close and buy buttons, a discount badge with shadowed text, a Spine light effect, and a coin
 * image with its label.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PrimaryPackagePanelDetail {

	public Image bgImage_Image;

	public Text OriginalPriceText_Text;

	public Image NOOriginalPrice_Image;

	public Text CanOnlyGet_Text;

	public Text Text1_Text;

	public Text Text2_Text;

	public Text Text3_Text;

	public Image S_CloseButton_Image;

	public Button S_CloseButton_Button;

	public Image BuyButton_Image;

	public Button BuyButton_Button;

	public Text BuyText_Text;

	public Image DiscountImage_Image;

	public Text DiscountText_Text;

	public Shadow DiscountText_Shadow;

	public SkeletonGraphic fx_ui_tubiao_light_SkeletonGraphic;

	public Image Coins_Image;

	public Text Text_Text;

	public Shadow Text_Shadow;

}
