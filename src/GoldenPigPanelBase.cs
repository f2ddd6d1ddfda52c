using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI config:GoldenPig
/// </summary>
public class GoldenPigPanelBase : BasePanel
{
    public GoldenPigPanelDetail detail;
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
        detail.SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation = transform.Find("Bg/fx_jinzhu_goumai_anim/Spine GameObject (fx_jinzhu_goumai)").gameObject.GetComponent<Spine.Unity.SkeletonAnimation>();
        detail.Unclaimed_Image = transform.Find("Bg/BtnBuy/Unclaimed").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.claimed_Image = transform.Find("Bg/BtnBuy/claimed").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Rmb_Text = transform.Find("Bg/BtnBuy/Rmb").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.NoRmb_Text = transform.Find("Bg/BtnBuy/NoRmb").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.BtnBuy_Image = transform.Find("Bg/BtnBuy").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.BtnBuy_Button = transform.Find("Bg/BtnBuy").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Image_Image = transform.Find("Bg/Image").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Title_Text = transform.Find("Bg/Title").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Title_Shadow = transform.Find("Bg/Title").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Info1_Text = transform.Find("Bg/Info1").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Info1_Shadow = transform.Find("Bg/Info1").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.BtnClose_Image = transform.Find("Bg/BtnClose").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.BtnClose_Button = transform.Find("Bg/BtnClose").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Info2_Text = transform.Find("Bg/Info2").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Info2_Shadow = transform.Find("Bg/Info2").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Backgrond_Image = transform.Find("Bg/Gold/Backgrond").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.Icon_Image = transform.Find("Bg/Gold/Icon").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.GoldCount_Text = transform.Find("Bg/Gold/GoldCount").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.GoldCount_Shadow = transform.Find("Bg/Gold/GoldCount").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.Bg_Image = transform.Find("Bg").gameObject.GetComponent<UnityEngine.UI.Image>();
        #endregion

        #region event method

        BtnAnimationBase animation1 = detail.BtnBuy_Button.gameObject.AddComponent<BtnAnimationBase>();
        animation1.SetType(BtnType.NONE);
        animation1.SetAction(OnBtnBuy);

        BtnAnimationBase animation2 = detail.BtnClose_Button.gameObject.AddComponent<BtnAnimationBase>();
        animation2.SetType(BtnType.NONE);
        animation2.SetAction(OnBtnClose);

        #endregion
    }
	
    #region auto generate event method
    public virtual void InitUI()
    {

    }
    /// <summary>
    /// 点击事件
    /// </summary>
    public virtual void OnBtnBuy()
    {

    }
    /// <summary>
    /// 点击事件
    /// </summary>
    public virtual void OnBtnClose()
    {

    }
    #endregion
}
/// <summary>
/// UI config: GoldenPig
/// </summary>
public class GoldenPigPanelDetail
{
    /// <summary>
    /// UI path: Spine GameObject (fx_jinzhu_goumai)
    /// </summary>
    public Spine.Unity.SkeletonAnimation SpineGameObjectfx_jinzhu_goumai_SkeletonAnimation;
    /// <summary>
    /// UI path: Unclaimed
    /// </summary>
    public UnityEngine.UI.Image Unclaimed_Image;
    /// <summary>
    /// UI path: claimed
    /// </summary>
    public UnityEngine.UI.Image claimed_Image;
    /// <summary>
    /// UI path: Rmb
    /// </summary>
    public UnityEngine.UI.Text Rmb_Text;
    /// <summary>
    /// UI path: NoRmb
    /// </summary>
    public UnityEngine.UI.Text NoRmb_Text;
    /// <summary>
    /// UI path: BtnBuy
    /// </summary>
    public UnityEngine.UI.Image BtnBuy_Image;
    /// <summary>
    /// UI path: BtnBuy
    /// </summary>
    public UnityEngine.UI.Button BtnBuy_Button;
    /// <summary>
    /// UI path: Image
    /// </summary>
    public UnityEngine.UI.Image Image_Image;
    /// <summary>
    /// UI path: Title
    /// </summary>
    public UnityEngine.UI.Text Title_Text;
    /// <summary>
    /// UI path: Title
    /// </summary>
    public UnityEngine.UI.Shadow Title_Shadow;
    /// <summary>
    /// UI path: Info1
    /// </summary>
    public UnityEngine.UI.Text Info1_Text;
    /// <summary>
    /// UI path: Info1
    /// </summary>
    public UnityEngine.UI.Shadow Info1_Shadow;
    /// <summary>
    /// UI path: BtnClose
    /// </summary>
    public UnityEngine.UI.Image BtnClose_Image;
    /// <summary>
    /// UI path: BtnClose
    /// </summary>
    public UnityEngine.UI.Button BtnClose_Button;
    /// <summary>
    /// UI path: Info2
    /// </summary>
    public UnityEngine.UI.Text Info2_Text;
    /// <summary>
    /// UI path: Info2
    /// </summary>
    public UnityEngine.UI.Shadow Info2_Shadow;
    /// <summary>
    /// UI path: Backgrond
    /// </summary>
    public UnityEngine.UI.Image Backgrond_Image;
    /// <summary>
    /// UI path: Icon
    /// </summary>
    public UnityEngine.UI.Image Icon_Image;
    /// <summary>
    /// UI path: GoldCount
    /// </summary>
    public UnityEngine.UI.Text GoldCount_Text;
    /// <summary>
    /// UI path: GoldCount
    /// </summary>
    public UnityEngine.UI.Shadow GoldCount_Shadow;
    /// <summary>
    /// UI path: Bg
    /// </summary>
    public UnityEngine.UI.Image Bg_Image;
}
