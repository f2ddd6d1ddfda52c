/*
 * When Unity calls Start, the sale panel finds its images, its close and pay buttons, and three
 * fly_Image children by path, stores them in detail, and wires the two buttons through
 * BtnAnimationBase. It then calls the overridable InitUI. By default, close asks the UI singleton
 * to close a panel, and pay does nothing until overridden. A missing child throws, and that
 * exception is logged and skips the rest of the setup.
 */
using UnityEngine;
using UnityEngine.UI;
public class SuperSalePanelBase : BasePanel  {
	public SuperSalePanelDetail detail;
    // Use this for initialization参数
    private void Start () {
        try
        {
         
            SetAllMemberValue();
           	InitUI();
			
        }
        catch(System.Exception e)
        {
            Debug.LogError("UI error :" + e);
        }
        
	}

    public void SetAllMemberValue()
	{
        detail.Image_Image = transform.Find("Image").gameObject.GetComponent<Image>();

        detail.S_CloseButton_Image = transform.Find("S_CloseButton").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Button = transform.Find("S_CloseButton").gameObject.GetComponent<Button>();
		
		detail.Image1_Image = transform.Find("Image1").gameObject.GetComponent<Image>();

		detail.Image2_Image = transform.Find("Image2").gameObject.GetComponent<Image>();

		detail.Image3_Image = transform.Find("Image3").gameObject.GetComponent<Image>();

		detail.Text_Text = transform.Find("PayButton/Text").gameObject.GetComponent<Text>();
		detail.Text_Shadow = transform.Find("PayButton/Text").gameObject.GetComponent<Shadow>();

		detail.SaleText_Text = transform.Find("PayButton/Image (2)/SaleText").gameObject.GetComponent<Text>();

		// Image2_Image is assigned a second time here. The value kept is the Image (2) child of
		// PayButton, not the top-level Image2 found earlier, although Image2 must still exist for
		// this line to be reached.
		detail.Image2_Image = transform.Find("PayButton/Image (2)").gameObject.GetComponent<Image>();

		detail.PayButton_Image = transform.Find("PayButton").gameObject.GetComponent<Image>();
		detail.PayButton_Button = transform.Find("PayButton").gameObject.GetComponent<Button>();

		detail.fly_Image1_Image = transform.Find("fly_Image1").gameObject.GetComponent<Image>();

		detail.fly_Image2_Image = transform.Find("fly_Image2").gameObject.GetComponent<Image>();

		detail.fly_Image3_Image = transform.Find("fly_Image3").gameObject.GetComponent<Image>();

		BtnAnimationBase Script_S_CloseButton = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
	Script_S_CloseButton.SetType(BtnType.STATIC);
	Script_S_CloseButton.SetAction(OnS_CloseButton);

	// Creating the delegate from the virtual OnPayButton means a subclass override handles the
	// click.
	BtnAnimationBase Script_PayButton = detail.PayButton_Button.gameObject.AddComponent<BtnAnimationBase>();
	Script_PayButton.SetType(BtnType.NONE);
	Script_PayButton.SetAction(OnPayButton);


	}
	
	public virtual void InitUI()
	{
		
	}
	public virtual void OnS_CloseButton()
	{
		UI.Instance.ClosePanel(true,false);
		
	}

	public virtual void OnPayButton()
	{
		
	}

}
