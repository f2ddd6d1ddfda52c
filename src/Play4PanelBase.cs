/*
 * Looks up this panel's image, two buttons and their labels, a loose Text and a close button
 * directly under its transform, and stores them in detail. It then attaches a BtnAnimationBase to
 * each button, pointing it at an overridable handler. Start does the lookups before InitUI in one
 * try, and it logs any exception instead of letting it out. Only the close handler acts, closing
 * the panel through UI.Instance; the other handlers are empty hooks.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class Play4PanelBase : BasePanel
{
	public Play4PanelDetail detail;
	// Use this for initialization
	void Start()
	{
		try
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (Exception error)
		{
			// After a failure, detail is only partly filled, later buttons have no handler, and
			// InitUI never runs.
			Debug.LogError("UI error :" + error);
		}
	}


	public void SetAllMemberValue()
	{
		detail.Image_Image = (UnityEngine.UI.Image)(transform.Find("Image").gameObject.GetComponent<UnityEngine.UI.Image>());
		// The four Text_Text assignments leave the field pointing at S_CloseButton/Text. The
		// earlier lookups (Button/Text, Buttonaaa/Text, Text) must still succeed, or Find throws
		// and setup stops.
		detail.Text_Text = (UnityEngine.UI.Text)(transform.Find("Button/Text").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Button_Image = (UnityEngine.UI.Image)(transform.Find("Button").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.Button_Button = (UnityEngine.UI.Button)(transform.Find("Button").gameObject.GetComponent<UnityEngine.UI.Button>());
		detail.Text_Text = (UnityEngine.UI.Text)(transform.Find("Buttonaaa/Text").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Buttonaaa_Image = (UnityEngine.UI.Image)(transform.Find("Buttonaaa").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.Buttonaaa_Button = (UnityEngine.UI.Button)(transform.Find("Buttonaaa").gameObject.GetComponent<UnityEngine.UI.Button>());
		detail.Text_Text = (UnityEngine.UI.Text)(transform.Find("Text").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Text_Text = (UnityEngine.UI.Text)(transform.Find("S_CloseButton/Text").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.S_CloseButton_Image = (UnityEngine.UI.Image)(transform.Find("S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.S_CloseButton_Button = (UnityEngine.UI.Button)(transform.Find("S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>());
		var OnButtonButton = (Button)detail.Button_Button;
		// Adds a new BtnAnimationBase each time, so this method must run once. Content buttons use
		// NONE and the close button uses STATIC, each through a lambda calling the virtual
		// handler.
		var OnButtonBAB  = OnButtonButton.gameObject.AddComponent<BtnAnimationBase>();
		OnButtonBAB.SetType(BtnType.NONE);
		OnButtonBAB.SetAction(() => OnButton());
		var OnButtonaaaButton = (Button)detail.Buttonaaa_Button;
		var OnButtonaaaBAB  = OnButtonaaaButton.gameObject.AddComponent<BtnAnimationBase>();
		OnButtonaaaBAB.SetType(BtnType.NONE);
		OnButtonaaaBAB.SetAction(() => OnButtonaaa());
		var OnS_CloseButtonButton = (Button)detail.S_CloseButton_Button;
		var OnS_CloseButtonBAB  = OnS_CloseButtonButton.gameObject.AddComponent<BtnAnimationBase>();
		OnS_CloseButtonBAB.SetType(BtnType.STATIC);
		OnS_CloseButtonBAB.SetAction(() => OnS_CloseButton());
	}
	public virtual void InitUI ()
	{
	}
	public virtual  void OnButton()
	{
	}
	public virtual  void OnButtonaaa()
	{
	}
	public virtual  void OnS_CloseButton()
	{
		// An override that keeps closing behavior must call this base method.
		UI.Instance.ClosePanel(true);
	}
}
