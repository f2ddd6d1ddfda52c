/*
 * Binds a dialog's scene children into the detail holder and wires its two buttons to overridable
 * handlers. Unity's Start first fills every reference in detail by path lookup, then calls InitUI,
 * so an InitUI override can rely on the references being set. The S_Button and close buttons each
 * get a newly added BtnAnimationBase that is given a type and a callback. Both callbacks do
 * nothing here unless a subclass overrides them.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class ReadBuyPanelBase : BasePanel {
    public ReadBuyPanelDetail detail;
    /// <summary>
    /// Unity calls Start once, before the component's first enabled frame. Transform.Find returns
    /// null for a missing path, so the following .gameObject throws. That exception stops the rest
    /// of SetAllMemberValue, skips InitUI and is only logged, which leaves later fields of detail
    /// unset. An exception thrown inside an InitUI override is likewise only logged.
    /// </summary>
    private void Start() {
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    public void SetAllMemberValue() {
        // Each path is resolved from this panel's transform, so renaming or moving a child in the
        // hierarchy breaks the lookup. GetComponent returns null rather than throwing when the
        // child exists but lacks that component, so a missing Shadow or ContentSizeFitter shows up
        // only when the field is used.
        detail.Name_Text = transform.Find(@"Panel/bg/Name").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Name_Shadow = transform.Find(@"Panel/bg/Name").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Name_ContentSizeFitter = transform.Find(@"Panel/bg/Name").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Remark_Text = transform.Find(@"Panel/bg/Remark").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Remark_Shadow = transform.Find(@"Panel/bg/Remark").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Remark_ContentSizeFitter = transform.Find(@"Panel/bg/Remark").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.m1Image_Image = transform.Find(@"Panel/bg/Image/m1Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Text2_Text = transform.Find(@"Panel/bg/Image/Text (2)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Text2_Shadow = transform.Find(@"Panel/bg/Image/Text (2)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Text2_ContentSizeFitter = transform.Find(@"Panel/bg/Image/Text (2)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Image_Image = transform.Find(@"Panel/bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Text1_Text = transform.Find(@"Panel/bg/Image (1)/Text (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Text1_Shadow = transform.Find(@"Panel/bg/Image (1)/Text (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Text1_ContentSizeFitter = transform.Find(@"Panel/bg/Image (1)/Text (1)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Image1_Image = transform.Find(@"Panel/bg/Image (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.gbText2_Text = transform.Find(@"Panel/bg/S_Button/gbText (2)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.gbText2_Shadow = transform.Find(@"Panel/bg/S_Button/gbText (2)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.gbText2_ContentSizeFitter = transform.Find(@"Panel/bg/S_Button/gbText (2)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.bsImage_Image = transform.Find(@"Panel/bg/S_Button/bsImage").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_Button_Image = transform.Find(@"Panel/bg/S_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_Button_Button = transform.Find(@"Panel/bg/S_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.close_Image = transform.Find(@"Panel/bg/close").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.close_Button = transform.Find(@"Panel/bg/close").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.bg_Image = transform.Find(@"Panel/bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Panel_Image = transform.Find(@"Panel").gameObject.GetComponent<UnityEngine.UI.Image>();
        // AddComponent attaches a new instance on every call, so this method must run only once
        // per panel; a second run would stack another BtnAnimationBase on the same button. The
        // delegate made from OnS_Button dispatches virtually, so a subclass override is the one
        // invoked.
        BtnAnimationBase iS_Button_Type = detail.S_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_Button_Type.SetType(BtnType.STATIC);
        iS_Button_Type.SetAction(OnS_Button);
        BtnAnimationBase iclose_Type = detail.close_Button.gameObject.AddComponent<BtnAnimationBase>();
        iclose_Type.SetType(BtnType.NONE);
        iclose_Type.SetAction(Onclose);
    }
    /// <summary>
    /// Runs only after every lookup above succeeded; it is empty in the base, so an override needs
    /// no base call.
    /// </summary>
    public virtual void InitUI() {
   
    }
    public virtual void OnS_Button() { }
    public virtual void Onclose() { }

}
