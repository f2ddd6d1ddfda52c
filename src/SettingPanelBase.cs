/*
 * Binds a settings dialog: a titled background, two Scrollbar controls each with on/off labels and
 * a button, a close button and a connect button. Start fills detail by path lookup and then calls
 * InitUI, so overrides see the filled references. Any missing path throws and is logged, which
 * leaves the later fields and InitUI undone. Four buttons each get a new BtnAnimationBase with a
 * type and a callback. Only the close handler has a default action; the others are empty.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class SettingPanelBase : BasePanel {
    public SettingPanelDetail detail;
    /// <summary>
    /// Catching here turns a broken hierarchy into a single logged error. The panel then stays
    /// partly bound with no button callbacks attached, because registration happens at the very end
    /// of SetAllMemberValue.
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
        detail.Image_Image = transform.Find(@"Panel/bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Image_Image = transform.Find(@"Panel/bg/Titlebg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        // Each text node fills three fields (Text, Shadow, ContentSizeFitter) from the same path.
        // The Find is repeated rather than cached, so a path rename must be applied to all three
        // lines.
        detail.Setting_Set_Text = transform.Find(@"Panel/bg/Titlebg/Setting_Set").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Setting_Set_Shadow = transform.Find(@"Panel/bg/Titlebg/Setting_Set").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Setting_Set_ContentSizeFitter = transform.Find(@"Panel/bg/Titlebg/Setting_Set").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Titlebg_Image = transform.Find(@"Panel/bg/Titlebg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.line_Image = transform.Find(@"Panel/bg/line").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Setting_On_Text = transform.Find(@"Panel/bg/Scrollbar_Music/Setting_On").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Setting_On_Shadow = transform.Find(@"Panel/bg/Scrollbar_Music/Setting_On").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Setting_On_ContentSizeFitter = transform.Find(@"Panel/bg/Scrollbar_Music/Setting_On").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Setting_Off_Text = transform.Find(@"Panel/bg/Scrollbar_Music/Setting_Off").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Setting_Off_Shadow = transform.Find(@"Panel/bg/Scrollbar_Music/Setting_Off").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Setting_Off_ContentSizeFitter = transform.Find(@"Panel/bg/Scrollbar_Music/Setting_Off").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        // The button's own Image and its child's Image go into separate fields,
        // S_Muisc_Button_Image and S_Muisc_Button_Image_Image. Find matches names exactly, so
        // every path segment must equal the node's name in the hierarchy.
        detail.S_Muisc_Button_Image_Image = transform.Find(@"Panel/bg/Scrollbar_Music/S_Muisc_Button/S_Muisc_Button_Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_Muisc_Button_Button = transform.Find(@"Panel/bg/Scrollbar_Music/S_Muisc_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.S_Muisc_Button_Image = transform.Find(@"Panel/bg/Scrollbar_Music/S_Muisc_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Scrollbar_Music_Image = transform.Find(@"Panel/bg/Scrollbar_Music").gameObject.GetComponent<UnityEngine.UI.Image>();
        // The Scrollbar component sits on the same node as its Image. This base only stores it and
        // registers no value-change listener, so any reaction to its value has to be added
        // elsewhere, for example in an InitUI override.
        detail.Scrollbar_Music_Scrollbar = transform.Find(@"Panel/bg/Scrollbar_Music").gameObject.GetComponent<UnityEngine.UI.Scrollbar>();
        detail.Setting_Off_Text = transform.Find(@"Panel/bg/Scrollbar_Sound/Setting_Off").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Setting_Off_Shadow = transform.Find(@"Panel/bg/Scrollbar_Sound/Setting_Off").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Setting_Off_ContentSizeFitter = transform.Find(@"Panel/bg/Scrollbar_Sound/Setting_Off").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Setting_On_Text = transform.Find(@"Panel/bg/Scrollbar_Sound/Setting_On").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Setting_On_Shadow = transform.Find(@"Panel/bg/Scrollbar_Sound/Setting_On").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Setting_On_ContentSizeFitter = transform.Find(@"Panel/bg/Scrollbar_Sound/Setting_On").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.S_Sound_Button_Image_Image = transform.Find(@"Panel/bg/Scrollbar_Sound/S_Sound_Button/S_Sound_Button_Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_Sound_Button_Button = transform.Find(@"Panel/bg/Scrollbar_Sound/S_Sound_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.S_Sound_Button_Image = transform.Find(@"Panel/bg/Scrollbar_Sound/S_Sound_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Scrollbar_Sound_Image = transform.Find(@"Panel/bg/Scrollbar_Sound").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Scrollbar_Sound_Scrollbar = transform.Find(@"Panel/bg/Scrollbar_Sound").gameObject.GetComponent<UnityEngine.UI.Scrollbar>();
        detail.S_CloseButton_Image = transform.Find(@"Panel/bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find(@"Panel/bg/S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Setting_Connect_Text = transform.Find(@"Panel/bg/Connect_Button/Setting_Connect").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Setting_Connect_Shadow = transform.Find(@"Panel/bg/Connect_Button/Setting_Connect").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Setting_Connect_ContentSizeFitter = transform.Find(@"Panel/bg/Connect_Button/Setting_Connect").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Connect_Button_Image = transform.Find(@"Panel/bg/Connect_Button").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Connect_Button_Button = transform.Find(@"Panel/bg/Connect_Button").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.MusicText_Text = transform.Find(@"Panel/bg/MusicText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.MusicText_Shadow = transform.Find(@"Panel/bg/MusicText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.MusicText_ContentSizeFitter = transform.Find(@"Panel/bg/MusicText").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.SoundText_Text = transform.Find(@"Panel/bg/SoundText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.SoundText_Shadow = transform.Find(@"Panel/bg/SoundText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.SoundText_ContentSizeFitter = transform.Find(@"Panel/bg/SoundText").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.bg_Image = transform.Find(@"Panel/bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Panel_Image = transform.Find(@"Panel").gameObject.GetComponent<UnityEngine.UI.Image>();
        // Registration comes after every lookup, so the button fields in detail are set before
        // they are used. Each AddComponent adds a new component, so this method must run only
        // once. Delegates made from the virtual handlers dispatch to subclass overrides.
        BtnAnimationBase iS_Muisc_Button_Type = detail.S_Muisc_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_Muisc_Button_Type.SetType(BtnType.STATIC);
        iS_Muisc_Button_Type.SetAction(OnS_Muisc_Button);
        BtnAnimationBase iS_Sound_Button_Type = detail.S_Sound_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_Sound_Button_Type.SetType(BtnType.STATIC);
        iS_Sound_Button_Type.SetAction(OnS_Sound_Button);
        BtnAnimationBase iS_CloseButton_Type = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        iS_CloseButton_Type.SetType(BtnType.STATIC);
        iS_CloseButton_Type.SetAction(OnS_CloseButton);
        // The connect button alone uses NONE; the other three buttons use STATIC.
        BtnAnimationBase iConnect_Button_Type = detail.Connect_Button_Button.gameObject.AddComponent<BtnAnimationBase>();
        iConnect_Button_Type.SetType(BtnType.NONE);
        iConnect_Button_Type.SetAction(OnConnect_Button);
    }
    /// <summary>
    /// Empty in the base; it runs only after binding succeeds.
    /// </summary>
    public virtual void InitUI() {
   
    }
    /// <summary>
    /// Empty hooks for the music and sound buttons; the code here changes no volume or scrollbar
    /// state when they are pressed.
    /// </summary>
    public virtual void OnS_Muisc_Button() { }
    public virtual void OnS_Sound_Button() { }
    /// <summary>
    /// The default close action goes through the shared UI singleton. An override that replaces it
    /// without calling base no longer closes anything.
    /// </summary>
    public virtual void OnS_CloseButton() {
    UI.Instance.ClosePanel(true,false);    }
    

    public virtual void OnConnect_Button() { }

}
