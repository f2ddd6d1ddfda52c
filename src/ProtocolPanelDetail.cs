/*
 * Serializable group of UI references for a panel with a title, two scrollable views, two toggles,
 * an OK button and a close button.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ProtocolPanelDetail {

	public Image bgImage_Image;

	public Image titleImage_Image;

	public Text tiltle_Text;

	public Shadow tiltle_Shadow;

	public Image floorImage_Image;

	public Image floorImage2_Image;

	public ScrollRect Select1ScrollView_ScrollRect;

	public Image Select1ScrollView_Image;

	public Mask Viewport_Mask;

	public Image Viewport_Image;

	/// <summary>
	/// The content text is paired with a ContentSizeFitter inside the masked viewport of the first
	/// scroll view.
	/// </summary>
	public Text Content_Text;

	public ContentSizeFitter Content_ContentSizeFitter;

	public ScrollRect Select2ScrollView_ScrollRect;

	public Image Select2ScrollView_Image;

	public Image select1Bg_Image;

	public Image select2Bg_Image;

	public Text select1Text_Text;

	public Text select2Text_Text;

	/// <summary>
	/// Each toggle comes with its own background and checkmark image, next to the select1 and
	/// select2 labels and backgrounds.
	/// </summary>
	public Toggle select1Toggle_Toggle;

	public Image select1Background_Image;

	public Image select1Checkmark_Image;

	public Toggle select2Toggle_Toggle;

	public Image select2Background_Image;

	public Image select2Checkmark_Image;

	public Image OKButton_Image;

	public Button OKButton_Button;

	public Text OKText_Text;

	public Image S_CloseButton_Image;

	public Button S_CloseButton_Button;

}
