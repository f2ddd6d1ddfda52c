/*
 * Binds the child UI of a bundle sale panel, including a six-cell grid under Image2/GameObject,
 * into the detail object by hierarchy path, and wires its close and pay buttons. Start runs this
 * binding and then the InitUI hook inside one try block, so a missing path logs an error and skips
 * InitUI. The button handlers are virtual, and the actions are bound to them, so subclass
 * overrides run on click.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BuyDaojuLb1PanelBase : BasePanel
{
	public BuyDaojuLb1PanelDetail detail;
	void Start ()
	{
		try
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (System.Exception e)
		{
			Debug.LogError("UI error :" + e);
		}

	}

	public void SetAllMemberValue()
	{
            // Paths must match child names exactly, spaces included (for example "Image (2)");
            // transform.Find returns null for a missing path, and the following .gameObject then
            // throws.
            detail.Image_Image = transform.Find("Image").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.S_CloseButton_Image = transform.Find("S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.S_CloseButton_Button = transform.Find("S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
            detail.SaleTitle_Text = transform.Find("Titlebg/SaleTitle").gameObject.GetComponent<UnityEngine.UI.Text>();
            detail.SaleTitle_Shadow = transform.Find("Titlebg/SaleTitle").gameObject.GetComponent<UnityEngine.UI.Shadow>();
            detail.Titlebg_Image = transform.Find("Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.Text_Text = transform.Find("PayButton/Text").gameObject.GetComponent<UnityEngine.UI.Text>();
            detail.Text_Shadow = transform.Find("PayButton/Text").gameObject.GetComponent<UnityEngine.UI.Shadow>();
            detail.SaleText_Text = transform.Find("PayButton/Image (2)/SaleText").gameObject.GetComponent<UnityEngine.UI.Text>();
            detail.Image2_Image = transform.Find("PayButton/Image (2)").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.PayButton_Image = transform.Find("PayButton").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.PayButton_Button = transform.Find("PayButton").gameObject.GetComponent<UnityEngine.UI.Button>();
            // Image_Image is rewritten many times below; the last write, from
            // Image2/GameObject/Image (5)/Image, is the reference kept.
            detail.Image_Image = transform.Find("original/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.original_Text = transform.Find("original").gameObject.GetComponent<UnityEngine.UI.Text>();
            detail.original_Shadow = transform.Find("original").gameObject.GetComponent<UnityEngine.UI.Shadow>();
            detail.original_ContentSizeFitter = transform.Find("original").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
            // Each of the six grid cells, Image and Image (1) through Image (5), has an
            // Image/SaleText (1) child, and all six write the same SaleText1_Text and Image_Image
            // fields, so only cell (5)'s text and inner image stay bound. The cell roots go to
            // Image_Image and to Image1_Image through Image5_Image, but Image_Image and
            // Image2_Image are overwritten again later.
            detail.SaleText1_Text = transform.Find("Image2/GameObject/Image/Image/SaleText (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
            detail.Image_Image = transform.Find("Image2/GameObject/Image/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.Image_Image = transform.Find("Image2/GameObject/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.SaleText1_Text = transform.Find("Image2/GameObject/Image (1)/Image/SaleText (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
            detail.Image_Image = transform.Find("Image2/GameObject/Image (1)/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.Image1_Image = transform.Find("Image2/GameObject/Image (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.SaleText1_Text = transform.Find("Image2/GameObject/Image (2)/Image/SaleText (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
            detail.Image_Image = transform.Find("Image2/GameObject/Image (2)/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.Image2_Image = transform.Find("Image2/GameObject/Image (2)").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.SaleText1_Text = transform.Find("Image2/GameObject/Image (3)/Image/SaleText (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
            detail.Image_Image = transform.Find("Image2/GameObject/Image (3)/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.Image3_Image = transform.Find("Image2/GameObject/Image (3)").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.SaleText1_Text = transform.Find("Image2/GameObject/Image (4)/Image/SaleText (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
            detail.Image_Image = transform.Find("Image2/GameObject/Image (4)/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.Image4_Image = transform.Find("Image2/GameObject/Image (4)").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.SaleText1_Text = transform.Find("Image2/GameObject/Image (5)/Image/SaleText (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
            detail.Image_Image = transform.Find("Image2/GameObject/Image (5)/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
            detail.Image5_Image = transform.Find("Image2/GameObject/Image (5)").gameObject.GetComponent<UnityEngine.UI.Image>();
            // Image2_Image is set three times (PayButton/Image (2), grid cell Image (2), then
            // here); this root Image2 lookup is the one kept.
            detail.GameObject_GridLayoutGroup = transform.Find("Image2/GameObject").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
            detail.Image2_Image = transform.Find("Image2").gameObject.GetComponent<UnityEngine.UI.Image>();
            // Both buttons must have been found above; a null Button here throws and leaves the
            // panel without handlers and without InitUI.
            BtnAnimationBase S_CloseButton_ButtonBtnAnim = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
            S_CloseButton_ButtonBtnAnim.SetType(BtnType.STATIC);
            S_CloseButton_ButtonBtnAnim.SetAction(OnS_CloseButton);
            BtnAnimationBase PayButton_ButtonBtnAnim = detail.PayButton_Button.gameObject.AddComponent<BtnAnimationBase>();
            PayButton_ButtonBtnAnim.SetType(BtnType.NONE);
            PayButton_ButtonBtnAnim.SetAction(OnPayButton);
	}

/// <summary>
/// Empty hook, called by Start only after SetAllMemberValue succeeds, so overrides may read the
/// detail fields.
/// </summary>
public virtual void InitUI()
{

}

public virtual void OnS_CloseButton()
{
        // The close button's action reaches here through virtual dispatch, so an override replaces
        // this close call.
        UI.Instance.ClosePanel(true);
}public virtual void OnPayButton()
{

}

}
