/*
 * Wires up a sale popup with a close button and a pay button from its child hierarchy. Start
 * gathers Image, Text and Shadow components into the detail object by path, then adds a
 * BtnAnimationBase to each of the two buttons. It then calls the InitUI hook. Pay behaviour is
 * left to subclasses, and close defaults to UI.Instance.ClosePanel(true,false).
 */
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;
public  class BuyOneHLibaoPanelBase : BasePanel
{	
    public BuyOneHLibaoPanelDetail detail;
	void Start () {
		// A missing child path throws inside SetAllMemberValue, and the error is logged here
		// instead of propagating. InitUI does not run in that case.
		try{
            SetAllMemberValue();
			InitUI ();
		}catch (System.Exception e){
			Debug.LogError("UI error :" + e);
		}
	}
    public void SetAllMemberValue()
    { 
        // These paths sit directly under the panel's transform, with no "bg" parent.
        detail.Image_Image = this.transform.Find("Image").gameObject.GetComponent<Image>();
        detail.S_CloseButton_Image = this.transform.Find("S_CloseButton").gameObject.GetComponent<Image>();
        detail.S_CloseButton_Button = this.transform.Find("S_CloseButton").gameObject.GetComponent<Button>();
        detail.Text_Text = this.transform.Find("PayButton/Text").gameObject.GetComponent<Text>();
        detail.Text_Shadow = this.transform.Find("PayButton/Text").gameObject.GetComponent<Shadow>();
        detail.SaleText_Text = this.transform.Find("PayButton/Image (2)/SaleText").gameObject.GetComponent<Text>();
        detail.Image2_Image = this.transform.Find("PayButton/Image (2)").gameObject.GetComponent<Image>();
        detail.PayButton_Image = this.transform.Find("PayButton").gameObject.GetComponent<Image>();
        detail.PayButton_Button = this.transform.Find("PayButton").gameObject.GetComponent<Button>();
        detail.Image2_Image = this.transform.Find("Image2").gameObject.GetComponent<Image>();
        detail.SaleTitle_Text = this.transform.Find("Titlebg/SaleTitle").gameObject.GetComponent<Text>();
        detail.SaleTitle_Shadow = this.transform.Find("Titlebg/SaleTitle").gameObject.GetComponent<Shadow>();
        detail.Titlebg_Image = this.transform.Find("Titlebg").gameObject.GetComponent<Image>();
        detail.SaleText_Text = this.transform.Find("SaleText").gameObject.GetComponent<Text>();
		var tmp_S_CloseButton_Button = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        tmp_S_CloseButton_Button.SetType(BtnType.STATIC);
		tmp_S_CloseButton_Button.SetAction(() => {
			OnS_CloseButton();
		});
		// The pay button gets BtnType.NONE, while the close button above gets STATIC.
		var tmp_PayButton_Button = detail.PayButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        tmp_PayButton_Button.SetType(BtnType.NONE);
		tmp_PayButton_Button.SetAction(() => {
			OnPayButton();
		});
    }
	public virtual void InitUI (){
	}
	public virtual void OnS_CloseButton (){
		UI.Instance.ClosePanel (true,false); 
	}
	/// <summary>
	/// This is empty by default, so the pay button does nothing until a subclass overrides it.
	/// </summary>
	public virtual void OnPayButton (){
	}
}
