/*
 * Looks up the challenge panel's components by fixed paths under this transform and stores them in
 * detail, then calls InitUI so subclasses can fill them in. Most paths go into the first list
 * entry, Button1, inside the ScrollRect's Viewport/Content. The rest are images and texts placed
 * directly under bg. Start catches and logs any failure, so a broken path leaves the later fields
 * unset and skips InitUI. Only the close button is wired, through a BtnAnimationBase that calls
 * OnS_CloseButton.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class Challenge2PanelBase : BasePanel
{
	public Challenge2PanelDetail detail;
	void Start()
	{
		try
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (Exception ex)
		{
			Debug.LogError("UI error :" + ex);
		}
 	}

	public void SetAllMemberValue()	
	{
		// Every binding from here down to the Title lines points into the Button1 entry only.
		// Other entries added under Content are not reached by these paths and are not bound here.
		detail.Progress_Image2_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/Progress_Image/Progress_Image2").gameObject.GetComponent<Image>();
		detail.Progress_Text_Text = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/Progress_Image/Progress_Text").gameObject.GetComponent<Text>();
		detail.Progress_Image_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/Progress_Image").gameObject.GetComponent<Image>();
		detail.Image_icon_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/Image/Image_icon").gameObject.GetComponent<Image>();
		detail.Image_Text_Text = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/Image/Image_Text").gameObject.GetComponent<Text>();
		detail.Image_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/Image").gameObject.GetComponent<Image>();
		detail.GameObject_Image_icon1_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/GameObject/GameObject_Image1/GameObject_Image_icon1").gameObject.GetComponent<Image>();
		detail.GameObject_Image_Text1_Text = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/GameObject/GameObject_Image1/GameObject_Image_Text1").gameObject.GetComponent<Text>();
		detail.GameObject_Image1_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/GameObject/GameObject_Image1").gameObject.GetComponent<Image>();
		detail.GameObject_Image_icon2_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/GameObject/GameObject_Image2/GameObject_Image_icon2").gameObject.GetComponent<Image>();
		detail.GameObject_Image_Text2_Text = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/GameObject/GameObject_Image2/GameObject_Image_Text2").gameObject.GetComponent<Text>();
		detail.GameObject_Image2_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/GameObject/GameObject_Image2").gameObject.GetComponent<Image>();
		// The reward effect is a Spine SkeletonGraphic, so this line needs the Spine Unity
		// runtime. GetComponent gives null rather than throwing if the object has no such
		// component.
		detail.fx_ui_rewards_gift_SkeletonGraphic = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/N_Button_reward_Icon/fx_ui_rewards_gift").gameObject.GetComponent<Spine.Unity.SkeletonGraphic>();
		detail.Button_Free_Text_Text = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/N_Button_reward/Image/Button_Free_Text").gameObject.GetComponent<Text>();
		detail.Image_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/N_Button_reward/Image").gameObject.GetComponent<Image>();
		detail.Button_Free_Text_Text = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/N_Button_Free/Image/Button_Free_Text").gameObject.GetComponent<Text>();
		detail.Button_ADS_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/N_Button_Free/Image/Button_ADS").gameObject.GetComponent<Image>();
		detail.Image_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/N_Button_Free/Image").gameObject.GetComponent<Image>();
		detail.Image_get_Image = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/Image_get").gameObject.GetComponent<Image>();
		detail.Title_Text = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/Title").gameObject.GetComponent<Text>();
		detail.Title_Shadow = transform.Find("bg/Scroll View/Viewport/Content/Button1/N_GameObject/Title").gameObject.GetComponent<Shadow>();
		// Content, Viewport and Scroll View are bound from the inside out. These lookups do not
		// depend on each other, so their order matters only in that an earlier throwing Find stops
		// the ones after it.
		detail.Content_Image = transform.Find("bg/Scroll View/Viewport/Content").gameObject.GetComponent<Image>();
		// The Viewport's Mask clips the scrolled Content to the visible area, as a standard Unity
		// ScrollRect layout expects.
		detail.Viewport_Mask = transform.Find("bg/Scroll View/Viewport").gameObject.GetComponent<Mask>();
		detail.Viewport_Image = transform.Find("bg/Scroll View/Viewport").gameObject.GetComponent<Image>();
		detail.ScrollView_ScrollRect = transform.Find("bg/Scroll View").gameObject.GetComponent<ScrollRect>();
		detail.ScrollView_Image = transform.Find("bg/Scroll View").gameObject.GetComponent<Image>();
		detail.Text_Text = transform.Find("bg/Image/Text").gameObject.GetComponent<Text>();
		// Unity names duplicated objects with a space and a number in parentheses. "Text (1)",
		// "Image (1)" and "Image (2)" must match the hierarchy names exactly, including the space.
		detail.Text1_Text = transform.Find("bg/Image/Text (1)").gameObject.GetComponent<Text>();
		detail.Image_Image = transform.Find("bg/Image").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Image = transform.Find("bg/Image (1)/Titlebg/S_CloseButton").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Button = transform.Find("bg/Image (1)/Titlebg/S_CloseButton").gameObject.GetComponent<Button>();
		detail.Titlebg_Image = transform.Find("bg/Image (1)/Titlebg").gameObject.GetComponent<Image>();
		detail.Image1_Image = transform.Find("bg/Image (1)").gameObject.GetComponent<Image>();
		detail.Text_Text = transform.Find("bg/Image (2)/Text").gameObject.GetComponent<Text>();
		detail.Image2_Image = transform.Find("bg/Image (2)").gameObject.GetComponent<Image>();
		detail.bg_Image = transform.Find("bg").gameObject.GetComponent<Image>();

			// Each call adds a new BtnAnimationBase, so running SetAllMemberValue again would
			// leave the close button with two.
			var S_CloseButton_tmpanimation = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
			S_CloseButton_tmpanimation.SetType(BtnType.STATIC);
			S_CloseButton_tmpanimation.SetAction(OnS_CloseButton);

	}
	public virtual void InitUI()
	{
    }

/// <summary>
/// This is the overridable close handler. A subclass that overrides it without calling base skips
/// the UI.Instance.ClosePanel call.
/// </summary>
public virtual void OnS_CloseButton()
	{
		UI.Instance.ClosePanel(true);
	}

}
