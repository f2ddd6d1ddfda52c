/*
 * Fills detail with the text element under Panel/bg and the two background images, then calls the
 * overridable InitUI from Start. A missing path throws, is logged and skips InitUI. No buttons are
 * registered.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

public class ReadyWinPanelBase : BasePanel {
    public ReadyWinPanelDetail detail;
    private void Start() {
        try{
            SetAllMemberValue();
            InitUI();
        }catch(System.Exception e){
            Debug.LogError("UI error :" + e);
        }            
    }
    /// <summary>
    /// Lookups run child-first, but the order does not matter, because each path is resolved from
    /// this transform on its own.
    /// </summary>
    public void SetAllMemberValue() {
        detail.CELEBRATION_Text = transform.Find(@"Panel/bg/CELEBRATION").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.CELEBRATION_Shadow = transform.Find(@"Panel/bg/CELEBRATION").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.CELEBRATION_ContentSizeFitter = transform.Find(@"Panel/bg/CELEBRATION").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.bg_Image = transform.Find(@"Panel/bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Panel_Image = transform.Find(@"Panel").gameObject.GetComponent<UnityEngine.UI.Image>();
    }
    public virtual void InitUI() {
   
    }

}
