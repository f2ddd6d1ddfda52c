/*
 * Looks up one text element and the background under bg, stores their components in detail, then
 * calls the overridable InitUI. Start logs and stops on any lookup failure, and no buttons are
 * wired.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class ReadyGoPanelBase : BasePanel {
    public ReadyGoPanelDetail detail;
    private void Start() {
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    public void SetAllMemberValue() {
        detail.TextMeshProUGUI_Text = transform.Find(@"bg/TextMeshProUGUI").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.TextMeshProUGUI_Shadow = transform.Find(@"bg/TextMeshProUGUI").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.TextMeshProUGUI_ContentSizeFitter = transform.Find(@"bg/TextMeshProUGUI").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.bg_Image = transform.Find(@"bg").gameObject.GetComponent<UnityEngine.UI.Image>();
    }
    /// <summary>
    /// Runs only if every lookup above succeeded.
    /// </summary>
    public virtual void InitUI() {
   
    }

}
