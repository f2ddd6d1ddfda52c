/*
 * Binds the free-drops panel's prefab children to the fields of detail and hooks its single retry
 * button, then hands over to subclass setup. Start runs SetAllMemberValue before InitUI, so an
 * override of InitUI can rely on the detail references being filled. The base leaves InitUI and
 * OnRetryt_Button empty, so a subclass gives the panel its behaviour by overriding them.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class FreeDropsPanelBase : BasePanel {
    public FreeDropsPanelDetail detail;
    private void Start() {
        // A missing child path makes transform.Find return null, and the .gameObject call then
        // throws. The catch logs it, and every lookup and button hookup after the failing line is
        // skipped, as is InitUI.
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    public void SetAllMemberValue() {
        // Paths are relative to this panel's transform. A component that is absent from a child
        // that was found only leaves its field null, with no exception.
        detail.bg_Image = transform.Find(@"bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Titlebg_Image = transform.Find(@"bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Level_Interface_Level_S_Text = transform.Find(@"bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Level_Interface_Level_S_Shadow = transform.Find(@"bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Level_Interface_Level_S_ContentSizeFitter = transform.Find(@"bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Retryt_Button_Image = transform.Find(@"bg/Retryt_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Retryt_Button_Button = transform.Find(@"bg/Retryt_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Fail_InterFace_Restart_Text = transform.Find(@"bg/Retryt_Button/Fail_InterFace_Restart").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Fail_InterFace_Restart_Shadow = transform.Find(@"bg/Retryt_Button/Fail_InterFace_Restart").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Fail_InterFace_Restart_ContentSizeFitter = transform.Find(@"bg/Retryt_Button/Fail_InterFace_Restart").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Image_Image = transform.Find(@"bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Fail_InterFace_Restart1_Text = transform.Find(@"bg/Fail_InterFace_Restart (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Fail_InterFace_Restart1_Shadow = transform.Find(@"bg/Fail_InterFace_Restart (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Fail_InterFace_Restart1_ContentSizeFitter = transform.Find(@"bg/Fail_InterFace_Restart (1)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        // The hookup runs after the lookups because it reads Retryt_Button_Button. Each call adds
        // a new BtnAnimationBase, so calling this method twice would give the button two.
        BtnAnimationBase iRetryt_Button_Type = detail.Retryt_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iRetryt_Button_Type.SetType(BtnType.NONE);
        iRetryt_Button_Type.SetAction(OnRetryt_Button);
    }
    public virtual void InitUI() {
   
    }
    public virtual void OnRetryt_Button() { }

}
