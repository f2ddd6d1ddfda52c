/*
 * When Unity calls Start, the panel finds its sign-in UI components by child path, stores them in
 * detail, attaches BtnAnimationBase to the close and continue buttons, and then calls the
 * overridable InitUI. Subclasses fill in InitUI and the button handlers, and they rely on detail
 * being filled first. Seven day slots, N_btn1 to N_btn7, are looked up, but they all share one set
 * of fields, so only the last lookup of each field is kept. Any exception during setup is logged
 * and stops the remaining steps.
 */
using UnityEngine;
using UnityEngine.UI;
public class SignPanelBase : BasePanel  {
	/// <summary>
	/// Holds the component references that SetAllMemberValue fills in. Subclasses read them in
	/// InitUI and in their click handlers, so they are only usable once Start has run.
	/// </summary>
	public SignPanelDetail detail;
    // Use this for initialization参数
    private void Start () {
        // The catch keeps a setup failure from propagating out of Start. If SetAllMemberValue
        // throws, InitUI is skipped and every field after the failing lookup stays unset.
        try
        {
         
            // Order matters here: InitUI overrides expect detail to be populated already.
            SetAllMemberValue();
           	InitUI();
			
        }
        catch(System.Exception e)
        {
            Debug.LogError("UI error :" + e);
        }
        
	}

    /// <summary>
    /// Each lookup uses Transform.Find with a path relative to this panel and then reads one
    /// component from that child. Find returns null for a missing path, so the .gameObject access
    /// throws and the rest of the method is skipped, including the button wiring at the end. A
    /// child that exists but lacks the component gives a null field instead.
    /// </summary>
    public void SetAllMemberValue()
	{

		
		// The paths under bg must match the prefab hierarchy exactly. Renaming a child in the
		// prefab without updating its path here breaks setup at that line.
		detail.Titlebg_Image = transform.Find("bg/Titlebg").gameObject.GetComponent<Image>();

		detail.S_CloseButton_Image = transform.Find("bg/S_CloseButton").gameObject.GetComponent<Image>();
		detail.S_CloseButton_Button = transform.Find("bg/S_CloseButton").gameObject.GetComponent<Button>();
		
		detail.Title_Text = transform.Find("bg/Title").gameObject.GetComponent<Text>();
		detail.Title_Shadow = transform.Find("bg/Title").gameObject.GetComponent<Shadow>();
		detail.Title_ContentSizeFitter = transform.Find("bg/Title").gameObject.GetComponent<ContentSizeFitter>();

		detail.bg_Image = transform.Find("bg").gameObject.GetComponent<Image>();

		detail.ContinueText_Text = transform.Find("Continue_Button/ContinueText").gameObject.GetComponent<Text>();
		detail.ContinueText_Shadow = transform.Find("Continue_Button/ContinueText").gameObject.GetComponent<Shadow>();
		detail.ContinueText_ContentSizeFitter = transform.Find("Continue_Button/ContinueText").gameObject.GetComponent<ContentSizeFitter>();

		detail.Continue_Button_Image = transform.Find("Continue_Button").gameObject.GetComponent<Image>();
		detail.Continue_Button_Button = transform.Find("Continue_Button").gameObject.GetComponent<Button>();
		
		// The N_btn2 to N_btn6 blocks assign these same fields again. After the method, num_*,
		// Image_Image and ContinueText2_* refer to N_btn6's children, and Image1_Image, ok_Image
		// and light_Image refer to N_btn7's. Every path is still resolved, so each slot's children
		// must exist for setup to finish.
		detail.num_Text = transform.Find("SignObj/N_btn1/num").gameObject.GetComponent<Text>();
		detail.num_Shadow = transform.Find("SignObj/N_btn1/num").gameObject.GetComponent<Shadow>();
		detail.num_ContentSizeFitter = transform.Find("SignObj/N_btn1/num").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image_Image = transform.Find("SignObj/N_btn1/Image").gameObject.GetComponent<Image>();

		detail.ContinueText2_Text = transform.Find("SignObj/N_btn1/ContinueText (2)").gameObject.GetComponent<Text>();
		detail.ContinueText2_Shadow = transform.Find("SignObj/N_btn1/ContinueText (2)").gameObject.GetComponent<Shadow>();
		detail.ContinueText2_ContentSizeFitter = transform.Find("SignObj/N_btn1/ContinueText (2)").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image1_Image = transform.Find("SignObj/N_btn1/ok/Image (1)").gameObject.GetComponent<Image>();

		detail.ok_Image = transform.Find("SignObj/N_btn1/ok").gameObject.GetComponent<Image>();

		detail.light_Image = transform.Find("SignObj/N_btn1/light").gameObject.GetComponent<Image>();
		
		detail.num_Text = transform.Find("SignObj/N_btn2/num").gameObject.GetComponent<Text>();
		detail.num_Shadow = transform.Find("SignObj/N_btn2/num").gameObject.GetComponent<Shadow>();
		detail.num_ContentSizeFitter = transform.Find("SignObj/N_btn2/num").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image_Image = transform.Find("SignObj/N_btn2/Image").gameObject.GetComponent<Image>();

		detail.ContinueText2_Text = transform.Find("SignObj/N_btn2/ContinueText (2)").gameObject.GetComponent<Text>();
		detail.ContinueText2_Shadow = transform.Find("SignObj/N_btn2/ContinueText (2)").gameObject.GetComponent<Shadow>();
		detail.ContinueText2_ContentSizeFitter = transform.Find("SignObj/N_btn2/ContinueText (2)").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image1_Image = transform.Find("SignObj/N_btn2/ok/Image (1)").gameObject.GetComponent<Image>();

		detail.ok_Image = transform.Find("SignObj/N_btn2/ok").gameObject.GetComponent<Image>();

		detail.light_Image = transform.Find("SignObj/N_btn2/light").gameObject.GetComponent<Image>();
		
		detail.num_Text = transform.Find("SignObj/N_btn3/num").gameObject.GetComponent<Text>();
		detail.num_Shadow = transform.Find("SignObj/N_btn3/num").gameObject.GetComponent<Shadow>();
		detail.num_ContentSizeFitter = transform.Find("SignObj/N_btn3/num").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image_Image = transform.Find("SignObj/N_btn3/Image").gameObject.GetComponent<Image>();

		detail.ContinueText2_Text = transform.Find("SignObj/N_btn3/ContinueText (2)").gameObject.GetComponent<Text>();
		detail.ContinueText2_Shadow = transform.Find("SignObj/N_btn3/ContinueText (2)").gameObject.GetComponent<Shadow>();
		detail.ContinueText2_ContentSizeFitter = transform.Find("SignObj/N_btn3/ContinueText (2)").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image1_Image = transform.Find("SignObj/N_btn3/ok/Image (1)").gameObject.GetComponent<Image>();

		detail.ok_Image = transform.Find("SignObj/N_btn3/ok").gameObject.GetComponent<Image>();

		detail.light_Image = transform.Find("SignObj/N_btn3/light").gameObject.GetComponent<Image>();
		
		detail.num_Text = transform.Find("SignObj/N_btn4/num").gameObject.GetComponent<Text>();
		detail.num_Shadow = transform.Find("SignObj/N_btn4/num").gameObject.GetComponent<Shadow>();
		detail.num_ContentSizeFitter = transform.Find("SignObj/N_btn4/num").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image_Image = transform.Find("SignObj/N_btn4/Image").gameObject.GetComponent<Image>();

		detail.ContinueText2_Text = transform.Find("SignObj/N_btn4/ContinueText (2)").gameObject.GetComponent<Text>();
		detail.ContinueText2_Shadow = transform.Find("SignObj/N_btn4/ContinueText (2)").gameObject.GetComponent<Shadow>();
		detail.ContinueText2_ContentSizeFitter = transform.Find("SignObj/N_btn4/ContinueText (2)").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image1_Image = transform.Find("SignObj/N_btn4/ok/Image (1)").gameObject.GetComponent<Image>();

		detail.ok_Image = transform.Find("SignObj/N_btn4/ok").gameObject.GetComponent<Image>();

		detail.light_Image = transform.Find("SignObj/N_btn4/light").gameObject.GetComponent<Image>();
		
		detail.num_Text = transform.Find("SignObj/N_btn5/num").gameObject.GetComponent<Text>();
		detail.num_Shadow = transform.Find("SignObj/N_btn5/num").gameObject.GetComponent<Shadow>();
		detail.num_ContentSizeFitter = transform.Find("SignObj/N_btn5/num").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image_Image = transform.Find("SignObj/N_btn5/Image").gameObject.GetComponent<Image>();

		detail.ContinueText2_Text = transform.Find("SignObj/N_btn5/ContinueText (2)").gameObject.GetComponent<Text>();
		detail.ContinueText2_Shadow = transform.Find("SignObj/N_btn5/ContinueText (2)").gameObject.GetComponent<Shadow>();
		detail.ContinueText2_ContentSizeFitter = transform.Find("SignObj/N_btn5/ContinueText (2)").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image1_Image = transform.Find("SignObj/N_btn5/ok/Image (1)").gameObject.GetComponent<Image>();

		detail.ok_Image = transform.Find("SignObj/N_btn5/ok").gameObject.GetComponent<Image>();

		detail.light_Image = transform.Find("SignObj/N_btn5/light").gameObject.GetComponent<Image>();
		
		// This block looks up Image before num, unlike the earlier blocks. The order does not
		// change which values remain.
		detail.Image_Image = transform.Find("SignObj/N_btn6/Image").gameObject.GetComponent<Image>();

		detail.num_Text = transform.Find("SignObj/N_btn6/num").gameObject.GetComponent<Text>();
		detail.num_Shadow = transform.Find("SignObj/N_btn6/num").gameObject.GetComponent<Shadow>();
		detail.num_ContentSizeFitter = transform.Find("SignObj/N_btn6/num").gameObject.GetComponent<ContentSizeFitter>();

		detail.ContinueText2_Text = transform.Find("SignObj/N_btn6/ContinueText (2)").gameObject.GetComponent<Text>();
		detail.ContinueText2_Shadow = transform.Find("SignObj/N_btn6/ContinueText (2)").gameObject.GetComponent<Shadow>();
		detail.ContinueText2_ContentSizeFitter = transform.Find("SignObj/N_btn6/ContinueText (2)").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image1_Image = transform.Find("SignObj/N_btn6/ok/Image (1)").gameObject.GetComponent<Image>();

		detail.ok_Image = transform.Find("SignObj/N_btn6/ok").gameObject.GetComponent<Image>();

		detail.light_Image = transform.Find("SignObj/N_btn6/light").gameObject.GetComponent<Image>();
		
		// The N_btn7 slot has num1 to num3 and Image1 to Image3 children in place of num and
		// Image. It also uses ContinueText7 in place of ContinueText (2), so it fills its own
		// separate fields.
		detail.num1_Text = transform.Find("SignObj/N_btn7/num1").gameObject.GetComponent<Text>();
		detail.num1_Shadow = transform.Find("SignObj/N_btn7/num1").gameObject.GetComponent<Shadow>();
		detail.num1_ContentSizeFitter = transform.Find("SignObj/N_btn7/num1").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image1_Image = transform.Find("SignObj/N_btn7/Image1").gameObject.GetComponent<Image>();

		detail.num2_Text = transform.Find("SignObj/N_btn7/num2").gameObject.GetComponent<Text>();
		detail.num2_Shadow = transform.Find("SignObj/N_btn7/num2").gameObject.GetComponent<Shadow>();
		detail.num2_ContentSizeFitter = transform.Find("SignObj/N_btn7/num2").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image2_Image = transform.Find("SignObj/N_btn7/Image2").gameObject.GetComponent<Image>();

		detail.num3_Text = transform.Find("SignObj/N_btn7/num3").gameObject.GetComponent<Text>();
		detail.num3_Shadow = transform.Find("SignObj/N_btn7/num3").gameObject.GetComponent<Shadow>();
		detail.num3_ContentSizeFitter = transform.Find("SignObj/N_btn7/num3").gameObject.GetComponent<ContentSizeFitter>();

		detail.Image3_Image = transform.Find("SignObj/N_btn7/Image3").gameObject.GetComponent<Image>();

		// This overwrites the Image1_Image just taken from N_btn7/Image1, so that field ends as
		// the image under N_btn7/ok.
		detail.Image1_Image = transform.Find("SignObj/N_btn7/ok/Image (1)").gameObject.GetComponent<Image>();

		detail.ok_Image = transform.Find("SignObj/N_btn7/ok").gameObject.GetComponent<Image>();

		detail.light_Image = transform.Find("SignObj/N_btn7/light").gameObject.GetComponent<Image>();

		detail.ContinueText7_Text = transform.Find("SignObj/N_btn7/ContinueText7").gameObject.GetComponent<Text>();
		detail.ContinueText7_Shadow = transform.Find("SignObj/N_btn7/ContinueText7").gameObject.GetComponent<Shadow>();
		detail.ContinueText7_ContentSizeFitter = transform.Find("SignObj/N_btn7/ContinueText7").gameObject.GetComponent<ContentSizeFitter>();
		
	// AddComponent adds a new BtnAnimationBase on every call; Start calls this method once. The
	// handler is a delegate created from a virtual method on this instance, so a subclass override
	// of OnS_CloseButton is what runs on click.
	BtnAnimationBase Script_S_CloseButton = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
	Script_S_CloseButton.SetType(BtnType.STATIC);
	Script_S_CloseButton.SetAction(OnS_CloseButton);

	// The continue button is wired the same way but with BtnType.NONE. Its handler does nothing
	// unless a subclass overrides it.
	BtnAnimationBase Script_Continue_Button = detail.Continue_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
	Script_Continue_Button.SetType(BtnType.NONE);
	Script_Continue_Button.SetAction(OnContinue_Button);


	}
	
	/// <summary>
	/// Hook for subclasses, called once from Start after all lookups and button wiring have
	/// succeeded. It is empty here.
	/// </summary>
	public virtual void InitUI()
	{
		
	}
	/// <summary>
	/// By default this asks the UI singleton to close a panel. An override replaces this behaviour
	/// unless it calls base.
	/// </summary>
	public virtual void OnS_CloseButton()
	{
		UI.Instance.ClosePanel(true,false);
		
	}

	public virtual void OnContinue_Button()
	{
		
	}

}
