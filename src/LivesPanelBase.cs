/*
 * Binds the lives panel. detail gets the background, the images, the masked scroll view
 * lives_img_ask_2 with its Livegrid grid, the live button with its label, the select-all button
 * with its text, and the close button. Each of the three buttons gets a BtnAnimationBase that
 * calls a virtual handler. Only close has a base body, which closes the panel through UI.Instance.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class LivesPanelBase : BasePanel {
    public LivesPanelDetail detail;
    private void Start() {
        // The lookups come first so that InitUI overrides can use every detail field. A throw
        // anywhere is logged and ends setup at that point.
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    public void SetAllMemberValue() {
        detail.bg_Image = transform.Find(@"bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Image = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Image_Image = transform.Find(@"bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.lives_img_ask_1_Image = transform.Find(@"bg/lives_img_ask_1").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.lives_img_ask_2_Image = transform.Find(@"bg/lives_img_ask_2").gameObject.GetComponent<UnityEngine.UI.Image>();
        // ScrollRect and Mask sit on the same object as its Image. A missing component only leaves
        // that field null.
        detail.lives_img_ask_2_ScrollRect = transform.Find(@"bg/lives_img_ask_2").gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
        detail.lives_img_ask_2_Mask = transform.Find(@"bg/lives_img_ask_2").gameObject.GetComponent<UnityEngine.UI.Mask>();
        detail.Livegrid_GridLayoutGroup = transform.Find(@"bg/lives_img_ask_2/Livegrid").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
        detail.Live_Button_Image = transform.Find(@"bg/Live_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Live_Button_Button = transform.Find(@"bg/Live_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.LiveBtnText_Text = transform.Find(@"bg/Live_Button/LiveBtnText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.LiveBtnText_Shadow = transform.Find(@"bg/Live_Button/LiveBtnText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.LiveBtnText_ContentSizeFitter = transform.Find(@"bg/Live_Button/LiveBtnText").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.SelectAllText_Text = transform.Find(@"bg/SelectAll_Button/SelectAllText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.SelectAll_Button_Image = transform.Find(@"bg/SelectAll_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.SelectAll_Button_Button = transform.Find(@"bg/SelectAll_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        // If a Button component is missing, the detail field is null and this line throws, leaving
        // the later buttons unhooked.
        BtnAnimationBase iS_CloseButton_Type = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_CloseButton_Type.SetType(BtnType.STATIC);
        iS_CloseButton_Type.SetAction(OnS_CloseButton);
        // Live_Button uses BtnType.NONE, as does select-all, while close uses STATIC.
        BtnAnimationBase iLive_Button_Type = detail.Live_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iLive_Button_Type.SetType(BtnType.NONE);
        iLive_Button_Type.SetAction(OnLive_Button);
        BtnAnimationBase iSelectAll_Button_Type = detail.SelectAll_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iSelectAll_Button_Type.SetType(BtnType.NONE);
        iSelectAll_Button_Type.SetAction(OnSelectAll_Button);
    }
    public virtual void InitUI() {
   
    }
    public virtual void OnS_CloseButton() {
    UI.Instance.ClosePanel(true,false);    }
    /// <summary>
    /// Empty in the base. A subclass overrides OnLive_Button and OnSelectAll_Button to give those
    /// buttons an effect.
    /// </summary>
    public virtual void OnLive_Button() { }
    public virtual void OnSelectAll_Button() { }

}
