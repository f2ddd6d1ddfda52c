/*
 * When Unity calls Start, the panel finds the claim button, its label, a Spine SkeletonGraphic,
 * and several images under Panel by path, and stores them in detail. It then wires the claim
 * button through BtnAnimationBase and calls the overridable InitUI. The claim handler is empty
 * here, so a subclass must override it for the button to do anything. Any exception during setup
 * is logged and skips the steps after it.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class UnlookPanelBase : BasePanel  {
	public UnlookPanelDetail detail;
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

		detail.ClaimBtnText_Text = transform.Find("Panel/S_ClaimButton/ClaimBtnText").gameObject.GetComponent<Text>();
		detail.ClaimBtnText_Shadow = transform.Find("Panel/S_ClaimButton/ClaimBtnText").gameObject.GetComponent<Shadow>();
		detail.ClaimBtnText_ContentSizeFitter = transform.Find("Panel/S_ClaimButton/ClaimBtnText").gameObject.GetComponent<ContentSizeFitter>();

		detail.S_ClaimButton_Image = transform.Find("Panel/S_ClaimButton").gameObject.GetComponent<Image>();
		detail.S_ClaimButton_Button = transform.Find("Panel/S_ClaimButton").gameObject.GetComponent<Button>();

		detail.ui_box_panel_SkeletonGraphic = transform.Find("Panel/prop/ui_box_panel").gameObject.GetComponent<SkeletonGraphic>();

		detail.dian_Image = transform.Find("Panel/SkillImg/prop_light/light/dian").gameObject.GetComponent<Image>();

		detail.light_Image = transform.Find("Panel/SkillImg/prop_light/light").gameObject.GetComponent<Image>();

		detail.SkillImg_Image = transform.Find("Panel/SkillImg").gameObject.GetComponent<Image>();

		detail.Panel_Image = transform.Find("Panel").gameObject.GetComponent<Image>();
		
	// The claim button is the only one wired here. OnS_ClaimButton is virtual, so the delegate
	// runs a subclass override.
	BtnAnimationBase Script_S_ClaimButton = detail.S_ClaimButton_Button.gameObject.AddComponent<BtnAnimationBase>();
	Script_S_ClaimButton.SetType(BtnType.STATIC);
	Script_S_ClaimButton.SetAction(OnS_ClaimButton);


	}
	
	public virtual void InitUI()
	{
		
	}

	public virtual void OnS_ClaimButton()
	{
		
	}

}
