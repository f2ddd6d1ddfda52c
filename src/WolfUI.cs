/*
 * Shows the wolf boss's health bar and four candy icons. SetBlood stores the target fill and the
 * percent label, UpdateBlood switches the drain on, and a coroutine started in Start lowers the
 * bar toward the target. At zero it tells PassLevel the boss is beaten and removes the bar and
 * this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WolfUI : MonoBehaviour
{
	public GameObject[] lWolf;

	public GameObject _wolfF;

	public WolfUI lWolfUI;

	public static WolfUI action;

	public Image wolfBlood;

	public Text txtwolfBlood;

	public GameObject bloodImage;

	public static string static_fBlood = string.Empty;

	public float foldBlood;

	public bool isUpdateSwtich;

	public float f_Now_blood;

	public float f_aspirine = 1f;

	private void Start()
	{
		this.isUpdateSwtich = false;
		this.lWolfUI = this;
		WolfUI.action = this;
		this.wolfBlood.fillAmount = 1f;
		this.txtwolfBlood.text = "100%";
		base.StartCoroutine(this._UpdateBlood());
	}

	private void Update()
	{
	}

	public void GuideRestoreSprite()
	{
		if (this._wolfF)
		{
			this._wolfF.GetComponent<Canvas>().sortingOrder = 2;
		}
		for (int i = 0; i < 4; i++)
		{
			this.lWolf[i].GetComponent<SpriteRenderer>().sortingOrder = 3;
		}
	}

	/// <summary>
	/// lWolf needs at least four entries. This lifts them and the canvas above the guide overlay,
	/// and GuideRestoreSprite puts them back.
	/// </summary>
	public void GuideEnhanceSprite()
	{
		if (this._wolfF)
		{
			this._wolfF.GetComponent<Canvas>().sortingOrder = 1001;
		}
		for (int i = 0; i < 4; i++)
		{
			this.lWolf[i].GetComponent<SpriteRenderer>().sortingOrder = 1002;
		}
	}

	/// <summary>
	/// Every 0.03 s while switched on, the fill drops by 0.01 until it is no longer above
	/// f_Now_blood; going from 1.0 to 0.5 takes 50 steps, about 1.5 s. The label jumps straight to
	/// the stored text.
	/// </summary>
	public IEnumerator _UpdateBlood()
	{
		yield return new WaitForSeconds(0.001f);
		for (;;)
		{
			yield return new WaitForSeconds(0.03f);
			if (this.isUpdateSwtich)
			{
				if (this.f_aspirine > this.f_Now_blood)
				{
					this.f_aspirine -= 0.01f;
					this.wolfBlood.fillAmount = this.f_aspirine;
					this.txtwolfBlood.text = WolfUI.static_fBlood;
				}
				else
				{
					this.isUpdateSwtich = false;
				}
			}
			// The bloodImage check makes the defeat step run only once.
			if (this.f_aspirine <= 0f && this.bloodImage)
			{
				this.wolfBlood.fillAmount = 0f;
				this.txtwolfBlood.text = "0%";
				PassLevel.action.Sprite_boss_finishSpriteNumberLang();
				UnityEngine.Object.Destroy(this.bloodImage);
				UnityEngine.Object.Destroy(base.gameObject);
				break;
			}
		}
		yield break;
	}

	public void SetWolfCandy(List<int> iList)
	{
		for (int i = 0; i < 4; i++)
		{
			// List values are 1-based candy ids into CandySprite.
			this.lWolf[i].gameObject.GetComponent<SpriteRenderer>().sprite = GameController.Instance.CandySprite[iList[i] - 1];
		}
	}

	public void UpdateBlood()
	{
		this.isUpdateSwtich = true;
	}

	public void SetBlood(int power, float fBlood)
	{
		if (power <= 0)
		{
			fBlood = 0f;
		}
		this.f_Now_blood = fBlood;
		int num = (int)(fBlood * 100f);
		// A value that truncates to 0 reads "1%" (e.g. 0.004, or no power at all). "0%" appears
		// only when the drain loop reaches zero.
		if (num == 0)
		{
			num = 1;
		}
		WolfUI.static_fBlood = num + "%";
	}
}
