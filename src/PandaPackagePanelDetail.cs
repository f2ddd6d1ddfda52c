/*
 * Serializable group of UI references for a package panel: background, original price, close and
 * buy buttons, and a Spine graphic for the NOADS text.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PandaPackagePanelDetail {

	public Image bgImage_Image;

	public Text OriginalPriceText_Text;

	public Image NOOriginalPrice_Image;

	public Image S_CloseButton_Image;

	public Button S_CloseButton_Button;

	public Image BuyButton_Image;

	public Button BuyButton_Button;

	public Text BuyText_Text;

	public SkeletonGraphic NOADSText_SkeletonGraphic;

}
