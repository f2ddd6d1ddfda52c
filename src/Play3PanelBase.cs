/*
 * Finds this panel's image, two buttons with their labels, a loose Text and a close button among
 * its direct children, and stores them in detail. Each button then gets a BtnAnimationBase whose
 * action calls a virtual handler. Start does the lookups and then InitUI inside one try, so any
 * missing child is logged rather than thrown. Only closing has behavior, through UI.Instance; the
 * other handlers wait for subclasses.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class Play3PanelBase : BasePanel
{
	public Play3PanelDetail detail;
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
			// Any exception ends setup here. Handlers after the failing line are never attached,
			// and InitUI is skipped.
			Debug.LogError("UI error :" + error);
		}
	}


	public void SetAllMemberValue()
	{
		detail.Image_Image = (UnityEngine.UI.Image)(transform.Find("Image").gameObject.GetComponent<UnityEngine.UI.Image>());
		// Text_Text is written four times: from Button/Text, Buttonaaa/Text, Text and finally
		// S_CloseButton/Text. Only the close button's label remains, while every earlier path must
		// still resolve or Find throws.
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
		// A new BtnAnimationBase is added on each call, so this method should run once. The two
		// content buttons use BtnType.NONE, and the close button below uses STATIC.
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
		// Subclass overrides must call this base method if the panel should still close.
		UI.Instance.ClosePanel(true);
	}
}
