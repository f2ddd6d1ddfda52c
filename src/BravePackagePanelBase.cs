/*
 * Binds the components under bgImage, S_CloseButton and BuyButton into detail by fixed child
 * paths, then calls the overridable InitUI. The close button's BtnAnimationBase calls
 * OnS_CloseButton, which closes through UI.Instance. The buy button's calls OnBuyButton, which
 * does nothing until a subclass overrides it.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class BravePackagePanelBase : BasePanel
{
	public BravePackagePanelDetail detail;
	void Start()
	{
		try
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (Exception ex)
		{
			Debug.LogError("UI error :" + ex);
		}
 	}

	public void SetAllMemberValue()	
	{
		// GetComponent quietly yields null if a component is missing, while a misspelled path
		// throws at .gameObject. A removed component therefore only shows up later, when detail is
		// used.
		detail.NOOriginalPrice_Image = transform.Find("bgImage/OriginalPriceText/NOOriginalPrice").gameObject.GetComponent<Image>();
		detail.OriginalPriceText_Text = transform.Find("bgImage/OriginalPriceText").gameObject.GetComponent<Text>();
		detail.NOADSText_Image = transform.Find("bgImage/NOADS/NOADSText").gameObject.GetComponent<Image>();
		detail.bgImage_Image = transform.Find("bgImage").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Image = transform.Find("S_CloseButton").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Button = transform.Find("S_CloseButton").gameObject.GetComponent<Button>();
		detail.BuyText_Text = transform.Find("BuyButton/BuyText").gameObject.GetComponent<Text>();
		detail.DiscountImage_Image = transform.Find("BuyButton/DiscountImage").gameObject.GetComponent<Image>();
		detail.BuyButton_Image = transform.Find("BuyButton").gameObject.GetComponent<Image>();
		detail.BuyButton_Button = transform.Find("BuyButton").gameObject.GetComponent<Button>();

			var S_CloseButton_tmpanimation = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
			S_CloseButton_tmpanimation.SetType(BtnType.STATIC);
			S_CloseButton_tmpanimation.SetAction(OnS_CloseButton);

			// If this method is called again, it adds a second BtnAnimationBase to each button.
			var BuyButton_tmpanimation = detail.BuyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
			BuyButton_tmpanimation.SetType(BtnType.NONE);
			BuyButton_tmpanimation.SetAction(OnBuyButton);

	}
	public virtual void InitUI()
	{
    }

public virtual void OnS_CloseButton()
	{
		UI.Instance.ClosePanel(true);
	}

	public virtual void OnBuyButton()
	{
	}

}
