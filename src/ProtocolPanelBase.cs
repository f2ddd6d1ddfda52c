using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI config:Protocol
/// </summary>
public class ProtocolPanelBase : BasePanel
{
    public ProtocolPanelDetail detail;
    /// <summary>
    /// default is auto invoke 
    /// </summary>
    private void Start()
    {
        try
        {
            SetAllMemberValue();
            InitUI();
        }
        catch (System.Exception e)
        {
            Debug.LogError($"UI error :{e}");
        }

    }

    /// <summary>
    /// Auto generated code by custom tool,don,t modified it!
    /// </summary>
    public void SetAllMemberValue()
    {
        #region member value
        detail.titleImage_Image = transform.Find("bgImage/titleImage").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.tiltle_Text = transform.Find("bgImage/tiltle").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.tiltle_Shadow = transform.Find("bgImage/tiltle").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.floorImage_Image = transform.Find("bgImage/floorImage").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.floorImage2_Image = transform.Find("bgImage/floorImage2").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Content_Text = transform.Find("bgImage/Select1ScrollView/Viewport/Content").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Content_ContentSizeFitter = transform.Find("bgImage/Select1ScrollView/Viewport/Content").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Viewport_Mask = transform.Find("bgImage/Select1ScrollView/Viewport").gameObject.GetComponent<UnityEngine.UI.Mask>();
        detail.Viewport_Image = transform.Find("bgImage/Select1ScrollView/Viewport").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Select1ScrollView_ScrollRect = transform.Find("bgImage/Select1ScrollView").gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
        detail.Select1ScrollView_Image = transform.Find("bgImage/Select1ScrollView").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Content_Text = transform.Find("bgImage/Select2ScrollView/Viewport/Content").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Content_ContentSizeFitter = transform.Find("bgImage/Select2ScrollView/Viewport/Content").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.Viewport_Mask = transform.Find("bgImage/Select2ScrollView/Viewport").gameObject.GetComponent<UnityEngine.UI.Mask>();
        detail.Viewport_Image = transform.Find("bgImage/Select2ScrollView/Viewport").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Select2ScrollView_ScrollRect = transform.Find("bgImage/Select2ScrollView").gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
        detail.Select2ScrollView_Image = transform.Find("bgImage/Select2ScrollView").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.bgImage_Image = transform.Find("bgImage").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.select1Bg_Image = transform.Find("select1Bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.select2Bg_Image = transform.Find("select2Bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.select1Text_Text = transform.Find("select1Text").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.select2Text_Text = transform.Find("select2Text").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.select1Checkmark_Image = transform.Find("select1Toggle/select1Background/select1Checkmark").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.select1Background_Image = transform.Find("select1Toggle/select1Background").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.select1Toggle_Toggle = transform.Find("select1Toggle").gameObject.GetComponent<UnityEngine.UI.Toggle>();
        detail.select2Checkmark_Image = transform.Find("select2Toggle/select2Background/select2Checkmark").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.select2Background_Image = transform.Find("select2Toggle/select2Background").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.select2Toggle_Toggle = transform.Find("select2Toggle").gameObject.GetComponent<UnityEngine.UI.Toggle>();
        detail.OKText_Text = transform.Find("OKButton/OKText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.OKButton_Image = transform.Find("OKButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.OKButton_Button = transform.Find("OKButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.S_CloseButton_Image = transform.Find("S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find("S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        #endregion

        #region event method

        BtnAnimationBase animation1 = detail.OKButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        animation1.SetType(BtnType.NONE);
        animation1.SetAction(OnOKButton);

        BtnAnimationBase animation2 = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        animation2.SetType(BtnType.STATIC);
        animation2.SetAction(OnS_CloseButton);

        #endregion
    }
	
    #region auto generate event method
    public virtual void InitUI()
    {

    }
    /// <summary>
    /// 点击事件
    /// </summary>
    public virtual void OnOKButton()
    {

    }
    /// <summary>
    /// 点击事件
    /// </summary>
    public virtual void OnS_CloseButton()
    {
        UI.Instance.ClosePanel(true,false,false);
    }
    #endregion
}
/// <summary>
/// UI config: Protocol
/// </summary>
public class ProtocolPanelDetail
{
    /// <summary>
    /// UI path: titleImage
    /// </summary>
    public UnityEngine.UI.Image titleImage_Image;
    /// <summary>
    /// UI path: tiltle
    /// </summary>
    public UnityEngine.UI.Text tiltle_Text;
    /// <summary>
    /// UI path: tiltle
    /// </summary>
    public UnityEngine.UI.Shadow tiltle_Shadow;
    /// <summary>
    /// UI path: floorImage
    /// </summary>
    public UnityEngine.UI.Image floorImage_Image;
    /// <summary>
    /// UI path: floorImage2
    /// </summary>
    public UnityEngine.UI.Image floorImage2_Image;
    /// <summary>
    /// UI path: Content
    /// </summary>
    public UnityEngine.UI.Text Content_Text;
    /// <summary>
    /// UI path: Content
    /// </summary>
    public UnityEngine.UI.ContentSizeFitter Content_ContentSizeFitter;
    /// <summary>
    /// UI path: Viewport
    /// </summary>
    public UnityEngine.UI.Mask Viewport_Mask;
    /// <summary>
    /// UI path: Viewport
    /// </summary>
    public UnityEngine.UI.Image Viewport_Image;
    /// <summary>
    /// UI path: Select1ScrollView
    /// </summary>
    public UnityEngine.UI.ScrollRect Select1ScrollView_ScrollRect;
    /// <summary>
    /// UI path: Select1ScrollView
    /// </summary>
    public UnityEngine.UI.Image Select1ScrollView_Image;
    /// <summary>
    /// UI path: Select2ScrollView
    /// </summary>
    public UnityEngine.UI.ScrollRect Select2ScrollView_ScrollRect;
    /// <summary>
    /// UI path: Select2ScrollView
    /// </summary>
    public UnityEngine.UI.Image Select2ScrollView_Image;
    /// <summary>
    /// UI path: bgImage
    /// </summary>
    public UnityEngine.UI.Image bgImage_Image;
    /// <summary>
    /// UI path: select1Bg
    /// </summary>
    public UnityEngine.UI.Image select1Bg_Image;
    /// <summary>
    /// UI path: select2Bg
    /// </summary>
    public UnityEngine.UI.Image select2Bg_Image;
    /// <summary>
    /// UI path: select1Text
    /// </summary>
    public UnityEngine.UI.Text select1Text_Text;
    /// <summary>
    /// UI path: select2Text
    /// </summary>
    public UnityEngine.UI.Text select2Text_Text;
    /// <summary>
    /// UI path: select1Checkmark
    /// </summary>
    public UnityEngine.UI.Image select1Checkmark_Image;
    /// <summary>
    /// UI path: select1Background
    /// </summary>
    public UnityEngine.UI.Image select1Background_Image;
    /// <summary>
    /// UI path: select1Toggle
    /// </summary>
    public UnityEngine.UI.Toggle select1Toggle_Toggle;
    /// <summary>
    /// UI path: select2Checkmark
    /// </summary>
    public UnityEngine.UI.Image select2Checkmark_Image;
    /// <summary>
    /// UI path: select2Background
    /// </summary>
    public UnityEngine.UI.Image select2Background_Image;
    /// <summary>
    /// UI path: select2Toggle
    /// </summary>
    public UnityEngine.UI.Toggle select2Toggle_Toggle;
    /// <summary>
    /// UI path: OKText
    /// </summary>
    public UnityEngine.UI.Text OKText_Text;
    /// <summary>
    /// UI path: OKButton
    /// </summary>
    public UnityEngine.UI.Image OKButton_Image;
    /// <summary>
    /// UI path: OKButton
    /// </summary>
    public UnityEngine.UI.Button OKButton_Button;
    /// <summary>
    /// UI path: S_CloseButton
    /// </summary>
    public UnityEngine.UI.Image S_CloseButton_Image;
    /// <summary>
    /// UI path: S_CloseButton
    /// </summary>
    public UnityEngine.UI.Button S_CloseButton_Button;
}
