/*
 * Registers itself in the static panel field on InitUI, and its pay button starts the
 * CandyGoogleLB2 purchase through PayManager.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BuyDaojuLb2Panel : BuyDaojuLb2PanelBase
{
	public static BuyDaojuLb2Panel panel;

	public override void InitUI()
	{
		panel = this;
	}

	public override void OnPayButton()
	{
		int dBKey = Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyGoogleLB2", 0);
		PayManager.pay.Pay("CandyGoogleLB2");
	}
}
