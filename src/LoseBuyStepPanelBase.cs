/*
 * Binds the lose-buy-step panel's prefab to detail and hooks its four buttons. The panel holds two
 * title texts, two count texts, a buy button with BuyText, moneyico and iGold, a movie button with
 * a CloseTime label, a free button and a GoldShow group. SetAllMemberValue stores each component
 * and adds a BtnAnimationBase to each button that points at a virtual handler; Start then calls
 * InitUI. Buy, movie and free do nothing in the base, and close closes the panel.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class LoseBuyStepPanelBase : BasePanel {
    public LoseBuyStepPanelDetail detail;
    private void Start() {
        // Run order matters: InitUI overrides read detail, so the lookups must come first. The
        // catch logs any exception and abandons the remaining setup rather than letting Start
        // throw.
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
        detail.Lose2_Image = transform.Find(@"bg/Lose2").gameObject.GetComponent<UnityEngine.UI.Image>();
        // Each text here also has a Shadow and a ContentSizeFitter on the same object, and each is
        // fetched with its own Find on the same path.
        detail.BuyTitle1_Text = transform.Find(@"bg/BuyTitle1").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.BuyTitle1_Shadow = transform.Find(@"bg/BuyTitle1").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.BuyTitle1_ContentSizeFitter = transform.Find(@"bg/BuyTitle1").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Count1_Text = transform.Find(@"bg/Count1").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Count1_Shadow = transform.Find(@"bg/Count1").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Count1_ContentSizeFitter = transform.Find(@"bg/Count1").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Count2_Text = transform.Find(@"bg/Count2").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Count2_Shadow = transform.Find(@"bg/Count2").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Count2_ContentSizeFitter = transform.Find(@"bg/Count2").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Image1_Image = transform.Find(@"bg/Image (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Image2_Image = transform.Find(@"bg/Image (2)").gameObject.GetComponent<UnityEngine.UI.Image>();
        // BuyText is read before its parent Buy_Button. The lookups are independent, each starting
        // at this panel's transform.
        detail.BuyText_Text = transform.Find(@"bg/Buy_Button/BuyText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.BuyText_Shadow = transform.Find(@"bg/Buy_Button/BuyText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.BuyText_ContentSizeFitter = transform.Find(@"bg/Buy_Button/BuyText").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Buy_Button_Image = transform.Find(@"bg/Buy_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Buy_Button_Button = transform.Find(@"bg/Buy_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.moneyico_Image = transform.Find(@"bg/Buy_Button/moneyico").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.iGold_Text = transform.Find(@"bg/Buy_Button/iGold").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.iGold_Shadow = transform.Find(@"bg/Buy_Button/iGold").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.iGold_ContentSizeFitter = transform.Find(@"bg/Buy_Button/iGold").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.S_CloseButton_Image = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Image3_Image = transform.Find(@"bg/Image (3)").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.BuyTitle_Text = transform.Find(@"bg/BuyTitle").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.BuyTitle_Shadow = transform.Find(@"bg/BuyTitle").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.BuyTitle_ContentSizeFitter = transform.Find(@"bg/BuyTitle").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.BuybtnMovie_Image = transform.Find(@"bg/BuybtnMovie").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.BuybtnMovie_Button = transform.Find(@"bg/BuybtnMovie").gameObject.GetComponent<UnityEngine.UI.Button>();
        // If BuybtnMovie is missing, this path fails as well as its parent's. The first failing
        // Find throws, and the later fields stay unset.
        detail.CloseTime_Text = transform.Find(@"bg/BuybtnMovie/CloseTime").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.CloseTime_Shadow = transform.Find(@"bg/BuybtnMovie/CloseTime").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.CloseTime_ContentSizeFitter = transform.Find(@"bg/BuybtnMovie/CloseTime").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.FreeBtn_Image = transform.Find(@"bg/FreeBtn").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.FreeBtn_Button = transform.Find(@"bg/FreeBtn").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.free_Text = transform.Find(@"bg/FreeBtn/free").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.free_Shadow = transform.Find(@"bg/FreeBtn/free").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.free_ContentSizeFitter = transform.Find(@"bg/FreeBtn/free").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.GoldShow_Image = transform.Find(@"bg/GoldShow").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.GoldIcon_Image = transform.Find(@"bg/GoldShow/GoldIcon").gameObject.GetComponent<UnityEngine.UI.Image>();
        // GoldText gets only a Text and a Shadow; unlike the other labels, no ContentSizeFitter is
        // looked up for it.
        detail.GoldText_Text = transform.Find(@"bg/GoldShow/GoldText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.GoldText_Shadow = transform.Find(@"bg/GoldShow/GoldText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        // The hookups need the Button fields above. A null one makes .gameObject throw here,
        // leaving this button and the following ones without a BtnAnimationBase.
        BtnAnimationBase iBuy_Button_Type = detail.Buy_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iBuy_Button_Type.SetType(BtnType.NONE);
        iBuy_Button_Type.SetAction(OnBuy_Button);
        // Only close uses BtnType.STATIC; the other three buttons use NONE.
        BtnAnimationBase iS_CloseButton_Type = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_CloseButton_Type.SetType(BtnType.STATIC);
        iS_CloseButton_Type.SetAction(OnS_CloseButton);
        // SetAction receives the virtual method as a delegate, so a subclass override is what a
        // click runs.
        BtnAnimationBase iBuybtnMovie_Type = detail.BuybtnMovie_Button.gameObject.AddComponent<BtnAnimationBase>();
        iBuybtnMovie_Type.SetType(BtnType.NONE);
        iBuybtnMovie_Type.SetAction(OnBuybtnMovie);
        BtnAnimationBase iFreeBtn_Type = detail.FreeBtn_Button.gameObject.AddComponent<BtnAnimationBase>();
        iFreeBtn_Type.SetType(BtnType.NONE);
        iFreeBtn_Type.SetAction(OnFreeBtn);
    }
    /// <summary>
    /// Runs after every lookup and hookup. It is empty here, so a subclass sets the texts and
    /// state.
    /// </summary>
    public virtual void InitUI() {
   
    }
    public virtual void OnBuy_Button() { }
    /// <summary>
    /// Default close for this panel. An override replaces it completely unless it calls base.
    /// </summary>
    public virtual void OnS_CloseButton() {
    UI.Instance.ClosePanel(true,false);    }
    /// <summary>
    /// Empty in the base: the movie and free buttons do nothing until a subclass overrides these
    /// handlers.
    /// </summary>
    public virtual void OnBuybtnMovie() { }
    public virtual void OnFreeBtn() { }

}
