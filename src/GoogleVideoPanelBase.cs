/*
 * Wires the video panel prefab: it looks up the background, images, title and retry texts and the
 * retry and close buttons into detail, attaches a BtnAnimationBase to each of the two buttons,
 * then calls InitUI. Retry does nothing in the base, and close shuts the panel through
 * UI.Instance. Subclasses supply the behaviour by overriding InitUI and the two handlers.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class GoogleVideoPanelBase : BasePanel {
    public GoogleVideoPanelDetail detail;
    private void Start() {
        // Exceptions from any step are logged rather than thrown. A broken path leaves the panel
        // showing, with only the references set before the failure and with no InitUI.
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    public void SetAllMemberValue() {
        detail.bg_Image = transform.Find(@"bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Image_Image = transform.Find(@"bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        // Child names that carry a space and a bracketed number are matched exactly as written, so
        // renaming the object in the prefab breaks this lookup.
        detail.Fail_InterFace_Restart2_Text = transform.Find(@"bg/Fail_InterFace_Restart (2)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Fail_InterFace_Restart2_Shadow = transform.Find(@"bg/Fail_InterFace_Restart (2)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Fail_InterFace_Restart2_ContentSizeFitter = transform.Find(@"bg/Fail_InterFace_Restart (2)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Titlebg_Image = transform.Find(@"bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Level_Interface_Level_S_Text = transform.Find(@"bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Level_Interface_Level_S_Shadow = transform.Find(@"bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Level_Interface_Level_S_ContentSizeFitter = transform.Find(@"bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Retryt_Button_Image = transform.Find(@"bg/Retryt_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Retryt_Button_Button = transform.Find(@"bg/Retryt_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Fail_InterFace_Restart_Text = transform.Find(@"bg/Retryt_Button/Fail_InterFace_Restart").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Fail_InterFace_Restart_Shadow = transform.Find(@"bg/Retryt_Button/Fail_InterFace_Restart").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Fail_InterFace_Restart_ContentSizeFitter = transform.Find(@"bg/Retryt_Button/Fail_InterFace_Restart").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.S_CloseButton_Image = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        // Each button gets a fresh BtnAnimationBase whose action is the virtual handler, so
        // overrides take effect on click. Running SetAllMemberValue again would stack a second
        // component on each button.
        BtnAnimationBase iRetryt_Button_Type = detail.Retryt_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iRetryt_Button_Type.SetType(BtnType.NONE);
        iRetryt_Button_Type.SetAction(OnRetryt_Button);
        BtnAnimationBase iS_CloseButton_Type = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_CloseButton_Type.SetType(BtnType.STATIC);
        iS_CloseButton_Type.SetAction(OnS_CloseButton);
    }
    public virtual void InitUI() {
   
    }
    public virtual void OnRetryt_Button() { }
    /// <summary>
    /// Base close behaviour. Overriding it without calling base leaves the panel open.
    /// </summary>
    public virtual void OnS_CloseButton() {
    UI.Instance.ClosePanel(true,false);    }

}
