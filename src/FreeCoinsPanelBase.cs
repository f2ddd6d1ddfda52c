using System;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class FreeCoinsPanelBase : BasePanel
{
    public FreeCoinsPanelDetail detail;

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
        detail.S_CloseButton_Image = transform.Find("bgImage/S_CloseButton").gameObject.GetComponent<Image>();

        detail.S_CloseButton_Button = transform.Find("bgImage/S_CloseButton").gameObject.GetComponent<Button>();

        detail.Titletext_Text = transform.Find("bgImage/title/Titletext").gameObject.GetComponent<Text>();

        detail.Titletext_Shadow = transform.Find("bgImage/title/Titletext").gameObject.GetComponent<Shadow>();

        detail.Titletext_ContentSizeFitter = transform.Find("bgImage/title/Titletext").gameObject.GetComponent<ContentSizeFitter>();

        detail.title_Image = transform.Find("bgImage/title").gameObject.GetComponent<Image>();

        detail.bgImage_Image = transform.Find("bgImage").gameObject.GetComponent<Image>();

        detail.Explain_Text = transform.Find("Explain").gameObject.GetComponent<Text>();

        detail.Explain_Shadow = transform.Find("Explain").gameObject.GetComponent<Shadow>();

        detail.CTitle11_Text = transform.Find("centre/ContainerBG1/CTitle11").gameObject.GetComponent<Text>();

        detail.free_icon_get1_Image = transform.Find("centre/ContainerBG1/free_icon_get1").gameObject.GetComponent<Image>();

        detail.FreeText1_Text = transform.Find("centre/ContainerBG1/N_FreeButton1/FreeText1").gameObject.GetComponent<Text>();

        detail.FreeText1_Shadow = transform.Find("centre/ContainerBG1/N_FreeButton1/FreeText1").gameObject.GetComponent<Shadow>();

        detail.liveText1_Text = transform.Find("centre/ContainerBG1/liveImage1/liveText1").gameObject.GetComponent<Text>();

        detail.liveImage1_Image = transform.Find("centre/ContainerBG1/liveImage1").gameObject.GetComponent<Image>();

        detail.ContainerBG1_Image = transform.Find("centre/ContainerBG1").gameObject.GetComponent<Image>();

        detail.CTitle12_Text = transform.Find("centre/ContainerBG2/CTitle12").gameObject.GetComponent<Text>();

        detail.free_icon_get2_Image = transform.Find("centre/ContainerBG2/free_icon_get2").gameObject.GetComponent<Image>();

        detail.FreeText2_Text = transform.Find("centre/ContainerBG2/N_FreeButton2/FreeText2").gameObject.GetComponent<Text>();

        detail.FreeText2_Shadow = transform.Find("centre/ContainerBG2/N_FreeButton2/FreeText2").gameObject.GetComponent<Shadow>();

        detail.liveText2_Text = transform.Find("centre/ContainerBG2/liveImage2/liveText2").gameObject.GetComponent<Text>();

        detail.liveImage2_Image = transform.Find("centre/ContainerBG2/liveImage2").gameObject.GetComponent<Image>();

        detail.ContainerBG2_Image = transform.Find("centre/ContainerBG2").gameObject.GetComponent<Image>();

        detail.CTitle13_Text = transform.Find("centre/ContainerBG3/CTitle13").gameObject.GetComponent<Text>();

        detail.free_icon_get3_Image = transform.Find("centre/ContainerBG3/free_icon_get3").gameObject.GetComponent<Image>();

        detail.FreeText3_Text = transform.Find("centre/ContainerBG3/N_FreeButton3/FreeText3").gameObject.GetComponent<Text>();

        detail.FreeText3_Shadow = transform.Find("centre/ContainerBG3/N_FreeButton3/FreeText3").gameObject.GetComponent<Shadow>();

        detail.liveText31_Text = transform.Find("centre/ContainerBG3/liveImage31/liveText31").gameObject.GetComponent<Text>();

        detail.liveImage31_Image = transform.Find("centre/ContainerBG3/liveImage31").gameObject.GetComponent<Image>();

        detail.liveText32_Text = transform.Find("centre/ContainerBG3/liveImage32/liveText32").gameObject.GetComponent<Text>();

        detail.liveImage32_Image = transform.Find("centre/ContainerBG3/liveImage32").gameObject.GetComponent<Image>();

        detail.liveText33_Text = transform.Find("centre/ContainerBG3/liveImage33/liveText33").gameObject.GetComponent<Text>();

        detail.liveImage33_Image = transform.Find("centre/ContainerBG3/liveImage33").gameObject.GetComponent<Image>();

        detail.ContainerBG3_Image = transform.Find("centre/ContainerBG3").gameObject.GetComponent<Image>();

    //Button add Component
    BtnAnimationBase S_CloseButtonBtnScript = detail.S_CloseButton_Button.gameObject.AddComponent<BtnAnimationBase>();
        S_CloseButtonBtnScript.SetType(BtnType.STATIC);
        S_CloseButtonBtnScript.SetAction(OnS_CloseButton);

    }

    public virtual void InitUI()
    {
    }
    public virtual void OnS_CloseButton()
    {
        UI.Instance.ClosePanel(true, false, false);
    }
}
