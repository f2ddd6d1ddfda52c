using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI config:PrimaryPackage
/// </summary>
public class PrimaryPackagePanelBase : BasePanel
{
    public PrimaryPackagePanelDetail detail = new PrimaryPackagePanelDetail();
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
        detail.CanOnlyGet_Text = transform.Find("bgImage/CanOnlyGet").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Text1_Text = transform.Find("bgImage/Text1").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Text1_Text = transform.Find("bgImage/Text (1)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Text2_Text = transform.Find("bgImage/Text (2)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Text3_Text = transform.Find("bgImage/Text (3)").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.bgImage_Image = transform.Find("bgImage").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Image = transform.Find("S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_CloseButton_Button = transform.Find("S_CloseButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.BuyText_Text = transform.Find("BuyButton/BuyText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.DiscountText_Text = transform.Find("BuyButton/DiscountImage/DiscountText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.DiscountText_Shadow = transform.Find("BuyButton/DiscountImage/DiscountText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.DiscountImage_Image = transform.Find("BuyButton/DiscountImage").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.BuyButton_Image = transform.Find("BuyButton").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.BuyButton_Button = transform.Find("BuyButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.fx_ui_tubiao_light_SkeletonGraphic = transform.Find("fx_ui_tubiao_light").gameObject.GetComponent<Spine.Unity.SkeletonGraphic>();
        detail.Text_Text = transform.Find("Coins/Text").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Text_Shadow = transform.Find("Coins/Text").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Coins_Image = transform.Find("Coins").gameObject.GetComponent<UnityEngine.UI.Image>();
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
/// UI config: PrimaryPackage
/// </summary>
public class PrimaryPackagePanelDetail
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
    /// UI path: CanOnlyGet
    /// </summary>
    public UnityEngine.UI.Text CanOnlyGet_Text;
    /// <summary>
    /// UI path: Text (1)
    /// </summary>
    public UnityEngine.UI.Text Text1_Text;
    /// <summary>
    /// UI path: Text (2)
    /// </summary>
    public UnityEngine.UI.Text Text2_Text;
    /// <summary>
    /// UI path: Text (3)
    /// </summary>
    public UnityEngine.UI.Text Text3_Text;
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
    /// UI path: DiscountText
    /// </summary>
    public UnityEngine.UI.Text DiscountText_Text;
    /// <summary>
    /// UI path: DiscountText
    /// </summary>
    public UnityEngine.UI.Shadow DiscountText_Shadow;
    /// <summary>
    /// UI path: DiscountImage
    /// </summary>
    public UnityEngine.UI.Image DiscountImage_Image;
    /// <summary>
    /// UI path: BuyButton
    /// </summary>
    public UnityEngine.UI.Image BuyButton_Image;
    /// <summary>
    /// UI path: BuyButton
    /// </summary>
    public UnityEngine.UI.Button BuyButton_Button;
    /// <summary>
    /// UI path: fx_ui_tubiao_light
    /// </summary>
    public Spine.Unity.SkeletonGraphic fx_ui_tubiao_light_SkeletonGraphic;
    /// <summary>
    /// UI path: Text
    /// </summary>
    public UnityEngine.UI.Text Text_Text;
    /// <summary>
    /// UI path: Text
    /// </summary>
    public UnityEngine.UI.Shadow Text_Shadow;
    /// <summary>
    /// UI path: Coins
    /// </summary>
    public UnityEngine.UI.Image Coins_Image;
}
