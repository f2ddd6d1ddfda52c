/*
 * Discount-pack panel: InitUI stores the static panel handle, and the buy button sends the fixed
 * id "CandyGoogle_SugarGift" to PayManager.Pay.
 */
using UnityEngine;

//====================================================
//介面(功能描写):折扣包
//====================================================
public class SugerGiftPanel : SugerGiftPanelBase
{
    public static SugerGiftPanel panel;
    //----------------------------程式初始-------------------------    
    public override void InitUI()
    {
        panel = this;
    }
    //----------
    public override void OnBuyButton()
    {
         PayManager.pay.Pay("CandyGoogle_SugarGift");	
    }
    //-------
}
