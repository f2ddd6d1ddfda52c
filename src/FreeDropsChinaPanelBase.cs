/*
 * Binds the child UI components under "Panel" into detail by path when Start runs, then calls
 * InitUI. It also gives the retry button a BtnAnimationBase that calls the virtual OnRetrytBtn. If
 * a lookup throws, the error is logged and InitUI is skipped.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class FreeDropsChinaPanelBase : BasePanel {
    public FreeDropsChinaPanelDetail detail;
    private void Start() {
        // A missing child path makes .gameObject throw on the null Transform from Find; the catch
        // logs it, and later fields stay unbound.
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    public void SetAllMemberValue() {
        // Paths are relative to this panel's transform and must match the prefab's hierarchy
        // exactly, including names such as "Fail_InterFace_Restart (1)".
        detail.Panel_Image = transform.Find(@"Panel").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.bg_Image = transform.Find(@"Panel/bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Titlebg_Image = transform.Find(@"Panel/bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Level_Interface_Level_S_Text = transform.Find(@"Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Level_Interface_Level_S_Shadow = transform.Find(@"Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Level_Interface_Level_S_ContentSizeFitter = transform.Find(@"Panel/bg/Titlebg/Level_Interface_Level_S").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.RetrytBtn_Image = transform.Find(@"Panel/bg/RetrytBtn").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.RetrytBtn_Button = transform.Find(@"Panel/bg/RetrytBtn").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Fail_InterFace_Restart_Text = transform.Find(@"Panel/bg/RetrytBtn/Fail_InterFace_Restart").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Fail_InterFace_Restart_Shadow = transform.Find(@"Panel/bg/RetrytBtn/Fail_InterFace_Restart").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Fail_InterFace_Restart_ContentSizeFitter = transform.Find(@"Panel/bg/RetrytBtn/Fail_InterFace_Restart").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Image_Image = transform.Find(@"Panel/bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Fail_InterFace_Restart1_Text = transform.Find(@"Panel/bg/Fail_InterFace_Restart (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Fail_InterFace_Restart1_Shadow = transform.Find(@"Panel/bg/Fail_InterFace_Restart (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Fail_InterFace_Restart1_ContentSizeFitter = transform.Find(@"Panel/bg/Fail_InterFace_Restart (1)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        BtnAnimationBase iRetrytBtn_Type = detail.RetrytBtn_Button.gameObject.AddComponent<BtnAnimationBase>();
        iRetrytBtn_Type.SetType(BtnType.NONE);
        // Passing the virtual method lets a subclass override decide what retry does.
        iRetrytBtn_Type.SetAction(OnRetrytBtn);
    }
    public virtual void InitUI() {
   
    }
    /// <summary>
    /// Empty here; a subclass supplies the retry behaviour.
    /// </summary>
    public virtual void OnRetrytBtn() { }

}
