/*
 * Collects the close button, the pay button and its text from under Panel into detail, then
 * attaches a BtnAnimationBase to each button with a type and a callback. Start runs that binding
 * before InitUI. The pay handler is empty, while the close handler has a default body that asks
 * the shared UI instance to close a panel.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class SaleChinaPanelBase : BasePanel {
    public SaleChinaPanelDetail detail;
    private void Start() {
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    public void SetAllMemberValue() {
        detail.bg_Image = transform.Find(@"Panel/bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Image = transform.Find(@"Panel/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find(@"Panel/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.ExitUIConBtn_Text = transform.Find(@"Panel/pay/ExitUIConBtn").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.ExitUIConBtn_Shadow = transform.Find(@"Panel/pay/ExitUIConBtn").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.ExitUIConBtn_ContentSizeFitter = transform.Find(@"Panel/pay/ExitUIConBtn").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.pay_Image = transform.Find(@"Panel/pay").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.pay_Button = transform.Find(@"Panel/pay").gameObject.GetComponent<UnityEngine.UI.Button>();
        // The close button is given STATIC and the pay button NONE. Each call adds a fresh
        // component, so this method must not run twice on one panel.
        BtnAnimationBase iS_CloseButton_Type = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_CloseButton_Type.SetType(BtnType.STATIC);
        iS_CloseButton_Type.SetAction(OnS_CloseButton);
        BtnAnimationBase ipay_Type = detail.pay_Button.gameObject.AddComponent<BtnAnimationBase>();
        ipay_Type.SetType(BtnType.NONE);
        ipay_Type.SetAction(Onpay);
    }
    public virtual void InitUI() {
   
    }
    /// <summary>
    /// An override that should still close the panel must call this base method or repeat the
    /// ClosePanel call.
    /// </summary>
    public virtual void OnS_CloseButton() {
    UI.Instance.ClosePanel(true,false);    }
    

    public virtual void Onpay() { }

}
