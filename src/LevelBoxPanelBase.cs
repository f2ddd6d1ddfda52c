using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI config:LevelBox
/// </summary>
public class LevelBoxPanelBase : BasePanel
{
    public LevelBoxPanelDetail detail = new LevelBoxPanelDetail();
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
        detail.UnclaimedIcon_Image = transform.Find("Unclaimed/UnclaimedIcon").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.TitleIcon_Image = transform.Find("Unclaimed/TitleIcon").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.ChestsIcon_Image = transform.Find("Unclaimed/ChestsIcon").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.UnclaimedTitle_Text = transform.Find("Unclaimed/UnclaimedTitle").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.UnclaimedTitle_Shadow = transform.Find("Unclaimed/UnclaimedTitle").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.UnclaimedTitle_ContentSizeFitter = transform.Find("Unclaimed/UnclaimedTitle").gameObject.GetComponent<UnityEngine.UI.ContentSizeFitter>();
        detail.UnclaimedContinueText_Text = transform.Find("Unclaimed/S_BtnUnclaimedContinue/UnclaimedContinueText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.UnclaimedContinueText_Shadow = transform.Find("Unclaimed/S_BtnUnclaimedContinue/UnclaimedContinueText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.S_BtnUnclaimedContinue_Image = transform.Find("Unclaimed/S_BtnUnclaimedContinue").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_BtnUnclaimedContinue_Button = transform.Find("Unclaimed/S_BtnUnclaimedContinue").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Info_Text = transform.Find("Unclaimed/Info").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.Unclaimed_Image = transform.Find("Unclaimed").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.PropIcon_Image = transform.Find("Claimed/Prop/PropItem/PropIcon").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.PropCount_Text = transform.Find("Claimed/Prop/PropItem/PropCount").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.PropItem_Image = transform.Find("Claimed/Prop/PropItem").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.PropItem_Button = transform.Find("Claimed/Prop/PropItem").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Prop_GridLayoutGroup = transform.Find("Claimed/Prop").gameObject.GetComponent<UnityEngine.UI.GridLayoutGroup>();
        detail.ClaimedContinueText_Text = transform.Find("Claimed/S_BtnClaimedContinue/ClaimedContinueText").gameObject.GetComponent<UnityEngine.UI.Text>();
        detail.ClaimedContinueText_Shadow = transform.Find("Claimed/S_BtnClaimedContinue/ClaimedContinueText").gameObject.GetComponent<UnityEngine.UI.Shadow>();
        detail.S_BtnClaimedContinue_Image = transform.Find("Claimed/S_BtnClaimedContinue").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_BtnClaimedContinue_Button = transform.Find("Claimed/S_BtnClaimedContinue").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.S_BtnClaimedClose_Image = transform.Find("Claimed/S_BtnClaimedClose").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.S_BtnClaimedClose_Button = transform.Find("Claimed/S_BtnClaimedClose").gameObject.GetComponent<UnityEngine.UI.Button>();
        detail.Claimed_Image = transform.Find("Claimed").gameObject.GetComponent<UnityEngine.UI.Image>();
        detail.SpineGameObjectfx_guanka_baoxiang_SkeletonAnimation = transform.Find("fx_guanka_baoxiang/Spine GameObject (fx_guanka_baoxiang)").gameObject.GetComponent<Spine.Unity.SkeletonAnimation>();
        #endregion

        #region event method

        BtnAnimationBase animation1 = detail.S_BtnUnclaimedContinue_Button.gameObject.AddComponent<BtnAnimationBase>();
        animation1.SetType(BtnType.STATIC);
        animation1.SetAction(OnS_BtnUnclaimedContinue);

        BtnAnimationBase animation2 = detail.PropItem_Button.gameObject.AddComponent<BtnAnimationBase>();
        animation2.SetType(BtnType.NONE);
        animation2.SetAction(OnPropItem);

        BtnAnimationBase animation3 = detail.S_BtnClaimedContinue_Button.gameObject.AddComponent<BtnAnimationBase>();
        animation3.SetType(BtnType.STATIC);
        animation3.SetAction(OnS_BtnClaimedContinue);

        BtnAnimationBase animation4 = detail.S_BtnClaimedClose_Button.gameObject.AddComponent<BtnAnimationBase>();
        animation4.SetType(BtnType.STATIC);
        animation4.SetAction(OnS_BtnClaimedClose);

        #endregion
    }
	
    #region auto generate event method
    public virtual void InitUI()
    {

    }
    /// <summary>
    /// 点击事件
    /// </summary>
    public virtual void OnS_BtnUnclaimedContinue()
    {

    }
    /// <summary>
    /// 点击事件
    /// </summary>
    public virtual void OnPropItem()
    {

    }
    /// <summary>
    /// 点击事件
    /// </summary>
    public virtual void OnS_BtnClaimedContinue()
    {

    }
    /// <summary>
    /// 点击事件
    /// </summary>
    public virtual void OnS_BtnClaimedClose()
    {

    }
    #endregion
}
/// <summary>
/// UI config: LevelBox
/// </summary>
public class LevelBoxPanelDetail
{
    /// <summary>
    /// UI path: UnclaimedIcon
    /// </summary>
    public UnityEngine.UI.Image UnclaimedIcon_Image;
    /// <summary>
    /// UI path: TitleIcon
    /// </summary>
    public UnityEngine.UI.Image TitleIcon_Image;
    /// <summary>
    /// UI path: ChestsIcon
    /// </summary>
    public UnityEngine.UI.Image ChestsIcon_Image;
    /// <summary>
    /// UI path: UnclaimedTitle
    /// </summary>
    public UnityEngine.UI.Text UnclaimedTitle_Text;
    /// <summary>
    /// UI path: UnclaimedTitle
    /// </summary>
    public UnityEngine.UI.Shadow UnclaimedTitle_Shadow;
    /// <summary>
    /// UI path: UnclaimedTitle
    /// </summary>
    public UnityEngine.UI.ContentSizeFitter UnclaimedTitle_ContentSizeFitter;
    /// <summary>
    /// UI path: UnclaimedContinueText
    /// </summary>
    public UnityEngine.UI.Text UnclaimedContinueText_Text;
    /// <summary>
    /// UI path: UnclaimedContinueText
    /// </summary>
    public UnityEngine.UI.Shadow UnclaimedContinueText_Shadow;
    /// <summary>
    /// UI path: S_BtnUnclaimedContinue
    /// </summary>
    public UnityEngine.UI.Image S_BtnUnclaimedContinue_Image;
    /// <summary>
    /// UI path: S_BtnUnclaimedContinue
    /// </summary>
    public UnityEngine.UI.Button S_BtnUnclaimedContinue_Button;
    /// <summary>
    /// UI path: Info
    /// </summary>
    public UnityEngine.UI.Text Info_Text;
    /// <summary>
    /// UI path: Unclaimed
    /// </summary>
    public UnityEngine.UI.Image Unclaimed_Image;
    /// <summary>
    /// UI path: PropIcon
    /// </summary>
    public UnityEngine.UI.Image PropIcon_Image;
    /// <summary>
    /// UI path: PropCount
    /// </summary>
    public UnityEngine.UI.Text PropCount_Text;
    /// <summary>
    /// UI path: PropItem
    /// </summary>
    public UnityEngine.UI.Image PropItem_Image;
    /// <summary>
    /// UI path: PropItem
    /// </summary>
    public UnityEngine.UI.Button PropItem_Button;
    /// <summary>
    /// UI path: Prop
    /// </summary>
    public UnityEngine.UI.GridLayoutGroup Prop_GridLayoutGroup;
    /// <summary>
    /// UI path: ClaimedContinueText
    /// </summary>
    public UnityEngine.UI.Text ClaimedContinueText_Text;
    /// <summary>
    /// UI path: ClaimedContinueText
    /// </summary>
    public UnityEngine.UI.Shadow ClaimedContinueText_Shadow;
    /// <summary>
    /// UI path: S_BtnClaimedContinue
    /// </summary>
    public UnityEngine.UI.Image S_BtnClaimedContinue_Image;
    /// <summary>
    /// UI path: S_BtnClaimedContinue
    /// </summary>
    public UnityEngine.UI.Button S_BtnClaimedContinue_Button;
    /// <summary>
    /// UI path: S_BtnClaimedClose
    /// </summary>
    public UnityEngine.UI.Image S_BtnClaimedClose_Image;
    /// <summary>
    /// UI path: S_BtnClaimedClose
    /// </summary>
    public UnityEngine.UI.Button S_BtnClaimedClose_Button;
    /// <summary>
    /// UI path: Claimed
    /// </summary>
    public UnityEngine.UI.Image Claimed_Image;
    /// <summary>
    /// UI path: Spine GameObject (fx_guanka_baoxiang)
    /// </summary>
    public Spine.Unity.SkeletonAnimation SpineGameObjectfx_guanka_baoxiang_SkeletonAnimation;
}
