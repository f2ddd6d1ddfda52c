/*
 * Finds a small panel's image, its two buttons with their labels, a loose Text and a close button
 * among this object's direct children, and stores them in detail. It also routes each button press
 * through a BtnAnimationBase to a virtual handler. Start runs the lookups and then InitUI inside
 * one try, logging any failure instead of passing it on. Only the close handler acts, closing the
 * panel through UI.Instance; the other handlers are hooks for subclasses.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class Play2PanelBase : BasePanel
{
	public Play2PanelDetail detail;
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
			// Reached when a child such as Buttonaaa is missing. Handlers after the failing lookup
			// stay unattached, and InitUI does not run.
			Debug.LogError("UI error :" + error);
		}
	}


	public void SetAllMemberValue()
	{
		detail.Image_Image = (UnityEngine.UI.Image)(transform.Find("Image").gameObject.GetComponent<UnityEngine.UI.Image>());
		// Text_Text is assigned four times, from Button/Text, Buttonaaa/Text, Text and
		// S_CloseButton/Text. Only the last assignment stays, so the field holds the close
		// button's label, yet each earlier path must still exist or Find throws.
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
		// Both content buttons use BtnType.NONE and the close button uses STATIC. Each lambda
		// calls the virtual method, so subclass overrides run on press.
		var OnButtonButton = (Button)detail.Button_Button;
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
		// An override that still wants the panel to close must call this base method.
		UI.Instance.ClosePanel(true);
	}
}
