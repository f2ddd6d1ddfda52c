/*
 * When Unity calls Start, the panel finds the labels, images and two buttons under Panel/bg by
 * path and stores them in detail. It attaches BtnAnimationBase to RetrytBtn and Button, then calls
 * the overridable InitUI. Neither button handler does anything here; both are meant to be
 * overridden. A missing path throws, and the catch in Start logs it and skips the remaining
 * lookups and InitUI.
 */
using UnityEngine;
using UnityEngine.UI;
public class VipRewardChinaPanelBase : BasePanel  {
	public VipRewardChinaPanelDetail detail;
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

		// These lookups descend Panel/bg/Image/SkillImg. The child names, including the " (1)"
		// suffix, must match the prefab exactly for Find to succeed.
		detail.Fail_InterFace_Restart1_Text = transform.Find("Panel/bg/Image/SkillImg/Fail_InterFace_Restart (1)").gameObject.GetComponent<Text>();
		detail.Fail_InterFace_Restart1_Shadow = transform.Find("Panel/bg/Image/SkillImg/Fail_InterFace_Restart (1)").gameObject.GetComponent<Shadow>();
		detail.Fail_InterFace_Restart1_ContentSizeFitter = transform.Find("Panel/bg/Image/SkillImg/Fail_InterFace_Restart (1)").gameObject.GetComponent<ContentSizeFitter>();

		detail.SkillImg_Image = transform.Find("Panel/bg/Image/SkillImg").gameObject.GetComponent<Image>();

		detail.SkillRemark_Text = transform.Find("Panel/bg/Image/SkillRemark").gameObject.GetComponent<Text>();
		detail.SkillRemark_Shadow = transform.Find("Panel/bg/Image/SkillRemark").gameObject.GetComponent<Shadow>();
		detail.SkillRemark_ContentSizeFitter = transform.Find("Panel/bg/Image/SkillRemark").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image_Image = transform.Find("Panel/bg/Image").gameObject.GetComponent<Image>();

		detail.Level_Interface_Level_S_Text = transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<Text>();
		detail.Level_Interface_Level_S_Shadow = transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<Shadow>();
		detail.Level_Interface_Level_S_ContentSizeFitter = transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<ContentSizeFitter>();

		detail.Titlebg_Image = transform.Find("Panel/bg/Titlebg").gameObject.GetComponent<Image>();

		detail.Fail_InterFace_Restart_Text = transform.Find("Panel/bg/RetrytBtn/Fail_InterFace_Restart").gameObject.GetComponent<Text>();
		detail.Fail_InterFace_Restart_Shadow = transform.Find("Panel/bg/RetrytBtn/Fail_InterFace_Restart").gameObject.GetComponent<Shadow>();
		detail.Fail_InterFace_Restart_ContentSizeFitter = transform.Find("Panel/bg/RetrytBtn/Fail_InterFace_Restart").gameObject.GetComponent<ContentSizeFitter>();

		detail.RetrytBtn_Image = transform.Find("Panel/bg/RetrytBtn").gameObject.GetComponent<Image>();
		detail.RetrytBtn_Button = transform.Find("Panel/bg/RetrytBtn").gameObject.GetComponent<Button>();

		detail.Button_Image = transform.Find("Panel/bg/Button").gameObject.GetComponent<Image>();
		detail.Button_Button = transform.Find("Panel/bg/Button").gameObject.GetComponent<Button>();

		detail.bg_Image = transform.Find("Panel/bg").gameObject.GetComponent<Image>();

		detail.Panel_Image = transform.Find("Panel").gameObject.GetComponent<Image>();
		
	// Both buttons use BtnType.NONE. Each click goes to a virtual method, so subclass overrides
	// decide what happens.
	BtnAnimationBase Script_RetrytBtn = detail.RetrytBtn_Button.gameObject.AddComponent<BtnAnimationBase>();
	Script_RetrytBtn.SetType(BtnType.NONE);
	Script_RetrytBtn.SetAction(OnRetrytBtn);

	BtnAnimationBase Script_Button = detail.Button_Button.gameObject.AddComponent<BtnAnimationBase>();
	Script_Button.SetType(BtnType.NONE);
	Script_Button.SetAction(OnButton);


	}
	
	public virtual void InitUI()
	{
		
	}

	/// <summary>
	/// Empty by default. A subclass override runs when RetrytBtn is clicked.
	/// </summary>
	public virtual void OnRetrytBtn()
	{
		
	}

	/// <summary>
	/// Empty by default. A subclass override runs when Button is clicked.
	/// </summary>
	public virtual void OnButton()
	{
		
	}

}
