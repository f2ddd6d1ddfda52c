/*
 * Binds a dialog made of a title, a close button, a continue button and a grid under SignObj. The
 * cell N_btn1 in that grid holds number texts, an okNumber badge, a reward grid and two images.
 * Start fills detail by path, then calls InitUI. A missing path throws and is logged, which leaves
 * InitUI and the button wiring undone.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class SignChinaPanelBase : BasePanel {
    public SignChinaPanelDetail detail;
    /// <summary>
    /// Start catches and logs any exception from the binding or from InitUI, so an error inside an
    /// InitUI override is also reported only as a log entry.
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
        detail.titleImage_Image = transform.Find(@"Panel/bg/titleImage").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Title_Text = transform.Find(@"Panel/bg/Title").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Title_Shadow = transform.Find(@"Panel/bg/Title").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Title_ContentSizeFitter = transform.Find(@"Panel/bg/Title").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.S_CloseButton_Image = transform.Find(@"Panel/bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find(@"Panel/bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.bg_Image = transform.Find(@"Panel/bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.ContinueText_Text = transform.Find(@"Panel/Continue/ContinueText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.ContinueText_Shadow = transform.Find(@"Panel/Continue/ContinueText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.ContinueText_ContentSizeFitter = transform.Find(@"Panel/Continue/ContinueText").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Continue_Image = transform.Find(@"Panel/Continue").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Continue_Button = transform.Find(@"Panel/Continue").gameObject.GetComponent<UnityEngine.UI.Button>();
        // Only children of the cell N_btn1 are resolved. Any other cells under SignObj are not
        // referenced here, so code that fills them must find them itself.
        detail.Num_Text = transform.Find(@"Panel/SignObj/N_btn1/Num").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Num_Shadow = transform.Find(@"Panel/SignObj/N_btn1/Num").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Num_ContentSizeFitter = transform.Find(@"Panel/SignObj/N_btn1/Num").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Num1_Text = transform.Find(@"Panel/SignObj/N_btn1/Num (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Num1_Shadow = transform.Find(@"Panel/SignObj/N_btn1/Num (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Num1_ContentSizeFitter = transform.Find(@"Panel/SignObj/N_btn1/Num (1)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.OkNumber1_Text = transform.Find(@"Panel/SignObj/N_btn1/okNumber/OkNumber (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.OkNumber1_Shadow = transform.Find(@"Panel/SignObj/N_btn1/okNumber/OkNumber (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.OkNumber1_ContentSizeFitter = transform.Find(@"Panel/SignObj/N_btn1/okNumber/OkNumber (1)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.OkNumber_Text = transform.Find(@"Panel/SignObj/N_btn1/okNumber/OkNumber").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.OkNumber_Shadow = transform.Find(@"Panel/SignObj/N_btn1/okNumber/OkNumber").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.OkNumber_ContentSizeFitter = transform.Find(@"Panel/SignObj/N_btn1/okNumber/OkNumber").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.okNumber_Image = transform.Find(@"Panel/SignObj/N_btn1/okNumber").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Num1_Text = transform.Find(@"Panel/SignObj/N_btn1/RewardObj/Rewardobj/Num (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Num1_Shadow = transform.Find(@"Panel/SignObj/N_btn1/RewardObj/Rewardobj/Num (1)").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Num1_ContentSizeFitter = transform.Find(@"Panel/SignObj/N_btn1/RewardObj/Rewardobj/Num (1)").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Rewardobj_Image = transform.Find(@"Panel/SignObj/N_btn1/RewardObj/Rewardobj").gameObject.GetComponent<UnityEngine.UI.Image>();
        // ChinaSign1 is a custom component type fetched the same way as the built-in ones.
        // GetComponent returns null if the Rewardobj node lacks it, and the failure shows only
        // when the field is used.
        detail.Rewardobj_ChinaSign1 = transform.Find(@"Panel/SignObj/N_btn1/RewardObj/Rewardobj").gameObject.GetComponent<ChinaSign1>();
        // The GridLayoutGroup fields give access to the grids that arrange the children of
        // RewardObj and SignObj. Children added under those nodes are placed by the grid's cell
        // settings.
        detail.RewardObj_GridLayoutGroup = transform.Find(@"Panel/SignObj/N_btn1/RewardObj").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
        detail.right1_Image = transform.Find(@"Panel/SignObj/N_btn1/right1").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.right2_Image = transform.Find(@"Panel/SignObj/N_btn1/right2").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.SignObj_GridLayoutGroup = transform.Find(@"Panel/SignObj").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
        // Wiring runs last, after every lookup: STATIC for close and NONE for continue, each on a
        // newly added BtnAnimationBase. Because of that, this method must run only once per panel.
        BtnAnimationBase iS_CloseButton_Type = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_CloseButton_Type.SetType(BtnType.STATIC);
        iS_CloseButton_Type.SetAction(OnS_CloseButton);
        BtnAnimationBase iContinue_Type = detail.Continue_Button.gameObject.AddComponent<BtnAnimationBase>();
        iContinue_Type.SetType(BtnType.NONE);
        iContinue_Type.SetAction(OnContinue);
    }
    /// <summary>
    /// Empty here; an override runs with detail already filled.
    /// </summary>
    public virtual void InitUI() {
   
    }
    /// <summary>
    /// The default close goes through the shared UI singleton; overriding it without calling base
    /// drops that behavior.
    /// </summary>
    public virtual void OnS_CloseButton() {
    UI.Instance.ClosePanel(true,false);    }
    

    /// <summary>
    /// Continue does nothing unless a subclass overrides it. The callback still reaches the
    /// override, because a delegate made from a virtual method dispatches to the override.
    /// </summary>
    public virtual void OnContinue() { }

}
