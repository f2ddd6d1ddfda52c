/*
 * Binds a result panel's UI hierarchy to the fields of detail when Unity first starts the
 * component, then hands control to overridable hooks. Start runs SetAllMemberValue, which looks up
 * children by fixed paths under Panel/bg and stores their Image, Text, Shadow, ContentSizeFitter
 * or Button components. It then attaches a BtnAnimationBase to the next and close buttons so their
 * clicks reach OnNextBtn and OnS_CloseButton. InitUI runs only after that binding has finished, so
 * subclasses can read detail there. The close hook closes the panel through UI.Instance unless
 * overridden, and the next and InitUI hooks do nothing here.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class WinChinaPanelBase : BasePanel
{
	/// <summary>
	/// Holds the component references that SetAllMemberValue looks up; this class sets none of them
	/// until Start has run, so code that reads them earlier, such as in Awake, gets whatever was
	/// there before.
	/// </summary>
	public WinChinaPanelDetail detail;

	public WinChinaPanelBase()
	{
	}

	/// <summary>
	/// Unity calls Start once, before the component's first frame update; binding comes first and
	/// InitUI second, and InitUI never runs unless binding finished without throwing.
	/// </summary>
	private void Start()
	{
		// If any path is missing, Find returns null and reading .gameObject throws; the exception
		// skips the remaining lookups, the button wiring at the end of SetAllMemberValue and
		// InitUI, so the buttons never get the click hooks added there.
		try
		{
			this.SetAllMemberValue();
			this.InitUI();
		}
		catch (Exception exception)
		{
			// The error is only logged, not rethrown, so the panel stays active with a partly
			// filled detail.
			Debug.LogError(string.Concat("UI error :", exception));
		}
	}

	/// <summary>
	/// Each lookup starts from this panel's own transform, so every path assumes the root has a
	/// child named Panel with bg under it, and renaming or moving a child in the prefab breaks its
	/// line. GetComponent does not throw when the object lacks the component; it stores null, so
	/// such a mismatch only shows up later, where the field is used.
	/// </summary>
	public void SetAllMemberValue()
	{
		// Paths are '/'-separated child names relative to this transform, and names with spaces
		// and brackets such as 'star3 (1)' must match exactly.
		this.detail.center_Image = base.transform.Find("Panel/bg/center").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.Level_Interface_Level_S_Text = base.transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Level_Interface_Level_S_Shadow = base.transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Level_Interface_Level_S_ContentSizeFitter = base.transform.Find("Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Titlebg_Image = base.transform.Find("Panel/bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star31_Image = base.transform.Find("Panel/bg/star3 (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star21_Image = base.transform.Find("Panel/bg/star2 (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star11_Image = base.transform.Find("Panel/bg/star1 (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star1_Image = base.transform.Find("Panel/bg/star1").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star2_Image = base.transform.Find("Panel/bg/star2").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.star3_Image = base.transform.Find("Panel/bg/star3").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.Image_Image = base.transform.Find("Panel/bg/Image/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.ChinaAddText_Text = base.transform.Find("Panel/bg/Image/ChinaAddText").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.ChinaAddText_Shadow = base.transform.Find("Panel/bg/Image/ChinaAddText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.ChinaAddText_ContentSizeFitter = base.transform.Find("Panel/bg/Image/ChinaAddText").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Image_Image = base.transform.Find("Panel/bg/Image/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.ChinaAddText1_Text = base.transform.Find("Panel/bg/Image/ChinaAddText (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.ChinaAddText1_Shadow = base.transform.Find("Panel/bg/Image/ChinaAddText (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.ChinaAddText1_ContentSizeFitter = base.transform.Find("Panel/bg/Image/ChinaAddText (1)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Image_Image = base.transform.Find("Panel/bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.Win_InterFace_Next_Text = base.transform.Find("Panel/bg/NextBtn/Win_InterFace_Next").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Win_InterFace_Next_Shadow = base.transform.Find("Panel/bg/NextBtn/Win_InterFace_Next").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Win_InterFace_Next_ContentSizeFitter = base.transform.Find("Panel/bg/NextBtn/Win_InterFace_Next").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.NextBtn_Image = base.transform.Find("Panel/bg/NextBtn").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.NextBtn_Button = base.transform.Find("Panel/bg/NextBtn").gameObject.GetComponent<UnityEngine.UI.Button>();
		this.detail.S_CloseButton_Image = base.transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.S_CloseButton_Button = base.transform.Find("Panel/bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
		this.detail.Score_Text = base.transform.Find("Panel/bg/Score").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Score_Shadow = base.transform.Find("Panel/bg/Score").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Score_ContentSizeFitter = base.transform.Find("Panel/bg/Score").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Win_InterFace_Score_Text = base.transform.Find("Panel/bg/Win_InterFace_Score").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Win_InterFace_Score_Shadow = base.transform.Find("Panel/bg/Win_InterFace_Score").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Win_InterFace_Score_ContentSizeFitter = base.transform.Find("Panel/bg/Win_InterFace_Score").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Image_Image = base.transform.Find("Panel/bg/Down/line/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.line_Image = base.transform.Find("Panel/bg/Down/line").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.Score1_Text = base.transform.Find("Panel/bg/Down/startbg/Score (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
		this.detail.Score1_Shadow = base.transform.Find("Panel/bg/Down/startbg/Score (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
		this.detail.Score1_ContentSizeFitter = base.transform.Find("Panel/bg/Down/startbg/Score (1)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
		this.detail.Image_Image = base.transform.Find("Panel/bg/Down/startbg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.startbg_Image = base.transform.Find("Panel/bg/Down/startbg").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.Image_Image = base.transform.Find("Panel/bg/Down/box/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.box_Image = base.transform.Find("Panel/bg/Down/box").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.bg_Image = base.transform.Find("Panel/bg").gameObject.GetComponent<UnityEngine.UI.Image>();
		this.detail.Panel_Image = base.transform.Find("Panel").gameObject.GetComponent<UnityEngine.UI.Image>();
		// The animation helpers are added only after all lookups because they need the Button
		// objects found above; AddComponent attaches a new BtnAnimationBase at runtime, so none
		// has to be placed on the prefab.
		BtnAnimationBase btnAnimationBase = this.detail.NextBtn_Button.gameObject.AddComponent<BtnAnimationBase>();
		btnAnimationBase.SetType(BtnType.NONE);
		// The TweenCallback wraps the virtual method, so a subclass override is what runs on
		// click.
		btnAnimationBase.SetAction(new TweenCallback(this.OnNextBtn));
		BtnAnimationBase btnAnimationBase1 = this.detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
		btnAnimationBase1.SetType(BtnType.STATIC);
		btnAnimationBase1.SetAction(new TweenCallback(this.OnS_CloseButton));
	}

	/// <summary>
	/// Empty hook for subclasses; Start calls it after binding so an override can use the fields in
	/// detail.
	/// </summary>
	public virtual void InitUI()
	{
	}

	/// <summary>
	/// Does nothing here, so the next button's click has no effect unless a subclass overrides
	/// this.
	/// </summary>
	public virtual void OnNextBtn()
	{
	}

	/// <summary>
	/// Default close behaviour; a subclass that overrides this and still wants the panel closed
	/// must call the base method or UI.Instance.ClosePanel itself.
	/// </summary>
	public virtual void OnS_CloseButton()
	{
		UI.Instance.ClosePanel(true, false);
	}
}
