/*
 * Binds the panel's child UI components into detail by their paths under "bg" when Start runs,
 * then calls InitUI. It also gives the close, continue and confirm buttons a BtnAnimationBase that
 * calls the matching virtual handler. Subclasses fill the panel in through InitUI and the handler
 * overrides; if a lookup throws, the error is logged and InitUI is skipped.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class ExitPanelBase : BasePanel {
    public ExitPanelDetail detail;
    private void Start() {
        // If a child path is missing, Find returns null and reading .gameObject throws; the catch
        // logs it and the rest of the setup is skipped.
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    public void SetAllMemberValue() {
        // Paths are relative to this panel's transform, so renaming or moving a child in the
        // prefab means changing its path here.
        detail.bg_Image = transform.Find(@"bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Titlebg_Image = transform.Find(@"bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_Close_Button_Image = transform.Find(@"bg/S_Close_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_Close_Button_Button = transform.Find(@"bg/S_Close_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Title_Text = transform.Find(@"bg/Titlebg/Title").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Title_Shadow = transform.Find(@"bg/Titlebg/Title").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Title_ContentSizeFitter = transform.Find(@"bg/Titlebg/Title").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Continue_Button_Image = transform.Find(@"bg/Continue_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Continue_Button_Button = transform.Find(@"bg/Continue_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.ExitUIConBtn_Text = transform.Find(@"bg/Continue_Button/ExitUIConBtn").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.ExitUIConBtn_Shadow = transform.Find(@"bg/Continue_Button/ExitUIConBtn").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.ExitUIConBtn_ContentSizeFitter = transform.Find(@"bg/Continue_Button/ExitUIConBtn").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Sure_Button_Image = transform.Find(@"bg/Sure_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Sure_Button_Button = transform.Find(@"bg/Sure_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.ExitUISureBtn_Text = transform.Find(@"bg/Sure_Button/ExitUISureBtn").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.ExitUISureBtn_Shadow = transform.Find(@"bg/Sure_Button/ExitUISureBtn").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.ExitUISureBtn_ContentSizeFitter = transform.Find(@"bg/Sure_Button/ExitUISureBtn").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Image1_Image = transform.Find(@"bg/Image (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Image_Image = transform.Find(@"bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.ExitUIRemark_Text = transform.Find(@"bg/ExitUIRemark").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.ExitUIRemark_Shadow = transform.Find(@"bg/ExitUIRemark").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.ExitUIRemark_ContentSizeFitter = transform.Find(@"bg/ExitUIRemark").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        // The button animation component is added at runtime, so the prefab doesn't carry it; the
        // close button gets the STATIC type and the other two get NONE.
        BtnAnimationBase iS_Close_Button_Type = detail.S_Close_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_Close_Button_Type.SetType(BtnType.STATIC);
        // Passing the virtual method means a subclass override is the one that runs on click.
        iS_Close_Button_Type.SetAction(OnS_Close_Button);
        BtnAnimationBase iContinue_Button_Type = detail.Continue_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iContinue_Button_Type.SetType(BtnType.NONE);
        iContinue_Button_Type.SetAction(OnContinue_Button);
        BtnAnimationBase iSure_Button_Type = detail.Sure_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iSure_Button_Type.SetType(BtnType.NONE);
        iSure_Button_Type.SetAction(OnSure_Button);
    }
    /// <summary>
    /// Runs only after every detail field has been bound.
    /// </summary>
    public virtual void InitUI() {
   
    }
    public virtual void OnS_Close_Button() {
    // The close button shuts the panel by default; subclasses may override it.
    UI.Instance.ClosePanel(true,false);    }
    /// <summary>
    /// Empty by default; a subclass decides what continue and confirm do.
    /// </summary>
    public virtual void OnContinue_Button() { }
    public virtual void OnSure_Button() { }

}
