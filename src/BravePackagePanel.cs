/*
 * Purchase panel for a package. It hides the NOADS object when GoogleAndroidCall reports ads
 * already removed, and its buy button passes a product id to PayManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class BravePackagePanel : BravePackagePanelBase{

    public static BravePackagePanel panel;

    public GameObject NOADS;
    public override void InitUI()
    {
        panel = this;
        if (GoogleAndroidCall.Instance.GetIsNoADs())
        {
            NOADS.SetActive(false);
        }
    }


    public override void OnBuyButton()
    {
        PayManager.pay.Pay("CandyDay_BravePackage");
    }
}
