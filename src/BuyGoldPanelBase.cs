/*
 * Binds a purchase panel's prefab hierarchy to code and routes its button clicks to handlers that
 * a subclass can override. When Unity calls Start, SetAllMemberValue first looks up named children
 * under this transform and stores their UI components on detail. It then attaches a
 * BtnAnimationBase to eight buttons and gives each one its handler. Only after that does InitUI
 * run, so subclass setup can rely on those references. An exception in either step is logged
 * rather than rethrown, which leaves the rest of the setup undone. Only the close handler has a
 * body here; the other handlers are empty hooks.
 */
using System;
using LitJson;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BuyGoldPanelBase : BasePanel   
{
	/// <summary>
	/// Holds every component reference found by SetAllMemberValue; its fields are written one by
	/// one, so it must exist before Start runs.
	/// </summary>
	public BuyGoldPanelDetail detail;
	 /// <summary>
	 /// Unity calls this once, before the first frame update; the hierarchy lookups wait until here
	 /// instead of running at construction.
	 /// </summary>
	 private void Start()
	{
		try	
		{
			// Must come before InitUI, because InitUI overrides read the detail fields and expect
			// the button handlers to already be attached.
			SetAllMemberValue();
			InitUI();
		}
		catch (Exception exce)	
		{
			// Logs instead of rethrowing, so a broken prefab path leaves the panel
			// half-initialised without stopping other scripts: no later fields are set and InitUI
			// is skipped.
			Debug.LogError("UI error :" + exce);
		}
	} 
	/// <summary>
	/// Each lookup uses a slash-separated path relative to this panel's transform. If a path no
	/// longer matches the prefab, Find returns null and the following .gameObject throws. A missing
	/// component instead just yields a null field. Calling this method twice would add a second
	/// BtnAnimationBase to every button, because AddComponent always adds a new instance.
	/// </summary>
	public void SetAllMemberValue()
	{
		// Several components are read from the same child (here Text and Shadow from tText), so
		// renaming one node in the prefab breaks a whole group of lines.
		detail.tText_Text =  transform.Find("BgImage/titleImage/tText").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.tText_Shadow =  transform.Find("BgImage/titleImage/tText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.rawImage_RawImage =  transform.Find("BgImage/titleImage/rawImage").gameObject.GetComponent<UnityEngine.UI.RawImage>();
		detail.titleImage_Image =  transform.Find("BgImage/titleImage").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.S_CloseButton_Image =  transform.Find("BgImage/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.S_CloseButton_Button =  transform.Find("BgImage/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
		detail.BgImage_Image =  transform.Find("BgImage").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.bg2Image2_Image =  transform.Find("bg/bg2Image2").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.iconImage_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/iconImage").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.AddImage_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/AddImage").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.sRemark_Text =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/sRemark").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.life_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/unlimited_lives/life").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.lifeText_Text =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/unlimited_lives/lifeText").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.unlimited_lives_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/unlimited_lives").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.life5_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/unlimited_lives5/life5").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.lifeText5_Text =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/unlimited_lives5/lifeText5").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.unlimited_lives5_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/unlimited_lives5").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Gb_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/givingGb/Gb").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.GbText_Text =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/givingGb/GbText").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.givingGb_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/givingGb").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.MMoney_Text =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/N_iMoneyBtn/MMoney").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.MMoney_Shadow =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/N_iMoneyBtn/MMoney").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.MMoney_ContentSizeFitter =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/N_iMoneyBtn/MMoney").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.Text_Text =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/N_iMoneyBtn/Image/Text").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.Image_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/N_iMoneyBtn/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		// This is the button wired to OnImage below; unlike Image_Image, Image_Button is not
		// reassigned later.
		detail.Image_Button =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/N_iMoneyBtn/Image").gameObject.GetComponent<UnityEngine.UI.Button>();
		detail.saleBg_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/N_iMoneyBtn/saleBg").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.bestObj_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/N_iMoneyBtn/bestObj").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.PayKeyText_Text =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage/PayKeyText").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.bgImage_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/bgImage").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Image1_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/energy/Image1").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Image2_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/energy/Image2").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Image3_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/energy/Image3").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Image4_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/energy/Image4").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Image5_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/energy/Image5").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.energy_Image =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold/energy").gameObject.GetComponent<UnityEngine.UI.Image>();
		// Looks up a project-specific component on the Lgold node rather than a UnityEngine.UI
		// type; this node sits inside the Buygrld grid.
		detail.Lgold_BuyGoldeUI_Lgold =  transform.Find("bg/goldbg11/goldbg12/Buygrld/Lgold").gameObject.GetComponent<BuyGoldeUI_Lgold>();
		detail.Buygrld_GridLayoutGroup =  transform.Find("bg/goldbg11/goldbg12/Buygrld").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
		detail.goldbg12_Image =  transform.Find("bg/goldbg11/goldbg12").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.goldbg12_ScrollRect =  transform.Find("bg/goldbg11/goldbg12").gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
		detail.goldbg11_Image =  transform.Find("bg/goldbg11").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.goldbg11_RectMask2D =  transform.Find("bg/goldbg11").gameObject.GetComponent<UnityEngine.UI.RectMask2D>();
		detail.bg_Image =  transform.Find("bg").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.S_lbButton_Image =  transform.Find("libao/goldbg13/Buygrld11/S_lbButton").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.S_lbButton_Button =  transform.Find("libao/goldbg13/Buygrld11/S_lbButton").gameObject.GetComponent<UnityEngine.UI.Button>();
		detail.S_lbButton2_Image =  transform.Find("libao/goldbg13/Buygrld11/S_lbButton2").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.S_lbButton2_Button =  transform.Find("libao/goldbg13/Buygrld11/S_lbButton2").gameObject.GetComponent<UnityEngine.UI.Button>();
		detail.S_lbButton3_Image =  transform.Find("libao/goldbg13/Buygrld11/S_lbButton3").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.S_lbButton3_Button =  transform.Find("libao/goldbg13/Buygrld11/S_lbButton3").gameObject.GetComponent<UnityEngine.UI.Button>();
		detail.Buygrld11_GridLayoutGroup =  transform.Find("libao/goldbg13/Buygrld11").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
		detail.goldbg13_Image =  transform.Find("libao/goldbg13").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.goldbg13_ScrollRect =  transform.Find("libao/goldbg13").gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
		detail.goldbg13_RectMask2D =  transform.Find("libao/goldbg13").gameObject.GetComponent<UnityEngine.UI.RectMask2D>();
		detail.libao_Image =  transform.Find("libao").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.libao_RectMask2D =  transform.Find("libao").gameObject.GetComponent<UnityEngine.UI.RectMask2D>();
		detail.Title12_Text =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Title12").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.Title12_Shadow =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Title12").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.Title12_ContentSizeFitter =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Title12").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		// Path names containing spaces and parentheses, such as "Title (4)", must match the prefab
		// node names exactly for Find to succeed.
		detail.Image_Image =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Title (4)/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Title4_Text =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Title (4)").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.Title4_Shadow =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Title (4)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.Title4_ContentSizeFitter =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Title (4)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.Image_Image =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Title5_Text =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Title (5)").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.Title5_Shadow =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Title (5)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.Title5_ContentSizeFitter =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Title (5)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.Image1_Image =  transform.Find("daoju/goldbg/Buygrld11/N_Button/Image (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.gbtext_Text =  transform.Find("daoju/goldbg/Buygrld11/N_Button/gbtext").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.gbtext_Shadow =  transform.Find("daoju/goldbg/Buygrld11/N_Button/gbtext").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.gbtext_ContentSizeFitter =  transform.Find("daoju/goldbg/Buygrld11/N_Button/gbtext").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.Buygrld11_GridLayoutGroup =  transform.Find("daoju/goldbg/Buygrld11").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
		detail.goldbg_Image =  transform.Find("daoju/goldbg").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.goldbg_ScrollRect =  transform.Find("daoju/goldbg").gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
		detail.goldbg_RectMask2D =  transform.Find("daoju/goldbg").gameObject.GetComponent<UnityEngine.UI.RectMask2D>();
		detail.daoju_Image =  transform.Find("daoju").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.daoju_RectMask2D =  transform.Find("daoju").gameObject.GetComponent<UnityEngine.UI.RectMask2D>();
		detail.GoldGame_GridLayoutGroup =  transform.Find("Right/GoldGame").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
		detail.GoldIcon_Image =  transform.Find("Right/GoldIcon").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Right_Image =  transform.Find("Right").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.Title11_Text =  transform.Find("S_GameObject/S_TButton/Title11").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.Title11_Shadow =  transform.Find("S_GameObject/S_TButton/Title11").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.Title11_ContentSizeFitter =  transform.Find("S_GameObject/S_TButton/Title11").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.S_TButton_Image =  transform.Find("S_GameObject/S_TButton").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.S_TButton_Button =  transform.Find("S_GameObject/S_TButton").gameObject.GetComponent<UnityEngine.UI.Button>();
		detail.Title12_Text =  transform.Find("S_GameObject/S_TButton1/Title12").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.Title12_Shadow =  transform.Find("S_GameObject/S_TButton1/Title12").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.Title12_ContentSizeFitter =  transform.Find("S_GameObject/S_TButton1/Title12").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.S_TButton1_Image =  transform.Find("S_GameObject/S_TButton1").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.S_TButton1_Button =  transform.Find("S_GameObject/S_TButton1").gameObject.GetComponent<UnityEngine.UI.Button>();
		detail.Title13_Text =  transform.Find("S_GameObject/S_TButton2/Title13").gameObject.GetComponent<UnityEngine.UI.Text>();
		detail.Title13_Shadow =  transform.Find("S_GameObject/S_TButton2/Title13").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		detail.Title13_ContentSizeFitter =  transform.Find("S_GameObject/S_TButton2/Title13").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		detail.S_TButton2_Image =  transform.Find("S_GameObject/S_TButton2").gameObject.GetComponent<UnityEngine.UI.Image>();
		detail.S_TButton2_Button =  transform.Find("S_GameObject/S_TButton2").gameObject.GetComponent<UnityEngine.UI.Button>();
		// Button wiring runs only after every lookup above has succeeded. If any lookup throws, no
		// button gets a BtnAnimationBase or a handler.
		var S_CloseButton = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
		// Every button here uses STATIC except the Image button below, which uses NONE.
		S_CloseButton.SetType(BtnType.STATIC);
		S_CloseButton.SetAction(OnS_CloseButton);
		// The local is named after the node, but it is the BtnAnimationBase added to the
		// N_iMoneyBtn/Image button.
		var Image = detail.Image_Button.gameObject.AddComponent<BtnAnimationBase>();
		Image.SetType(BtnType.NONE);
		Image.SetAction(OnImage);
		var S_lbButton = detail.S_lbButton_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_lbButton.SetType(BtnType.STATIC);
		S_lbButton.SetAction(OnS_lbButton);
		var S_lbButton2 = detail.S_lbButton2_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_lbButton2.SetType(BtnType.STATIC);
		S_lbButton2.SetAction(OnS_lbButton2);
		var S_lbButton3 = detail.S_lbButton3_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_lbButton3.SetType(BtnType.STATIC);
		S_lbButton3.SetAction(OnS_lbButton3);
		var S_TButton = detail.S_TButton_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_TButton.SetType(BtnType.STATIC);
		S_TButton.SetAction(OnS_TButton);
		var S_TButton1 = detail.S_TButton1_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_TButton1.SetType(BtnType.STATIC);
		S_TButton1.SetAction(OnS_TButton1);
		var S_TButton2 = detail.S_TButton2_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_TButton2.SetType(BtnType.STATIC);
		S_TButton2.SetAction(OnS_TButton2);
	} 
	/// <summary>
	/// Runs once, right after SetAllMemberValue, inside the same try block; an exception thrown by
	/// an override is logged by Start as well.
	/// </summary>
	public virtual void InitUI()
	{
	} 
	/// <summary>
	/// The only handler with a default body; an override that still wants the panel to close must
	/// call this base method or ClosePanel itself.
	/// </summary>
	public virtual void OnS_CloseButton()
	{
		UI.Instance.ClosePanel(true, false);
	} 
	/// <summary>
	/// Empty default handler for the N_iMoneyBtn/Image button; clicks do nothing unless a subclass
	/// overrides it.
	/// </summary>
	public virtual void OnImage()
	{
	} 
	/// <summary>
	/// The three lb handlers below belong to the buttons under libao/goldbg13/Buygrld11 and are
	/// empty until overridden.
	/// </summary>
	public virtual void OnS_lbButton()
	{
	} 
	public virtual void OnS_lbButton2()
	{
	} 
	public virtual void OnS_lbButton3()
	{
	} 
	/// <summary>
	/// The three T handlers below belong to the buttons under S_GameObject and are likewise empty
	/// by default.
	/// </summary>
	public virtual void OnS_TButton()
	{
	} 
	public virtual void OnS_TButton1()
	{
	} 
	public virtual void OnS_TButton2()
	{
	} 
}
