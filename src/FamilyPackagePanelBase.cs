using System;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class FamilyPackagePanelBase : BasePanel
{
    public FamilyPackagePanelDetail detail;

    private void Start()
    {
        try
        {
            SetAllMemberValue();
            InitUI();
        }
        catch (System.Exception exception)
        {
            Debug.LogError("UI error :" + exception);
        }
    }
    public void SetAllMemberValue()
    {
        //Component create
        detail.NOADSText_SkeletonGraphic = transform.Find("Megapage/NOADS/NOADSText").gameObject.GetComponent<SkeletonGraphic>();

        detail.NOOriginalPrice_Image = transform.Find("Megapage/bgImage/OriginalPriceText/NOOriginalPrice").gameObject.GetComponent<Image>();

        detail.OriginalPriceText_Text = transform.Find("Megapage/bgImage/OriginalPriceText").gameObject.GetComponent<Text>();

        detail.Text4_Text = transform.Find("Megapage/bgImage/Text (4)").gameObject.GetComponent<Text>();

        detail.Text5_Text = transform.Find("Megapage/bgImage/Text (5)").gameObject.GetComponent<Text>();

        detail.Text6_Text = transform.Find("Megapage/bgImage/Text (6)").gameObject.GetComponent<Text>();

        detail.Text7_Text = transform.Find("Megapage/bgImage/Text (7)").gameObject.GetComponent<Text>();

        detail.bgImage_Image = transform.Find("Megapage/bgImage").gameObject.GetComponent<Image>();

        detail.Mega_CloseButton_Image = transform.Find("Megapage/Mega_CloseButton").gameObject.GetComponent<Image>();

        detail.Mega_CloseButton_Button = transform.Find("Megapage/Mega_CloseButton").gameObject.GetComponent<Button>();

        detail.BuyText_Text = transform.Find("Megapage/MegaBuyButton/BuyText").gameObject.GetComponent<Text>();

        detail.DiscountText_Text = transform.Find("Megapage/MegaBuyButton/DiscountImage/DiscountText").gameObject.GetComponent<Text>();

        detail.DiscountText_Shadow = transform.Find("Megapage/MegaBuyButton/DiscountImage/DiscountText").gameObject.GetComponent<Shadow>();

        detail.DiscountImage_Image = transform.Find("Megapage/MegaBuyButton/DiscountImage").gameObject.GetComponent<Image>();

        detail.MegaBuyButton_Image = transform.Find("Megapage/MegaBuyButton").gameObject.GetComponent<Image>();

        detail.MegaBuyButton_Button = transform.Find("Megapage/MegaBuyButton").gameObject.GetComponent<Button>();

        detail.fx_ui_tubiao_light1_SkeletonGraphic = transform.Find("Megapage/fx_ui_tubiao_light (1)").gameObject.GetComponent<SkeletonGraphic>();

        detail.Text_Text = transform.Find("Megapage/Coins (1)/Text").gameObject.GetComponent<Text>();

        detail.Text_Shadow = transform.Find("Megapage/Coins (1)/Text").gameObject.GetComponent<Shadow>();

        detail.Coins1_Image = transform.Find("Megapage/Coins (1)").gameObject.GetComponent<Image>();

        detail.FamilyText1_Text = transform.Find("Megapage/FamilyText (1)").gameObject.GetComponent<Text>();

        detail.FamilyText1_Shadow = transform.Find("Megapage/FamilyText (1)").gameObject.GetComponent<Shadow>();

        detail.FamilyText1_ContentSizeFitter = transform.Find("Megapage/FamilyText (1)").gameObject.GetComponent<ContentSizeFitter>();

        detail.Megapage_Image = transform.Find("Megapage").gameObject.GetComponent<Image>();

        detail.BigCoinUI_SkeletonGraphic = transform.Find("BigCoinPage/BigCoinUI").gameObject.GetComponent<SkeletonGraphic>();

        detail.BigCoin_CloseButton_Image = transform.Find("BigCoinPage/BigCoin_CloseButton").gameObject.GetComponent<Image>();

        detail.BigCoin_CloseButton_Button = transform.Find("BigCoinPage/BigCoin_CloseButton").gameObject.GetComponent<Button>();

        detail.BuyText_Text = transform.Find("BigCoinPage/BigCoinBuyButton/BuyText").gameObject.GetComponent<Text>();

        detail.DiscountText_Text = transform.Find("BigCoinPage/BigCoinBuyButton/DiscountImage (1)/DiscountText").gameObject.GetComponent<Text>();

        detail.DiscountText_Shadow = transform.Find("BigCoinPage/BigCoinBuyButton/DiscountImage (1)/DiscountText").gameObject.GetComponent<Shadow>();

        detail.DiscountImage1_Image = transform.Find("BigCoinPage/BigCoinBuyButton/DiscountImage (1)").gameObject.GetComponent<Image>();

        detail.BigCoinBuyButton_Image = transform.Find("BigCoinPage/BigCoinBuyButton").gameObject.GetComponent<Image>();

        detail.BigCoinBuyButton_Button = transform.Find("BigCoinPage/BigCoinBuyButton").gameObject.GetComponent<Button>();

        detail.FamilyText2_Text = transform.Find("BigCoinPage/FamilyText (2)").gameObject.GetComponent<Text>();

        detail.FamilyText2_Shadow = transform.Find("BigCoinPage/FamilyText (2)").gameObject.GetComponent<Shadow>();

        detail.FamilyText2_ContentSizeFitter = transform.Find("BigCoinPage/FamilyText (2)").gameObject.GetComponent<ContentSizeFitter>();

        detail.BigCoinPage_Image = transform.Find("BigCoinPage").gameObject.GetComponent<Image>();

        detail.BoosterUI_SkeletonGraphic = transform.Find("BoosterPage/BoosterUI").gameObject.GetComponent<SkeletonGraphic>();

        detail.NOADSText_SkeletonGraphic = transform.Find("BoosterPage/NOADS/NOADSText").gameObject.GetComponent<SkeletonGraphic>();

        detail.Boost_CloseButton_Image = transform.Find("BoosterPage/Boost_CloseButton").gameObject.GetComponent<Image>();

        detail.Boost_CloseButton_Button = transform.Find("BoosterPage/Boost_CloseButton").gameObject.GetComponent<Button>();

        detail.BuyText_Text = transform.Find("BoosterPage/BoostBuyButton/BuyText").gameObject.GetComponent<Text>();

        detail.DiscountText_Text = transform.Find("BoosterPage/BoostBuyButton/DiscountImage/DiscountText").gameObject.GetComponent<Text>();

        detail.DiscountText_Shadow = transform.Find("BoosterPage/BoostBuyButton/DiscountImage/DiscountText").gameObject.GetComponent<Shadow>();

        detail.DiscountImage_Image = transform.Find("BoosterPage/BoostBuyButton/DiscountImage").gameObject.GetComponent<Image>();

        detail.BoostBuyButton_Image = transform.Find("BoosterPage/BoostBuyButton").gameObject.GetComponent<Image>();

        detail.BoostBuyButton_Button = transform.Find("BoosterPage/BoostBuyButton").gameObject.GetComponent<Button>();

        detail.FamilyText3_Text = transform.Find("BoosterPage/FamilyText (3)").gameObject.GetComponent<Text>();

        detail.FamilyText3_Shadow = transform.Find("BoosterPage/FamilyText (3)").gameObject.GetComponent<Shadow>();

        detail.FamilyText3_ContentSizeFitter = transform.Find("BoosterPage/FamilyText (3)").gameObject.GetComponent<ContentSizeFitter>();

        detail.BoosterPage_Image = transform.Find("BoosterPage").gameObject.GetComponent<Image>();

        detail.UltimateUI_SkeletonGraphic = transform.Find("UltimatePage/UltimateUI").gameObject.GetComponent<SkeletonGraphic>();

        detail.NOADSText_SkeletonGraphic = transform.Find("UltimatePage/NOADS/NOADSText").gameObject.GetComponent<SkeletonGraphic>();

        detail.Ultimate_CloseButton_Image = transform.Find("UltimatePage/Ultimate_CloseButton").gameObject.GetComponent<Image>();

        detail.Ultimate_CloseButton_Button = transform.Find("UltimatePage/Ultimate_CloseButton").gameObject.GetComponent<Button>();

        detail.BuyText_Text = transform.Find("UltimatePage/UltimateBuyButton/BuyText").gameObject.GetComponent<Text>();

        detail.DiscountText_Text = transform.Find("UltimatePage/UltimateBuyButton/DiscountImage/DiscountText").gameObject.GetComponent<Text>();

        detail.DiscountText_Shadow = transform.Find("UltimatePage/UltimateBuyButton/DiscountImage/DiscountText").gameObject.GetComponent<Shadow>();

        detail.DiscountImage_Image = transform.Find("UltimatePage/UltimateBuyButton/DiscountImage").gameObject.GetComponent<Image>();

        detail.UltimateBuyButton_Image = transform.Find("UltimatePage/UltimateBuyButton").gameObject.GetComponent<Image>();

        detail.UltimateBuyButton_Button = transform.Find("UltimatePage/UltimateBuyButton").gameObject.GetComponent<Button>();

        detail.FamilyText4_Text = transform.Find("UltimatePage/FamilyText (4)").gameObject.GetComponent<Text>();

        detail.FamilyText4_Shadow = transform.Find("UltimatePage/FamilyText (4)").gameObject.GetComponent<Shadow>();

        detail.FamilyText4_ContentSizeFitter = transform.Find("UltimatePage/FamilyText (4)").gameObject.GetComponent<ContentSizeFitter>();

        detail.UltimatePage_Image = transform.Find("UltimatePage").gameObject.GetComponent<Image>();

    //Button add Component
    BtnAnimationBase Mega_CloseButtonBtnScript = detail.Mega_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        Mega_CloseButtonBtnScript.SetType(BtnType.NONE);
        Mega_CloseButtonBtnScript.SetAction(OnMega_CloseButton);

    BtnAnimationBase MegaBuyButtonBtnScript = detail.MegaBuyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        MegaBuyButtonBtnScript.SetType(BtnType.NONE);
        MegaBuyButtonBtnScript.SetAction(OnMegaBuyButton);

    BtnAnimationBase BigCoin_CloseButtonBtnScript = detail.BigCoin_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        BigCoin_CloseButtonBtnScript.SetType(BtnType.NONE);
        BigCoin_CloseButtonBtnScript.SetAction(OnBigCoin_CloseButton);

    BtnAnimationBase BigCoinBuyButtonBtnScript = detail.BigCoinBuyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        BigCoinBuyButtonBtnScript.SetType(BtnType.NONE);
        BigCoinBuyButtonBtnScript.SetAction(OnBigCoinBuyButton);

    BtnAnimationBase Boost_CloseButtonBtnScript = detail.Boost_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        Boost_CloseButtonBtnScript.SetType(BtnType.NONE);
        Boost_CloseButtonBtnScript.SetAction(OnBoost_CloseButton);

    BtnAnimationBase BoostBuyButtonBtnScript = detail.BoostBuyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        BoostBuyButtonBtnScript.SetType(BtnType.NONE);
        BoostBuyButtonBtnScript.SetAction(OnBoostBuyButton);

    BtnAnimationBase Ultimate_CloseButtonBtnScript = detail.Ultimate_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        Ultimate_CloseButtonBtnScript.SetType(BtnType.NONE);
        Ultimate_CloseButtonBtnScript.SetAction(OnUltimate_CloseButton);

    BtnAnimationBase UltimateBuyButtonBtnScript = detail.UltimateBuyButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        UltimateBuyButtonBtnScript.SetType(BtnType.NONE);
        UltimateBuyButtonBtnScript.SetAction(OnUltimateBuyButton);

    }

    public virtual void InitUI()
    {
    }
    public virtual void OnMega_CloseButton()
    {
        UI.Instance.ClosePanel(true, false, false);
    }
    public virtual void OnMegaBuyButton()
    {
    }
    public virtual void OnBigCoin_CloseButton()
    {
        UI.Instance.ClosePanel(true, false, false);
    }
    public virtual void OnBigCoinBuyButton()
    {
    }
    public virtual void OnBoost_CloseButton()
    {
        UI.Instance.ClosePanel(true, false, false);
    }
    public virtual void OnBoostBuyButton()
    {
    }
    public virtual void OnUltimate_CloseButton()
    {
        UI.Instance.ClosePanel(true, false, false);
    }
    public virtual void OnUltimateBuyButton()
    {
    }
}
