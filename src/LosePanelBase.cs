/*
 * Resolves the child Images, Texts, Shadows, ContentSizeFitters, grid layouts and buttons of a
 * panel by fixed paths into the detail object, then wires two buttons to virtual handlers. Start
 * runs SetAllMemberValue before InitUI in one try block, so an override of InitUI sees the fields
 * already assigned, and any exception from either call is logged rather than thrown. Each button
 * gets an added BtnAnimationBase that calls its handler, and only the close handler has a default
 * action.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LosePanelBase : BasePanel
{
	/// <summary>
	/// Filled in place by SetAllMemberValue; its Star fields end up holding the last assignment
	/// made to them.
	/// </summary>
	public LosePanelDetail detail;

	private void Start()
	{
		// A missing child makes the .gameObject access throw, which stops the remaining lookups
		// and skips InitUI; the catch only logs.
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
		// Star3 to Star5 taken here from StarGrid are assigned again from StarGrid (1) further
		// down and those later values are kept, while Star6 and Star7 keep these.
		detail.Star3_Image = transform.Find("bg/StarGrid/Star (3)").gameObject.GetComponent<Image>();
		detail.Star4_Image = transform.Find("bg/StarGrid/Star (4)").gameObject.GetComponent<Image>();
		detail.Star5_Image = transform.Find("bg/StarGrid/Star (5)").gameObject.GetComponent<Image>();
		detail.Star6_Image = transform.Find("bg/StarGrid/Star (6)").gameObject.GetComponent<Image>();
		detail.Star7_Image = transform.Find("bg/StarGrid/Star (7)").gameObject.GetComponent<Image>();
		detail.StarGrid_GridLayoutGroup = transform.Find("bg/StarGrid").gameObject.GetComponent<GridLayoutGroup>();
		detail.center_Image = transform.Find("bg/center").gameObject.GetComponent<Image>();
		detail.Level_Interface_Level_S_Text = transform.Find("bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<Text>();
		detail.Level_Interface_Level_S_Shadow = transform.Find("bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<Shadow>();
		detail.Level_Interface_Level_S_ContentSizeFitter = transform.Find("bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<ContentSizeFitter>();
		detail.Image_Image = transform.Find("bg/Titlebg/Image").gameObject.GetComponent<Image>();
		detail.Titlebg_Image = transform.Find("bg/Titlebg").gameObject.GetComponent<Image>();
		detail.Fail_InterFace_Restart_Text = transform.Find("bg/Retryt_Button/Fail_InterFace_Restart").gameObject.GetComponent<Text>();
		detail.Fail_InterFace_Restart_Shadow = transform.Find("bg/Retryt_Button/Fail_InterFace_Restart").gameObject.GetComponent<Shadow>();
		detail.Fail_InterFace_Restart_ContentSizeFitter = transform.Find("bg/Retryt_Button/Fail_InterFace_Restart").gameObject.GetComponent<ContentSizeFitter>();
		detail.Retryt_Button_Image = transform.Find("bg/Retryt_Button").gameObject.GetComponent<Image>();
		detail.Retryt_Button_Button = transform.Find("bg/Retryt_Button").gameObject.GetComponent<Button>();
		detail.S_CloseButton_Image = transform.Find("bg/S_CloseButton").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Button = transform.Find("bg/S_CloseButton").gameObject.GetComponent<Button>();
		detail.Win_InterFace_Score_Text = transform.Find("bg/Win_InterFace_Score").gameObject.GetComponent<Text>();
		detail.Win_InterFace_Score_Shadow = transform.Find("bg/Win_InterFace_Score").gameObject.GetComponent<Shadow>();
		detail.Win_InterFace_Score_ContentSizeFitter = transform.Find("bg/Win_InterFace_Score").gameObject.GetComponent<ContentSizeFitter>();
		detail.Score_Text = transform.Find("bg/Score").gameObject.GetComponent<Text>();
		detail.Score_Shadow = transform.Find("bg/Score").gameObject.GetComponent<Shadow>();
		detail.Score_ContentSizeFitter = transform.Find("bg/Score").gameObject.GetComponent<ContentSizeFitter>();
		detail.Star1_Image = transform.Find("bg/StarGrid (1)/Star1").gameObject.GetComponent<Image>();
		detail.Star2_Image = transform.Find("bg/StarGrid (1)/Star2").gameObject.GetComponent<Image>();
		detail.Star3_Image = transform.Find("bg/StarGrid (1)/Star3").gameObject.GetComponent<Image>();
		detail.Star4_Image = transform.Find("bg/StarGrid (1)/Star4").gameObject.GetComponent<Image>();
		// Looked up before its parent Star5, which does not matter because every Find starts from
		// this transform.
		detail.loveicon_Image = transform.Find("bg/StarGrid (1)/Star5/loveicon").gameObject.GetComponent<Image>();
		detail.Star5_Image = transform.Find("bg/StarGrid (1)/Star5").gameObject.GetComponent<Image>();
		detail.StarGrid1_GridLayoutGroup = transform.Find("bg/StarGrid (1)").gameObject.GetComponent<GridLayoutGroup>();
		detail.bg_Image = transform.Find("bg").gameObject.GetComponent<Image>();
		// The delegate is built from the virtual OnRetryt_Button, so a subclass override is what a
		// click runs.
		var Retryt_Button_Script =detail.Retryt_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
		Retryt_Button_Script.SetType(BtnType.NONE);
		Retryt_Button_Script.SetAction(OnRetryt_Button);
		var S_CloseButton_Script =detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
		S_CloseButton_Script.SetType(BtnType.STATIC);
		S_CloseButton_Script.SetAction(OnS_CloseButton);

	}
	/// <summary>
	/// Empty hook, run once after every detail field has been assigned.
	/// </summary>
	public virtual void InitUI()
	{


	}
	public virtual void OnRetryt_Button()
	{


	}
	public virtual void OnS_CloseButton()
	{

		// Default close action for the close button; overriding OnS_CloseButton without calling
		// base drops it.
		UI.Instance.ClosePanel(true, false);
	}

}
