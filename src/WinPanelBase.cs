/*
 * Binds a win panel's UI hierarchy, rooted at bg, to the fields of detail when Unity first starts
 * the component, then hands control to overridable hooks. Start calls SetAllMemberValue, which
 * fetches components by fixed child paths. These include a share section under
 * bg/WinUI_FacebookShare that supplies a GridLayoutGroup, a ScrollRect with Mask and two project
 * components. It then attaches a BtnAnimationBase to the next, close and share buttons so clicks
 * call OnNext_Button, OnS_CloseButton and OnFShare_Button. InitUI runs only once binding has
 * finished without an exception. Only the close hook has behaviour here, closing the panel through
 * UI.Instance; the others stay empty until overridden.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class WinPanelBase : BasePanel
{
	/// <summary>
	/// Filled by SetAllMemberValue during Start; until then this class sets none of its references.
	/// </summary>
	public WinPanelDetail detail;

	public WinPanelBase()
	{
	}

	/// <summary>
	/// Unity calls Start once, before this component's first frame update; binding must come before
	/// InitUI because subclass setup reads the fields in detail.
	/// </summary>
	private void Start()
	{
		// A missing path makes Find return null and the .gameObject access throw, which abandons
		// the rest of SetAllMemberValue, including all three button hookups, and skips InitUI.
		try
		{
			this.SetAllMemberValue();
			this.InitUI();
		}
		catch (Exception exception)
		{
			// Logged and swallowed, so the panel remains open with whatever fields were bound
			// before the exception.
			Debug.LogError(string.Concat("UI error :", exception));
		}
	}

	/// <summary>
	/// Unlike WinChinaPanelBase, whose paths begin at Panel/bg, these paths begin at bg directly
	/// under the panel's transform, so each class needs a prefab laid out for its own paths. A
	/// child that exists but lacks the requested component yields a null field rather than an
	/// exception.
	/// </summary>
	public void SetAllMemberValue()
	{
		this.detail.center_Image = base.transform.Find("bg/center").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.Level_Interface_Level_S_Text = base.transform.Find("bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Level_Interface_Level_S_Shadow = base.transform.Find("bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Level_Interface_Level_S_ContentSizeFitter = base.transform.Find("bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Titlebg_Image = base.transform.Find("bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star31_Image = base.transform.Find("bg/star3 (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star21_Image = base.transform.Find("bg/star2 (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star11_Image = base.transform.Find("bg/star1 (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star1_Image = base.transform.Find("bg/star1").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star2_Image = base.transform.Find("bg/star2").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star3_Image = base.transform.Find("bg/star3").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.Win_InterFace_Next_Text = base.transform.Find("bg/Next_Button/Win_InterFace_Next").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Win_InterFace_Next_Shadow = base.transform.Find("bg/Next_Button/Win_InterFace_Next").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Win_InterFace_Next_ContentSizeFitter = base.transform.Find("bg/Next_Button/Win_InterFace_Next").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Next_Button_Image = base.transform.Find("bg/Next_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.Next_Button_Button = base.transform.Find("bg/Next_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
		this.detail.S_CloseButton_Image = base.transform.Find("bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.S_CloseButton_Button = base.transform.Find("bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
		// These paths go five levels down to a single WinUI_FacebookShareIcon under IconObjList;
		// Find binds only the first child with that name, so any further icons in that list are
		// not reached from here.
		this.detail.Image_Image = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/HeadIcon/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.HeadIcon_Image = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/HeadIcon").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.FacebookRankingText_Text = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/LevelImage/FacebookRankingText").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.FacebookRankingText_Shadow = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/LevelImage/FacebookRankingText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.FacebookRankingText_ContentSizeFitter = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/LevelImage/FacebookRankingText").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.LevelImage_Image = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/LevelImage").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.Name_Text = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/Name").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Name_Shadow = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/Name").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Name_ContentSizeFitter = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/Name").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Score_Text = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/Score").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Score_ContentSizeFitter = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon/Score").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.WinUI_FacebookShareIcon_Image = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon").gameObject.GetComponent<UnityEngine.UI.Image>();
		// GetComponent with a project type behaves as with the UI types: the field holds a
		// component of that type found on the object, or null if there is none.
		this.detail.WinUI_FacebookShareIcon_FaceBookLevelIcon = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList/WinUI_FacebookShareIcon").gameObject.GetComponent<FaceBookLevelIcon>();
		this.detail.IconObjList_GridLayoutGroup = base.transform.Find("bg/WinUI_FacebookShare/FaceImg/IconObjList").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
		this.detail.FaceImg_Image = base.transform.Find("bg/WinUI_FacebookShare/FaceImg").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.FaceImg_Mask = base.transform.Find("bg/WinUI_FacebookShare/FaceImg").gameObject.GetComponent<UnityEngine.UI.Mask>();
		// Image, Mask and ScrollRect all sit on FaceImg; a Mask clips its children to the shape of
		// the Graphic on the same object, which is why the Image has to be there alongside it.
		this.detail.FaceImg_ScrollRect = base.transform.Find("bg/WinUI_FacebookShare/FaceImg").gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
		this.detail.WinUI_FacebookShare_Image = base.transform.Find("bg/WinUI_FacebookShare").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.WinUI_FacebookShare_WinUI_FacebookShare = base.transform.Find("bg/WinUI_FacebookShare").gameObject.GetComponent<WinUI_FacebookShare>();
		this.detail.Win_InterFace_Share_Text = base.transform.Find("bg/FShare_Button/Win_InterFace_Share").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Win_InterFace_Share_Shadow = base.transform.Find("bg/FShare_Button/Win_InterFace_Share").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Win_InterFace_Share_ContentSizeFitter = base.transform.Find("bg/FShare_Button/Win_InterFace_Share").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.FShare_Button_Image = base.transform.Find("bg/FShare_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.FShare_Button_Button = base.transform.Find("bg/FShare_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
		this.detail.Score_Text = base.transform.Find("bg/Score").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Score_ContentSizeFitter = base.transform.Find("bg/Score").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Win_InterFace_Score_Text = base.transform.Find("bg/Win_InterFace_Score").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Win_InterFace_Score_Shadow = base.transform.Find("bg/Win_InterFace_Score").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Win_InterFace_Score_ContentSizeFitter = base.transform.Find("bg/Win_InterFace_Score").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Win_InterFace_HighScore_Text = base.transform.Find("bg/Win_InterFace_HighScore").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Win_InterFace_HighScore_Shadow = base.transform.Find("bg/Win_InterFace_HighScore").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Win_InterFace_HighScore_ContentSizeFitter = base.transform.Find("bg/Win_InterFace_HighScore").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.BestScore_Text = base.transform.Find("bg/BestScore").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.BestScore_Shadow = base.transform.Find("bg/BestScore").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.BestScore_ContentSizeFitter = base.transform.Find("bg/BestScore").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Image_Image = base.transform.Find("bg/ChinaAddText/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.ChinaAddText_Text = base.transform.Find("bg/ChinaAddText").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.ChinaAddText_Shadow = base.transform.Find("bg/ChinaAddText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.ChinaAddText_ContentSizeFitter = base.transform.Find("bg/ChinaAddText").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.bg_Image = base.transform.Find("bg").gameObject.GetComponent<UnityEngine.UI.Image>();
		// Wiring comes last because each helper is added to a Button found above; if that Button
		// component were missing, reading its gameObject would throw here and no button after it
		// would be wired.
		BtnAnimationBase btnAnimationBase = this.detail.Next_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
		btnAnimationBase.SetType(BtnType.NONE);
		// The callback wraps the virtual method, so a click runs whichever override the concrete
		// panel supplies.
		btnAnimationBase.SetAction(new TweenCallback(this.OnNext_Button));
		BtnAnimationBase btnAnimationBase1 = this.detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
		btnAnimationBase1.SetType(BtnType.STATIC);
		btnAnimationBase1.SetAction(new TweenCallback(this.OnS_CloseButton));
		// The share button gets the same NONE type as the next button, while the close button uses
		// STATIC.
		BtnAnimationBase btnAnimationBase2 = this.detail.FShare_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
		btnAnimationBase2.SetType(BtnType.NONE);
		btnAnimationBase2.SetAction(new TweenCallback(this.OnFShare_Button));
	}

	/// <summary>
	/// Empty hook; Start calls it after binding so an override can read the bound fields in detail.
	/// </summary>
	public virtual void InitUI()
	{
	}

	/// <summary>
	/// No behaviour here; without an override, a click on the next button does nothing.
	/// </summary>
	public virtual void OnNext_Button()
	{
	}

	/// <summary>
	/// Default behaviour closes the panel through the UI singleton; an override replaces this
	/// entirely unless it calls the base method.
	/// </summary>
	public virtual void OnS_CloseButton()
	{
		UI.Instance.ClosePanel(true, false);
	}

	/// <summary>
	/// Empty, so the share button does nothing unless a subclass overrides it.
	/// </summary>
	public virtual void OnFShare_Button()
	{
	}
}
