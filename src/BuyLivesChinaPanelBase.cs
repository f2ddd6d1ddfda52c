/*
 * Binds a smaller panel's child components to detail and wires its two buttons, a retry button and
 * a close button, to handlers that can be overridden. Start runs SetAllMemberValue and then InitUI
 * inside one try block, and logs any exception instead of rethrowing it. Lookups come before
 * button wiring, so a failed path leaves both buttons without handlers.
 */
using System;
using LitJson;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BuyLivesChinaPanelBase : BasePanel   
{
	/// <summary>
	/// Filled field by field by SetAllMemberValue, so it must exist before Start runs.
	/// </summary>
	public BuyLivesChinaPanelDetail detail;
	 private void Start()
	{
		try	
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (Exception exce)	
		{
			Debug.LogError("UI error :" + exce);
		}
	} 
	/// <summary>
	/// Paths are relative to this transform; a missing node makes the .gameObject access throw, and
	/// Start catches that, so the remaining fields and both button handlers are left unset.
	/// </summary>
	public void SetAllMemberValue()
	{
		detail.iGold2_Text =  transform.Find("Panel/bg/center/iGold (2)").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.iGold2_Shadow =  transform.Find("Panel/bg/center/iGold (2)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.iGold2_ContentSizeFitter =  transform.Find("Panel/bg/center/iGold (2)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.center_Image =  transform.Find("Panel/bg/center").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Full_Text =  transform.Find("Panel/bg/Full").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.Full_Shadow =  transform.Find("Panel/bg/Full").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.Full_ContentSizeFitter =  transform.Find("Panel/bg/Full").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.remark_Text =  transform.Find("Panel/bg/TimeFull/remark").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.remark_Shadow =  transform.Find("Panel/bg/TimeFull/remark").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.remark_ContentSizeFitter =  transform.Find("Panel/bg/TimeFull/remark").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.TimeFull_Text =  transform.Find("Panel/bg/TimeFull").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.TimeFull_Shadow =  transform.Find("Panel/bg/TimeFull").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.TimeFull_ContentSizeFitter =  transform.Find("Panel/bg/TimeFull").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.RetryText_Text =  transform.Find("Panel/bg/RetrytBtn/RetryText").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.RetryText_Shadow =  transform.Find("Panel/bg/RetrytBtn/RetryText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.iGold_Text =  transform.Find("Panel/bg/RetrytBtn/Image/iGold").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.iGold_Shadow =  transform.Find("Panel/bg/RetrytBtn/Image/iGold").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.iGold_ContentSizeFitter =  transform.Find("Panel/bg/RetrytBtn/Image/iGold").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.RetryText2_Text =  transform.Find("Panel/bg/RetrytBtn/Image/RetryText 2").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.Image_Image =  transform.Find("Panel/bg/RetrytBtn/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.RetryText3_Text =  transform.Find("Panel/bg/RetrytBtn/Wuzhe/RetryText3").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.Wuzhe_Image =  transform.Find("Panel/bg/RetrytBtn/Wuzhe").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.RetrytBtn_Image =  transform.Find("Panel/bg/RetrytBtn").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.RetrytBtn_Button =  transform.Find("Panel/bg/RetrytBtn").gameObject.GetComponent<UnityEngine.UI.Button>();
		detail.S_CloseButton_Image =  transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.S_CloseButton_Button =  transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
		detail.RetryText1_Text =  transform.Find("Panel/bg/Image/RetryText (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.RetryText1_Shadow =  transform.Find("Panel/bg/Image/RetryText (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.Image_Image =  transform.Find("Panel/bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.bg_Image =  transform.Find("Panel/bg").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Panel_Image =  transform.Find("Panel").gameObject.GetComponent<UnityEngine.UI.Image>();
		// AddComponent adds a new BtnAnimationBase on each call, so this method should run once
		// per panel instance.
		var RetrytBtn = detail.RetrytBtn_Button.gameObject.AddComponent<BtnAnimationBase>();
		// The retry button uses NONE, while the close button below uses STATIC.
		RetrytBtn.SetType(BtnType.NONE);
		RetrytBtn.SetAction(OnRetrytBtn);
		var S_CloseButton = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_CloseButton.SetType(BtnType.STATIC);
		S_CloseButton.SetAction(OnS_CloseButton);
	} 
	/// <summary>
	/// Called after every reference and handler is set, so an override can read detail right away.
	/// </summary>
	public virtual void InitUI()
	{
	} 
	/// <summary>
	/// Empty by default; a subclass must override this for the retry button to do anything.
	/// </summary>
	public virtual void OnRetrytBtn()
	{
	} 
	/// <summary>
	/// Closes through the shared UI singleton; an override that replaces this body without calling
	/// base leaves the panel open.
	/// </summary>
	public virtual void OnS_CloseButton()
	{
		UI.Instance.ClosePanel(true, false);
	} 
}
