/*
 * Sets up the invite panel: detail receives the background, a scrolling friend list, the title and
 * three buttons (continue, close and select all), and then InitUI runs. The list is the ScrollRect
 * and Mask on lives_img_ask_2, with a GridLayoutGroup child named Livegrid. One LLives row under
 * Livegrid is looked up, together with that row's picture, name text and tick button. Continue and
 * select-all are empty in the base and close closes the panel, so a subclass gives them meaning by
 * overriding them.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class InvitePanelBase : BasePanel {
    public InvitePanelDetail detail;
    private void Start() {
        // SetAllMemberValue must finish before InitUI so that overrides find detail filled. An
        // exception in either one is caught and logged, and the rest of the setup is skipped.
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    public void SetAllMemberValue() {
        detail.bg_Image = transform.Find(@"bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.center_Image = transform.Find(@"bg/center").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Image_Image = transform.Find(@"bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.lives_img_ask_2_Image = transform.Find(@"bg/center/lives_img_ask_2").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.lives_img_ask_2_ScrollRect = transform.Find(@"bg/center/lives_img_ask_2").gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
        detail.lives_img_ask_2_Mask = transform.Find(@"bg/center/lives_img_ask_2").gameObject.GetComponent<UnityEngine.UI.Mask>();
        // Livegrid holds the friend rows and lays them out as a grid inside the masked scroll
        // view.
        detail.Livegrid_GridLayoutGroup = transform.Find(@"bg/center/lives_img_ask_2/Livegrid").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
        // transform.Find returns the first child named LLives. This lookup and the next four
        // therefore hold the row that already exists under Livegrid when this runs, not rows
        // created afterwards.
        detail.LLives_LLives = transform.Find(@"bg/center/lives_img_ask_2/Livegrid/LLives").gameObject.GetComponent<LLives>();
        detail.PeopleIcon_Image = transform.Find(@"bg/center/lives_img_ask_2/Livegrid/LLives/PeopleIcon").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Text_Text = transform.Find(@"bg/center/lives_img_ask_2/Livegrid/LLives/Text").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.SelectBtn_Image = transform.Find(@"bg/center/lives_img_ask_2/Livegrid/LLives/SelectBtn").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.SelectBtn_Button = transform.Find(@"bg/center/lives_img_ask_2/Livegrid/LLives/SelectBtn").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.lives_img_ask_3_Image = transform.Find(@"bg/lives_img_ask_3").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Titlebg_Image = transform.Find(@"bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.SKILLBUYTITLE_Text = transform.Find(@"bg/Titlebg/SKILLBUYTITLE").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.SKILLBUYTITLE_Shadow = transform.Find(@"bg/Titlebg/SKILLBUYTITLE").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.SKILLBUYTITLE_ContentSizeFitter = transform.Find(@"bg/Titlebg/SKILLBUYTITLE").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Continue_Button_Image = transform.Find(@"bg/Continue_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Continue_Button_Button = transform.Find(@"bg/Continue_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.text_Text = transform.Find(@"bg/Continue_Button/text").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.text_Shadow = transform.Find(@"bg/Continue_Button/text").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.text_ContentSizeFitter = transform.Find(@"bg/Continue_Button/text").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.S_CloseButton_Image = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        // SelectAllText is fetched before its parent SelectAllBtn. The order of the lookups has no
        // effect, since each one resolves its own path from this transform.
        detail.SelectAllText_Text = transform.Find(@"bg/SelectAllBtn/SelectAllText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.SelectAllBtn_Image = transform.Find(@"bg/SelectAllBtn").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.SelectAllBtn_Button = transform.Find(@"bg/SelectAllBtn").gameObject.GetComponent<UnityEngine.UI.Button>();
        // The hookups come after all lookups because they read the Button fields set above. If a
        // button path is missing, the exception is thrown during the lookups and no button here
        // gets a handler.
        BtnAnimationBase iContinue_Button_Type = detail.Continue_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iContinue_Button_Type.SetType(BtnType.NONE);
        iContinue_Button_Type.SetAction(OnContinue_Button);
        BtnAnimationBase iS_CloseButton_Type = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_CloseButton_Type.SetType(BtnType.STATIC);
        iS_CloseButton_Type.SetAction(OnS_CloseButton);
        BtnAnimationBase iSelectAllBtn_Type = detail.SelectAllBtn_Button.gameObject.AddComponent<BtnAnimationBase>();
        iSelectAllBtn_Type.SetType(BtnType.NONE);
        iSelectAllBtn_Type.SetAction(OnSelectAllBtn);
    }
    public virtual void InitUI() {
   
    }
    public virtual void OnContinue_Button() { }
    public virtual void OnS_CloseButton() {
    UI.Instance.ClosePanel(true,false);    }
    /// <summary>
    /// Empty in the base, so the select-all button does nothing until a subclass overrides it.
    /// </summary>
    public virtual void OnSelectAllBtn() { }

}
