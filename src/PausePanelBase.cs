/*
 * Fills the pause panel's detail holder with the title, the music and sound scrollbars with their
 * On/Off labels and handles, the close button, and the Quit and Reset buttons. It then attaches a
 * BtnAnimationBase to each of the five buttons so that a press runs a virtual handler. Start runs
 * the lookups before InitUI inside one try, so a missing child aborts both and only logs the
 * error. The music, sound, quit and reset handlers and InitUI are empty here and are meant to be
 * overridden. The close handler closes the panel through UI.Instance.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class PausePanelBase : BasePanel
{
	/// <summary>
	/// Filled by SetAllMemberValue and read by subclasses. Several of its fields are written twice
	/// below, and the later write decides what they hold.
	/// </summary>
	public PausePanelDetail detail;
	// Use this for initialization
	void Start()
	{
		// One try covers both steps. A failure partway through leaves detail partly filled, leaves
		// the remaining buttons without handlers, and skips InitUI entirely.
		try
		{
			SetAllMemberValue();
			InitUI();
		}
		catch (Exception error)
		{
			Debug.LogError("UI error :" + error);
		}
	}


	public void SetAllMemberValue()
	{
		// Every path is relative to this panel. The entries under bg/ belong to the background,
		// while Quit and Reset further down sit at the panel root.
		detail.Title_Text = (UnityEngine.UI.Text)(transform.Find("bg/Title").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Title_Shadow = (UnityEngine.UI.Shadow)(transform.Find("bg/Title").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.Title_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("bg/Title").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		// Image_Image is assigned twice. The field ends up holding bg/Titlebg/Image, but bg/Image
		// must still exist, or Find throws before the second lookup is reached.
		detail.Image_Image = (UnityEngine.UI.Image)(transform.Find("bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.Image_Image = (UnityEngine.UI.Image)(transform.Find("bg/Titlebg/Image").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.Titlebg_Image = (UnityEngine.UI.Image)(transform.Find("bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.line_Image = (UnityEngine.UI.Image)(transform.Find("bg/line").gameObject.GetComponent<UnityEngine.UI.Image>());
		// The Setting_Off, Setting_On and Handle fields read here from Scrollbar_Music are
		// assigned again from Scrollbar_Sound further down. After this method they refer to the
		// sound widgets, and these music lookups only require that the children exist.
		detail.Setting_Off_Text = (UnityEngine.UI.Text)(transform.Find("bg/Scrollbar_Music/Setting_Off").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Setting_Off_Shadow = (UnityEngine.UI.Shadow)(transform.Find("bg/Scrollbar_Music/Setting_Off").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.Setting_Off_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("bg/Scrollbar_Music/Setting_Off").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		detail.Setting_On_Text = (UnityEngine.UI.Text)(transform.Find("bg/Scrollbar_Music/Setting_On").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Setting_On_Shadow = (UnityEngine.UI.Shadow)(transform.Find("bg/Scrollbar_Music/Setting_On").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.Setting_On_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("bg/Scrollbar_Music/Setting_On").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		// The child name "Sliding Area" contains a space and must match the hierarchy exactly. The
		// path also keeps the spelling "Muisc" used in the button names below.
		detail.Handle_Image = (UnityEngine.UI.Image)(transform.Find("bg/Scrollbar_Music/Sliding Area/Handle").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.S_Muisc_Button_Image = (UnityEngine.UI.Image)(transform.Find("bg/Scrollbar_Music/S_Muisc_Button").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.S_Muisc_Button_Button = (UnityEngine.UI.Button)(transform.Find("bg/Scrollbar_Music/S_Muisc_Button").gameObject.GetComponent<UnityEngine.UI.Button>());
		detail.Scrollbar_Music_Image = (UnityEngine.UI.Image)(transform.Find("bg/Scrollbar_Music").gameObject.GetComponent<UnityEngine.UI.Image>());
		// Music and sound each have their own Scrollbar and Image fields, so these stay distinct
		// even though the label fields are shared.
		detail.Scrollbar_Music_Scrollbar = (UnityEngine.UI.Scrollbar)(transform.Find("bg/Scrollbar_Music").gameObject.GetComponent<UnityEngine.UI.Scrollbar>());
		// These overwrite the music-side values set above. For example, detail.Setting_On_Text
		// ends as the label under bg/Scrollbar_Sound/Setting_On.
		detail.Setting_On_Text = (UnityEngine.UI.Text)(transform.Find("bg/Scrollbar_Sound/Setting_On").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Setting_On_Shadow = (UnityEngine.UI.Shadow)(transform.Find("bg/Scrollbar_Sound/Setting_On").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.Setting_On_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("bg/Scrollbar_Sound/Setting_On").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		detail.Setting_Off_Text = (UnityEngine.UI.Text)(transform.Find("bg/Scrollbar_Sound/Setting_Off").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Setting_Off_Shadow = (UnityEngine.UI.Shadow)(transform.Find("bg/Scrollbar_Sound/Setting_Off").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.Setting_Off_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("bg/Scrollbar_Sound/Setting_Off").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		detail.Handle_Image = (UnityEngine.UI.Image)(transform.Find("bg/Scrollbar_Sound/Sliding Area/Handle").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.S_Sound_Button_Image = (UnityEngine.UI.Image)(transform.Find("bg/Scrollbar_Sound/S_Sound_Button").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.S_Sound_Button_Button = (UnityEngine.UI.Button)(transform.Find("bg/Scrollbar_Sound/S_Sound_Button").gameObject.GetComponent<UnityEngine.UI.Button>());
		detail.Scrollbar_Sound_Image = (UnityEngine.UI.Image)(transform.Find("bg/Scrollbar_Sound").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.Scrollbar_Sound_Scrollbar = (UnityEngine.UI.Scrollbar)(transform.Find("bg/Scrollbar_Sound").gameObject.GetComponent<UnityEngine.UI.Scrollbar>());
		detail.S_CloseButton_Image = (UnityEngine.UI.Image)(transform.Find("bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.S_CloseButton_Button = (UnityEngine.UI.Button)(transform.Find("bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>());
		detail.MusicText_Text = (UnityEngine.UI.Text)(transform.Find("bg/MusicText").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.MusicText_Shadow = (UnityEngine.UI.Shadow)(transform.Find("bg/MusicText").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.MusicText_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("bg/MusicText").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		detail.SoundText_Text = (UnityEngine.UI.Text)(transform.Find("bg/SoundText").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.SoundText_Shadow = (UnityEngine.UI.Shadow)(transform.Find("bg/SoundText").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.SoundText_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("bg/SoundText").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		detail.Game_Interface_Pause_Text = (UnityEngine.UI.Text)(transform.Find("bg/Game_Interface_Pause").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Game_Interface_Pause_Shadow = (UnityEngine.UI.Shadow)(transform.Find("bg/Game_Interface_Pause").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.Game_Interface_Pause_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("bg/Game_Interface_Pause").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		detail.bg_Image = (UnityEngine.UI.Image)(transform.Find("bg").gameObject.GetComponent<UnityEngine.UI.Image>());
		// Quit and Reset are looked up beside bg rather than inside it, so their paths start
		// without bg/.
		detail.Game_Interface_Quit_Text = (UnityEngine.UI.Text)(transform.Find("Quit/Game_Interface_Quit").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Game_Interface_Quit_Shadow = (UnityEngine.UI.Shadow)(transform.Find("Quit/Game_Interface_Quit").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.Game_Interface_Quit_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("Quit/Game_Interface_Quit").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		detail.Quit_Image = (UnityEngine.UI.Image)(transform.Find("Quit").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.Quit_Button = (UnityEngine.UI.Button)(transform.Find("Quit").gameObject.GetComponent<UnityEngine.UI.Button>());
		detail.Game_Interface_Reset_Text = (UnityEngine.UI.Text)(transform.Find("Reset/Game_Interface_Reset").gameObject.GetComponent<UnityEngine.UI.Text>());
		detail.Game_Interface_Reset_Shadow = (UnityEngine.UI.Shadow)(transform.Find("Reset/Game_Interface_Reset").gameObject.GetComponent<UnityEngine.UI.Shadow>());
		detail.Game_Interface_Reset_ContentSizeFitter = (UnityEngine.UI.ContentSizeFitter)(transform.Find("Reset/Game_Interface_Reset").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>());
		detail.Reset_Image = (UnityEngine.UI.Image)(transform.Find("Reset").gameObject.GetComponent<UnityEngine.UI.Image>());
		detail.Reset_Button = (UnityEngine.UI.Button)(transform.Find("Reset").gameObject.GetComponent<UnityEngine.UI.Button>());
		// Music, sound and close use BtnType.STATIC, while Quit and Reset use BtnType.NONE. Each
		// run adds another BtnAnimationBase to the same GameObject, so this method must run only
		// once.
		var OnS_Muisc_ButtonButton = (Button)detail.S_Muisc_Button_Button;
		var OnS_Muisc_ButtonBAB  = OnS_Muisc_ButtonButton.gameObject.AddComponent<BtnAnimationBase>();
		OnS_Muisc_ButtonBAB.SetType(BtnType.STATIC);
		// The lambda calls the virtual method rather than a fixed one, so a subclass override is
		// what a press runs.
		OnS_Muisc_ButtonBAB.SetAction(() => OnS_Muisc_Button());
		var OnS_Sound_ButtonButton = (Button)detail.S_Sound_Button_Button;
		var OnS_Sound_ButtonBAB  = OnS_Sound_ButtonButton.gameObject.AddComponent<BtnAnimationBase>();
		OnS_Sound_ButtonBAB.SetType(BtnType.STATIC);
		OnS_Sound_ButtonBAB.SetAction(() => OnS_Sound_Button());
		var OnS_CloseButtonButton = (Button)detail.S_CloseButton_Button;
		var OnS_CloseButtonBAB  = OnS_CloseButtonButton.gameObject.AddComponent<BtnAnimationBase>();
		OnS_CloseButtonBAB.SetType(BtnType.STATIC);
		OnS_CloseButtonBAB.SetAction(() => OnS_CloseButton());
		var OnQuitButton = (Button)detail.Quit_Button;
		var OnQuitBAB  = OnQuitButton.gameObject.AddComponent<BtnAnimationBase>();
		OnQuitBAB.SetType(BtnType.NONE);
		OnQuitBAB.SetAction(() => OnQuit());
		var OnResetButton = (Button)detail.Reset_Button;
		var OnResetBAB  = OnResetButton.gameObject.AddComponent<BtnAnimationBase>();
		OnResetBAB.SetType(BtnType.NONE);
		OnResetBAB.SetAction(() => OnReset());
	}
	public virtual void InitUI ()
	{
	}
	/// <summary>
	/// Empty hook for the music button. An override can reach the music scrollbar through
	/// detail.Scrollbar_Music_Scrollbar.
	/// </summary>
	public virtual  void OnS_Muisc_Button()
	{
	}
	/// <summary>
	/// Empty hook for the sound button. Its scrollbar is in detail.Scrollbar_Sound_Scrollbar, and
	/// the shared On/Off label fields also point at the sound widgets.
	/// </summary>
	public virtual  void OnS_Sound_Button()
	{
	}
	public virtual  void OnS_CloseButton()
	{
		// An override that still wants the panel to close must call this base method or ClosePanel
		// itself.
		UI.Instance.ClosePanel(true);
	}
	/// <summary>
	/// Empty hook; the Quit button has no behavior until a subclass overrides this.
	/// </summary>
	public virtual  void OnQuit()
	{
	}
	/// <summary>
	/// Empty hook; the Reset button has no behavior until a subclass overrides this.
	/// </summary>
	public virtual  void OnReset()
	{
	}
}
