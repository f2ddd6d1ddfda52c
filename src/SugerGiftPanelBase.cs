/*
 * When Unity calls Start, the gift panel finds its background, close button and buy button by
 * child path, stores them in detail, and wires both buttons through BtnAnimationBase. It then
 * calls the overridable InitUI. By default, close asks the UI singleton to close a panel, while
 * buy does nothing until a subclass overrides OnBuyButton. Any exception during setup is logged
 * and skips the steps after it.
 */
using UnityEngine;
using UnityEngine.UI;
public class SugerGiftPanelBase : BasePanel  {
	public SugerGiftPanelDetail detail;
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

		detail.bgImage_Image = transform.Find("bgImage").gameObject.GetComponent<Image>();

		detail.S_CloseButton_Image = transform.Find("S_CloseButton").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Button = transform.Find("S_CloseButton").gameObject.GetComponent<Button>();

		
		detail.BuyText_Text = transform.Find("BuyButton/BuyText").gameObject.GetComponent<Text>();

		detail.BuyButton_Image = transform.Find("BuyButton").gameObject.GetComponent<Image>();
		detail.BuyButton_Button = transform.Find("BuyButton").gameObject.GetComponent<Button>();
		
	// Both handlers are delegates created from virtual methods, so subclass overrides are the ones
	// invoked on click.
	BtnAnimationBase Script_S_CloseButton = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
	Script_S_CloseButton.SetType(BtnType.STATIC);
	Script_S_CloseButton.SetAction(OnS_CloseButton);

	BtnAnimationBase Script_BuyButton = detail.BuyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
	Script_BuyButton.SetType(BtnType.NONE);
	Script_BuyButton.SetAction(OnBuyButton);


	}
	
	public virtual void InitUI()
	{
		
	}
	public virtual void OnS_CloseButton()
	{
		UI.Instance.ClosePanel(true,false);
		
	}

	public virtual void OnBuyButton()
	{
		
	}

}
