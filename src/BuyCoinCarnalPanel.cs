/*
 * Shows a rebate tier based on a stored count and buys the product matching that tier. InitUI and
 * OnPayButton each read DB_huoDongStar_ and apply the same thresholds, 0, 10, 20, 45, 60 and 70,
 * so a change to one needs the same change in the other.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BuyCoinCarnalPanel : BuyCoinCarnalPanelBase
{
	public static BuyCoinCarnalPanel panel;

	public Image RebateImage;

	public Sprite rebate1;

	public Sprite rebate2;

	public Sprite rebate3;

	public Sprite rebate4;

	public Sprite rebate5;

	public Sprite rebate6;

	public Text Allcount;

	public Text ZKText;

	public Text payText;

	public GameObject zkOBJ;

	public override void InitUI()
	{
		panel = this;
		int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_huoDongStar_", 0);
		this.Allcount.text = dBKey + string.Empty;
		// Each later check overwrites the earlier ones, so the highest threshold reached wins: a
		// count of 50 passes 0, 10, 20 and 45 and ends with rebate4, "50%off" and "$10.00". A
		// negative count sets only Allcount.
		if (dBKey >= 0)
		{
			this.RebateImage.sprite = this.rebate1;
			this.zkOBJ.SetActive(false);
			this.payText.text = "$20.00";
		}
		if (dBKey >= 10)
		{
			this.RebateImage.sprite = this.rebate2;
			this.zkOBJ.SetActive(true);
			this.ZKText.text = "20%off";
			this.payText.text = "$16.00";
		}
		if (dBKey >= 20)
		{
			this.RebateImage.sprite = this.rebate3;
			this.zkOBJ.SetActive(true);
			this.ZKText.text = "30%off";
			this.payText.text = "$14.00";
		}
		if (dBKey >= 45)
		{
			this.RebateImage.sprite = this.rebate4;
			this.zkOBJ.SetActive(true);
			this.ZKText.text = "50%off";
			this.payText.text = "$10.00";
		}
		if (dBKey >= 60)
		{
			this.RebateImage.sprite = this.rebate5;
			this.zkOBJ.SetActive(true);
			this.ZKText.text = "60%off";
			this.payText.text = "$8.00";
		}
		if (dBKey >= 70)
		{
			this.RebateImage.sprite = this.rebate6;
			this.zkOBJ.SetActive(true);
			this.ZKText.text = "75%off";
			this.payText.text = "$5.00";
		}
	}

	public override void OnPayButton()
	{
		int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_huoDongStar_", 0);
		// Uses the same thresholds as InitUI: 50 stops at 45 and buys CandyGoogleCoinsDay03, while
		// a negative count buys nothing.
		if (dBKey >= 0)
		{
			if (dBKey >= 10)
			{
				if (dBKey >= 20)
				{
					if (dBKey >= 45)
					{
						if (dBKey >= 60)
						{
							if (dBKey >= 70)
							{
								PayManager.pay.Pay("CandyGoogleCoinsDay05");
							}
							else
							{
								PayManager.pay.Pay("CandyGoogleCoinsDay04");
							}
						}
						else
						{
							PayManager.pay.Pay("CandyGoogleCoinsDay03");
						}
					}
					else
					{
						PayManager.pay.Pay("CandyGoogleCoinsDay02");
					}
				}
				else
				{
					PayManager.pay.Pay("CandyGoogleCoinsDay01");
				}
			}
			else
			{
				PayManager.pay.Pay("CandyGoogleCoinsDay00");
			}
		}
	}
}
