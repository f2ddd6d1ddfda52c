/*
 * Collects the components of a panel with eight R images, eight b images, eight Text labels, a
 * Spine finger animation and four buttons into the detail object, then hooks each button to a
 * virtual handler. Start calls SetAllMemberValue and then InitUI in one try block, so InitUI
 * overrides can rely on the assigned fields, and an exception from either is only logged. Only the
 * close handler does anything by default; the stop, ad and ad-free handlers are empty hooks for
 * subclasses.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LotteryPanelBase : BasePanel
{
	/// <summary>
	/// Receives every reference found below; a field assigned twice keeps the second lookup.
	/// </summary>
	public LotteryPanelDetail detail;

	private void Start()
	{
		// A missing path throws at .gameObject, ending SetAllMemberValue partway and skipping
		// InitUI, with the error only logged.
		try
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (System.Exception e)
		{
			Debug.LogError("UI error :" + e);
		}
	}

	public void SetAllMemberValue()
	{
		detail.S_CloseButton_Image = transform.Find("bg/S_CloseButton").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Button = transform.Find("bg/S_CloseButton").gameObject.GetComponent<Button>();
		// salemoney2 and salemoney3 are read here from direct children of bg, but are reassigned
		// later from under Ad_Button and AdFree_Button, so those later references are the ones
		// left in detail.
		detail.salemoney2_Text = transform.Find("bg/salemoney (2)").gameObject.GetComponent<Text>();
		detail.salemoney2_Shadow = transform.Find("bg/salemoney (2)").gameObject.GetComponent<Shadow>();
		detail.salemoney2_ContentSizeFitter = transform.Find("bg/salemoney (2)").gameObject.GetComponent<ContentSizeFitter>();
		detail.salemoney3_Text = transform.Find("bg/salemoney (3)").gameObject.GetComponent<Text>();
		detail.salemoney3_Shadow = transform.Find("bg/salemoney (3)").gameObject.GetComponent<Shadow>();
		detail.salemoney3_ContentSizeFitter = transform.Find("bg/salemoney (3)").gameObject.GetComponent<ContentSizeFitter>();
		// Text1 to Text8 get only Text and Shadow, with no ContentSizeFitter; the order of these
		// lookups has no effect since each Find is independent.
		detail.Text2_Text = transform.Find("bg/Image/Text/Text2").gameObject.GetComponent<Text>();
		detail.Text2_Shadow = transform.Find("bg/Image/Text/Text2").gameObject.GetComponent<Shadow>();
		detail.Text1_Text = transform.Find("bg/Image/Text/Text1").gameObject.GetComponent<Text>();
		detail.Text1_Shadow = transform.Find("bg/Image/Text/Text1").gameObject.GetComponent<Shadow>();
		detail.Text8_Text = transform.Find("bg/Image/Text/Text8").gameObject.GetComponent<Text>();
		detail.Text8_Shadow = transform.Find("bg/Image/Text/Text8").gameObject.GetComponent<Shadow>();
		detail.Text7_Text = transform.Find("bg/Image/Text/Text7").gameObject.GetComponent<Text>();
		detail.Text7_Shadow = transform.Find("bg/Image/Text/Text7").gameObject.GetComponent<Shadow>();
		detail.Text6_Text = transform.Find("bg/Image/Text/Text6").gameObject.GetComponent<Text>();
		detail.Text6_Shadow = transform.Find("bg/Image/Text/Text6").gameObject.GetComponent<Shadow>();
		detail.Text5_Text = transform.Find("bg/Image/Text/Text5").gameObject.GetComponent<Text>();
		detail.Text5_Shadow = transform.Find("bg/Image/Text/Text5").gameObject.GetComponent<Shadow>();
		detail.Text4_Text = transform.Find("bg/Image/Text/Text4").gameObject.GetComponent<Text>();
		detail.Text4_Shadow = transform.Find("bg/Image/Text/Text4").gameObject.GetComponent<Shadow>();
		detail.Text3_Text = transform.Find("bg/Image/Text/Text3").gameObject.GetComponent<Text>();
		detail.Text3_Shadow = transform.Find("bg/Image/Text/Text3").gameObject.GetComponent<Shadow>();
		// R1 to R8 and b1 to b8 are kept as separate fields rather than a collection, so code that
		// walks them must name each one.
		detail.R2_Image = transform.Find("bg/Image/R/R2").gameObject.GetComponent<Image>();
		detail.R1_Image = transform.Find("bg/Image/R/R1").gameObject.GetComponent<Image>();
		detail.R8_Image = transform.Find("bg/Image/R/R8").gameObject.GetComponent<Image>();
		detail.R7_Image = transform.Find("bg/Image/R/R7").gameObject.GetComponent<Image>();
		detail.R6_Image = transform.Find("bg/Image/R/R6").gameObject.GetComponent<Image>();
		detail.R5_Image = transform.Find("bg/Image/R/R5").gameObject.GetComponent<Image>();
		detail.R4_Image = transform.Find("bg/Image/R/R4").gameObject.GetComponent<Image>();
		detail.R3_Image = transform.Find("bg/Image/R/R3").gameObject.GetComponent<Image>();
		detail.b1_Image = transform.Find("bg/Image/bg/b1").gameObject.GetComponent<Image>();
		detail.b2_Image = transform.Find("bg/Image/bg/b2").gameObject.GetComponent<Image>();
		detail.b3_Image = transform.Find("bg/Image/bg/b3").gameObject.GetComponent<Image>();
		detail.b4_Image = transform.Find("bg/Image/bg/b4").gameObject.GetComponent<Image>();
		detail.b5_Image = transform.Find("bg/Image/bg/b5").gameObject.GetComponent<Image>();
		detail.b6_Image = transform.Find("bg/Image/bg/b6").gameObject.GetComponent<Image>();
		detail.b7_Image = transform.Find("bg/Image/bg/b7").gameObject.GetComponent<Image>();
		detail.b8_Image = transform.Find("bg/Image/bg/b8").gameObject.GetComponent<Image>();
		// The same path is looked up twice into Image_Image; the second lookup gives the same
		// component.
		detail.Image_Image = transform.Find("bg/Image").gameObject.GetComponent<Image>();
		detail.Image_Image = transform.Find("bg/Image").gameObject.GetComponent<Image>();
		detail.Image1_Image = transform.Find("bg/Image (1)").gameObject.GetComponent<Image>();
		// A Spine SkeletonAnimation is fetched with GetComponent just like the UI components, and
		// is null if that object lacks one.
		detail.finger_SkeletonAnimation = transform.Find("bg/finger").gameObject.GetComponent<Spine.Unity.SkeletonAnimation>();
		detail.salemoney1_Text = transform.Find("bg/Stop_Button/salemoney (1)").gameObject.GetComponent<Text>();
		detail.salemoney1_Shadow = transform.Find("bg/Stop_Button/salemoney (1)").gameObject.GetComponent<Shadow>();
		detail.salemoney1_ContentSizeFitter = transform.Find("bg/Stop_Button/salemoney (1)").gameObject.GetComponent<ContentSizeFitter>();
		detail.Stop_Button_Image = transform.Find("bg/Stop_Button").gameObject.GetComponent<Image>();
		detail.Stop_Button_Button = transform.Find("bg/Stop_Button").gameObject.GetComponent<Button>();
		// Replaces the salemoney2 references taken from bg earlier with the label under Ad_Button.
		detail.salemoney2_Text = transform.Find("bg/Ad_Button/salemoney (2)").gameObject.GetComponent<Text>();
		detail.salemoney2_Shadow = transform.Find("bg/Ad_Button/salemoney (2)").gameObject.GetComponent<Shadow>();
		detail.salemoney2_ContentSizeFitter = transform.Find("bg/Ad_Button/salemoney (2)").gameObject.GetComponent<ContentSizeFitter>();
		detail.Ad_Button_Image = transform.Find("bg/Ad_Button").gameObject.GetComponent<Image>();
		detail.Ad_Button_Button = transform.Find("bg/Ad_Button").gameObject.GetComponent<Button>();
		// Replaces the salemoney3 references taken from bg earlier with the label under
		// AdFree_Button.
		detail.salemoney3_Text = transform.Find("bg/AdFree_Button/salemoney (3)").gameObject.GetComponent<Text>();
		detail.salemoney3_Shadow = transform.Find("bg/AdFree_Button/salemoney (3)").gameObject.GetComponent<Shadow>();
		detail.salemoney3_ContentSizeFitter = transform.Find("bg/AdFree_Button/salemoney (3)").gameObject.GetComponent<ContentSizeFitter>();
		detail.AdFree_Button_Image = transform.Find("bg/AdFree_Button").gameObject.GetComponent<Image>();
		detail.AdFree_Button_Button = transform.Find("bg/AdFree_Button").gameObject.GetComponent<Button>();
		detail.bg_Image = transform.Find("bg").gameObject.GetComponent<Image>();
		// The close button is given BtnType.STATIC and the other three BtnType.NONE; each delegate
		// is built from a virtual method, so subclass overrides receive the clicks.
		var S_CloseButton_Script =detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_CloseButton_Script.SetType(BtnType.STATIC);
		S_CloseButton_Script.SetAction(OnS_CloseButton);
		var Stop_Button_Script =detail.Stop_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
		Stop_Button_Script.SetType(BtnType.NONE);
		Stop_Button_Script.SetAction(OnStop_Button);
		var Ad_Button_Script =detail.Ad_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
		Ad_Button_Script.SetType(BtnType.NONE);
		Ad_Button_Script.SetAction(OnAd_Button);
		var AdFree_Button_Script =detail.AdFree_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
		AdFree_Button_Script.SetType(BtnType.NONE);
		AdFree_Button_Script.SetAction(OnAdFree_Button);

	}
	/// <summary>
	/// Empty hook, run after all fields are assigned and the four buttons are wired.
	/// </summary>
	public virtual void InitUI()
	{


	}
	public virtual void OnS_CloseButton()
	{

		// Default close action; an override of OnS_CloseButton replaces it unless it calls base.
		UI.Instance.ClosePanel(true, false);
	}
	/// <summary>
	/// Empty by default, so the stop button has no effect unless a subclass overrides this.
	/// </summary>
	public virtual void OnStop_Button()
	{


	}
	/// <summary>
	/// Empty by default; the ad button does nothing until overridden.
	/// </summary>
	public virtual void OnAd_Button()
	{


	}
	/// <summary>
	/// Empty by default; the ad-free button does nothing until overridden.
	/// </summary>
	public virtual void OnAdFree_Button()
	{


	}

}
