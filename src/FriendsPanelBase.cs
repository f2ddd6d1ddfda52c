/*
 * Fills detail with the friends panel's images, its title text and its two buttons, then runs
 * subclass setup. Start calls SetAllMemberValue first so that InitUI sees filled references.
 * Connect_Button does nothing until a subclass overrides OnConnect_Button, while the close button
 * closes the panel through UI.Instance by default.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class FriendsPanelBase : BasePanel {
    public FriendsPanelDetail detail;
    private void Start() {
        // Any exception, such as one from a missing child path, is logged and stops the rest of
        // the lookups, the button hookups and InitUI.
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    public void SetAllMemberValue() {
        detail.Image_Image = transform.Find(@"bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Connect_Button_Image = transform.Find(@"bg/Connect_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Connect_Button_Button = transform.Find(@"bg/Connect_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.S_CloseButton_Image = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find(@"bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Image1_Image = transform.Find(@"bg/Image (1)").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Titlebg_Image = transform.Find(@"bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.playwithfirends_Text = transform.Find(@"bg/Titlebg/playwithfirends").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.playwithfirends_Shadow = transform.Find(@"bg/Titlebg/playwithfirends").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.playwithfirends_ContentSizeFitter = transform.Find(@"bg/Titlebg/playwithfirends").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Image2_Image = transform.Find(@"bg/Image (2)").gameObject.GetComponent<UnityEngine.UI.Image>();
        // SetAction takes the virtual handler as a delegate, so a subclass override is what runs
        // on click.
        BtnAnimationBase iConnect_Button_Type = detail.Connect_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iConnect_Button_Type.SetType(BtnType.NONE);
        iConnect_Button_Type.SetAction(OnConnect_Button);
        BtnAnimationBase iS_CloseButton_Type = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_CloseButton_Type.SetType(BtnType.STATIC);
        iS_CloseButton_Type.SetAction(OnS_CloseButton);
    }
    public virtual void InitUI() {
   
    }
    public virtual void OnConnect_Button() { }
    /// <summary>
    /// This is the default close. A subclass that overrides it must call ClosePanel itself, or call
    /// base, for the panel to close.
    /// </summary>
    public virtual void OnS_CloseButton() {
    UI.Instance.ClosePanel(true,false);    }

}
