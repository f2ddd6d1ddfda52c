/*
 * Binds the challenge panel's hierarchy into detail and turns its close button into a delayed
 * close. Start first resolves every child by path, then calls InitUI, so a subclass's InitUI can
 * rely on detail being filled. An exception in either step is logged instead of propagating. The
 * close button calls OnS_CloseButton after the press delay that BtnAnimationBase adds.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class ChallengePanelBase : BasePanel {
    /// <summary>
    /// Holds the bound component references. SetAllMemberValue writes into it, so it must already
    /// exist when Start runs.
    /// </summary>
    public ChallengePanelDetail detail;
    private void Start() {
        // A wrong path makes Find return null, and the .gameObject access throws. The fields after
        // that path then stay unset and InitUI never runs.
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            // Logging keeps the panel alive, though it may be only partly bound.
            Debug.LogError("UI error :" + e);
        }            
    }
    /// <summary>
    /// Each Find is relative to this panel, so names such as "Image (1)" must match the hierarchy
    /// exactly. GetComponent returns null when a child lacks that component, so a missing component
    /// leaves its field null without an error.
    /// </summary>
    public void SetAllMemberValue() {
        detail.bg_Image = transform.Find(@"bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Image1_Image = transform.Find(@"bg/Image (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Image1_Mask = transform.Find(@"bg/Image (1)").gameObject.GetComponent<UnityEngine.UI.Mask>();
        detail.Image222_Image = transform.Find(@"bg/Image (1)/Image222").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Image222_ScrollRect = transform.Find(@"bg/Image (1)/Image222").gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
        detail.Image222_Mask = transform.Find(@"bg/Image (1)/Image222").gameObject.GetComponent<UnityEngine.UI.Mask>();
        detail.bg2_GridLayoutGroup = transform.Find(@"bg/Image (1)/Image222/bg2").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
        // The single ChallengeObj inside the bg2 grid. Its objbg children fill the fields that
        // follow.
        detail.ChallengeObj_ChallengeObj = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj").gameObject.GetComponent<ChallengeObj>();
        detail.objbg_Image = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Image_Image = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.objTitle_Text = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/objTitle").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.objTitle_Shadow = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/objTitle").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.objTitle_ContentSizeFitter = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/objTitle").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.objTitle2_Text = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/objTitle2").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.objTitle2_Shadow = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/objTitle2").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.objTitle2_ContentSizeFitter = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/objTitle2").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.objImg_Image = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/objImg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.imgline_Image = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/imgline").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.imglineText_Text = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/imgline/imglineText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.btn1text_Text = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/btn1/btn1text").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.btn1text_Shadow = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/btn1/btn1text").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.btn1text_ContentSizeFitter = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/btn1/btn1text").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Title1_Text = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/Title1").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Title1_Shadow = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/Title1").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Title1_ContentSizeFitter = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/Title1").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Title2_Text = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/Title2").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Title2_Shadow = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/Title2").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Title2_ContentSizeFitter = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/Title2").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.reward1_Image = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/reward1").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Text_Text = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/reward1/Text").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Text_Shadow = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/reward1/Text").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.reward2_Image = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/reward2").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.reward3_Image = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/objbg/reward3").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Unlock_Image = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/Unlock").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Unlockin_Text = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/Unlock/Unlockin").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Time_Text = transform.Find(@"bg/Image (1)/Image222/bg2/ChallengeObj/Unlock/Time").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Titlebg_Image = transform.Find(@"bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Image = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Title_Text = transform.Find(@"bg/Titlebg/Title").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Title_Shadow = transform.Find(@"bg/Titlebg/Title").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Title_ContentSizeFitter = transform.Find(@"bg/Titlebg/Title").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        // On an active object, Awake runs inside AddComponent and hooks the Button's onClick, so
        // no separate listener is added here.
        BtnAnimationBase iS_CloseButton_Type = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        // STATIC leaves the button still and only delays the callback by btnAnimationTime.
        iS_CloseButton_Type.SetType(BtnType.STATIC);
        // The delegate binds to the virtual method, so a subclass override runs instead of the
        // base close.
        iS_CloseButton_Type.SetAction(OnS_CloseButton);
    }
    /// <summary>
    /// Empty hook, called only after every field has been bound.
    /// </summary>
    public virtual void InitUI() {
   
    }
    public virtual void OnS_CloseButton() {
    UI.Instance.ClosePanel(true,false);    }

}
