/*
 * A single-offer panel: the pay button buys the CandyGoogleHour product, the close button opens
 * the BuyLives panel, and the panel closes itself whenever it resumes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class BuyOneHLibaoPanel : BuyOneHLibaoPanelBase {

    public static BuyOneHLibaoPanel panel;

    public override void InitUI()
    {
        panel = this;
    }

    public override void OnPayButton()
    {
        PayManager.pay.Pay("CandyGoogleHour");
    }

    public override void OnS_CloseButton()
    {
        UI.Instance.OpenPanel(UIPanelType.BuyLives);
    }
    public override void OnResumeBase()
    {
        UI.Instance.ClosePanel(false);
    }
}
