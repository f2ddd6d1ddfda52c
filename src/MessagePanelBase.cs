/*
 * Looks up a message pop-up's widgets by their paths under this object, stores them in detail, and
 * hooks the close and Facebook-login buttons to overridable handlers. Unity calls Start once, and
 * it runs SetAllMemberValue before InitUI, so a subclass's InitUI can rely on detail being filled.
 * Any exception in either step is caught and logged, which stops the rest of the setup without
 * disabling the panel. Only the close handler does anything here: it closes the panel through
 * UI.Instance. The login handler and InitUI are empty hooks for subclasses.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class MessagePanelBase : BasePanel
{
	/// <summary>
	/// Holds every component found by SetAllMemberValue; subclasses read it from InitUI onward,
	/// never before Start has run.
	/// </summary>
	public MessagePanelDetail detail;
	// Use this for initialization
	void Start()
	{
		// If a child path is missing, transform.Find returns null and .gameObject throws. The
		// catch then skips every later lookup, every button hookup and InitUI, so the panel stays
		// up without these handlers attached.
		try
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (Exception error)
		{
			Debug.LogError("UI error :" + error);
		}
	}


	public void SetAllMemberValue()
	{
		// Paths are relative to this panel's transform, so bg/S_CloseButton is the child
		// S_CloseButton of the child bg. Renaming or moving a child in the hierarchy breaks the
		// lookup. If the object exists but lacks the component, GetComponent gives null, which
		// only shows up later when the field is used.
		detail.S_CloseButton_Image = (UnityEngine.UI.Image)(transform.Find("bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.S_CloseButton_Button = (UnityEngine.UI.Button)(transform.Find("bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>());
		detail.Image_Image = (UnityEngine.UI.Image)(transform.Find("bg/Title/Image").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.Title_Image = (UnityEngine.UI.Image)(transform.Find("bg/Title").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.messages_img_2_Image = (UnityEngine.UI.Image)(transform.Find("bg/messages_img_2").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.Messagegrid_GridLayoutGroup = (UnityEngine.UI.GridLayoutGroup)(transform.Find("bg/messages_img_1/Messagegrid").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>());
		detail.Setting_Connect_Text = (UnityEngine.UI.Text)(transform.Find("bg/messages_img_1/NoFaceBookLogin/FacebookLogin_Button/Setting_Connect").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Setting_Connect_Shadow = (UnityEngine.UI.Shadow)(transform.Find("bg/messages_img_1/NoFaceBookLogin/FacebookLogin_Button/Setting_Connect").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.Setting_Connect_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("bg/messages_img_1/NoFaceBookLogin/FacebookLogin_Button/Setting_Connect").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		detail.FacebookLogin_Button_Image = (UnityEngine.UI.Image)(transform.Find("bg/messages_img_1/NoFaceBookLogin/FacebookLogin_Button").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.FacebookLogin_Button_Button = (UnityEngine.UI.Button)(transform.Find("bg/messages_img_1/NoFaceBookLogin/FacebookLogin_Button").gameObject.GetComponent<UnityEngine.UI.Button>());
		detail.ConnectRemark_Text = (UnityEngine.UI.Text)(transform.Find("bg/messages_img_1/NoFaceBookLogin/ConnectRemark").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.messages_img_1_Image = (UnityEngine.UI.Image)(transform.Find("bg/messages_img_1").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.messages_img_1_ScrollRect = (UnityEngine.UI.ScrollRect)(transform.Find("bg/messages_img_1").gameObject.GetComponent<UnityEngine.UI.ScrollRect>());
		detail.messages_img_1_Mask = (UnityEngine.UI.Mask)(transform.Find("bg/messages_img_1").gameObject.GetComponent<UnityEngine.UI.Mask>());
		detail.MessageText_Text = (UnityEngine.UI.Text)(transform.Find("bg/MessageText").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.bg_Image = (UnityEngine.UI.Image)(transform.Find("bg").gameObject.GetComponent<UnityEngine.UI.Image>());
		// Each run adds a new BtnAnimationBase, so this method must run only once per panel, as
		// Start does. The close button gets BtnType.STATIC and the login button gets BtnType.NONE.
		var OnS_CloseButtonButton = (Button)detail.S_CloseButton_Button;
		var OnS_CloseButtonBAB  = OnS_CloseButtonButton.gameObject.AddComponent<BtnAnimationBase>();
		OnS_CloseButtonBAB.SetType(BtnType.STATIC);
		// The lambda calls the virtual method, so a subclass override is what runs on press.
		OnS_CloseButtonBAB.SetAction(() => OnS_CloseButton());
		var OnFacebookLogin_ButtonButton = (Button)detail.FacebookLogin_Button_Button;
		var OnFacebookLogin_ButtonBAB  = OnFacebookLogin_ButtonButton.gameObject.AddComponent<BtnAnimationBase>();
		OnFacebookLogin_ButtonBAB.SetType(BtnType.NONE);
		OnFacebookLogin_ButtonBAB.SetAction(() => OnFacebookLogin_Button());
	}
	public virtual void InitUI ()
	{
	}
	public virtual  void OnS_CloseButton()
	{
		// An override that still wants the panel to close must call this base method or ClosePanel
		// itself.
		UI.Instance.ClosePanel (true);
	}
	public virtual  void OnFacebookLogin_Button()
	{
	}
}
