/*
 * Registers itself in the static panel field on InitUI, and its pay button starts the
 * CandyGoogleLB1 purchase through PayManager.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BuyDaojuLb1Panel : BuyDaojuLb1PanelBase
{
	public static BuyDaojuLb1Panel panel;

	public override void InitUI()
	{
		panel = this;
	}

	public override void OnPayButton()
	{
		int dBKey = Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyGoogleLB1", 0);
		PayManager.pay.Pay("CandyGoogleLB1");
	}
}
