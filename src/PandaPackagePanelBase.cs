using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI config:PandaPackage
/// </summary>
public class PandaPackagePanelBase : BasePanel
{
    public PandaPackagePanelDetail detail;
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
        detail.NOOriginalPrice_Image = transform.Find("bgImage/OriginalPriceText/NOOriginalPrice").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.OriginalPriceText_Text = transform.Find("bgImage/OriginalPriceText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.bgImage_Image = transform.Find("bgImage").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Image = transform.Find("S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find("S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.BuyText_Text = transform.Find("BuyButton/BuyText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.BuyButton_Image = transform.Find("BuyButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.BuyButton_Button = transform.Find("BuyButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.NOADSText_SkeletonGraphic = transform.Find("NOADS/NOADSText").gameObject.GetComponent<Spine.Unity.SkeletonGraphic>();
        #endregion

        #region event method

        BtnAnimationBase animation1 = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        animation1.SetType(BtnType.STATIC);
        animation1.SetAction(OnS_CloseButton);

        BtnAnimationBase animation2 = detail.BuyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        animation2.SetType(BtnType.NONE);
        animation2.SetAction(OnBuyButton);

        #endregion
    }
	
    #region auto generate event method
    public virtual void InitUI()
    {

    }
    /// <summary>
    /// 点击事件
    /// </summary>
    public virtual void OnS_CloseButton()
    {
        UI.Instance.ClosePanel(true,false,false);
    }
    /// <summary>
    /// 点击事件
    /// </summary>
    public virtual void OnBuyButton()
    {

    }
    #endregion
}
/// <summary>
/// UI config: PandaPackage
/// </summary>
public class PandaPackagePanelDetail
{
    /// <summary>
    /// UI path: NOOriginalPrice
    /// </summary>
    public UnityEngine.UI.Image NOOriginalPrice_Image;
    /// <summary>
    /// UI path: OriginalPriceText
    /// </summary>
    public UnityEngine.UI.Text OriginalPriceText_Text;
    /// <summary>
    /// UI path: bgImage
    /// </summary>
    public UnityEngine.UI.Image bgImage_Image;
    /// <summary>
    /// UI path: S_CloseButton
    /// </summary>
    public UnityEngine.UI.Image S_CloseButton_Image;
    /// <summary>
    /// UI path: S_CloseButton
    /// </summary>
    public UnityEngine.UI.Button S_CloseButton_Button;
    /// <summary>
    /// UI path: BuyText
    /// </summary>
    public UnityEngine.UI.Text BuyText_Text;
    /// <summary>
    /// UI path: BuyButton
    /// </summary>
    public UnityEngine.UI.Image BuyButton_Image;
    /// <summary>
    /// UI path: BuyButton
    /// </summary>
    public UnityEngine.UI.Button BuyButton_Button;
    /// <summary>
    /// UI path: NOADSText
    /// </summary>
    public Spine.Unity.SkeletonGraphic NOADSText_SkeletonGraphic;
}
