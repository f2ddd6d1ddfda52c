/*
 * Shows the panda pack offer, hides the NOADS object when GetIsNoADs reports true, and starts the
 * pack payment when buy is pressed.
 */
using UnityEngine;

//熊猫礼包界面
public class PandaPackagePanel : PandaPackagePanelBase
{
    public static PandaPackagePanel panel;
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
        PayManager.pay.Pay("CandyDay_PandaPackage");
    }
}
