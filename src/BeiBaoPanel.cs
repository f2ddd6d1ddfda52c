/*
 * Fills a 12-slot item grid from player counts and timed entries, and shows a short-lived detail
 * popup when a slot asks for it. InitUI stores the instance in the static panel field and calls
 * Res, which gathers parallel lists of item codes and values, destroys any earlier slots and
 * builds fresh beibaoScript slots. ShowRemark records the calling slot, fills the popup and starts
 * IEHideRemark, which closes the popup after about two seconds. UseLove and OnUseBtn act on the
 * recorded slot for codes 12 and 13 and close the popup early. The bRShow flag, shared by all of
 * these, keeps a single popup timer running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BeiBaoPanel : BeiBaoPanelBase
{
	public static BeiBaoPanel panel;

	public GameObject RemarkObk;

	public Text RemarkName;

	public Text RemarkRemark;

	public Image Icon;

	public GameObject DaojuObj;

	public GameObject DaojuObjF;

	public GameObject useBtn;

	/// <summary>
	/// Live slot objects; after the first call, each Res destroys and recreates all 12.
	/// </summary>
	private GameObject[] DaojuObj_ = new GameObject[12];

	/// <summary>
	/// False until Res has built the slots once, so the first call has nothing to destroy.
	/// </summary>
	private bool bres;

	/// <summary>
	/// Slot that last opened the popup; UseLove and OnUseBtn call Res on it.
	/// </summary>
	public beibaoScript _beibaoScript_;

	public int icon_;

	/// <summary>
	/// True while the popup is open; IEHideRemark keeps waiting only while it stays true.
	/// </summary>
	public bool bRShow;

	public override void InitUI()
	{
		panel = this;
		this.Res();
	}

	public void Res()
	{
		// list holds item codes and list2 the value at the same index, so the two lists always
		// grow together.
		List<int> list = new List<int>();
		List<int> list2 = new List<int>();
		// An item is listed only when its getter called with true returns more than zero; the
		// value stored comes from the same getter called with false.
		if (Singleton<UserManager>.Instance.getSkill_spoon(true) > 0)
		{
			list.Add(1);
			list2.Add(Singleton<UserManager>.Instance.getSkill_spoon(false));
		}
		if (Singleton<UserManager>.Instance.getSkill_xipai(true) > 0)
		{
			list.Add(2);
			list2.Add(Singleton<UserManager>.Instance.getSkill_xipai(false));
		}
		if (Singleton<UserManager>.Instance.getSkill_brush(true) > 0)
		{
			list.Add(3);
			list2.Add(Singleton<UserManager>.Instance.getSkill_brush(false));
		}
		if (Singleton<UserManager>.Instance.getSkill_dropper(true) > 0)
		{
			list.Add(4);
			list2.Add(Singleton<UserManager>.Instance.getSkill_dropper(false));
		}
		if (Singleton<UserManager>.Instance.getSkill_cream(true) > 0)
		{
			list.Add(5);
			list2.Add(Singleton<UserManager>.Instance.getSkill_cream(false));
		}
		if (Singleton<UserManager>.Instance.getSkill_play(1, true) > 0)
		{
			list.Add(9);
			list2.Add(Singleton<UserManager>.Instance.getSkill_play(1, false));
		}
		if (Singleton<UserManager>.Instance.getSkill_play(2, true) > 0)
		{
			list.Add(10);
			list2.Add(Singleton<UserManager>.Instance.getSkill_play(2, false));
		}
		if (Singleton<UserManager>.Instance.getSkill_play(3, true) > 0)
		{
			list.Add(11);
			list2.Add(Singleton<UserManager>.Instance.getSkill_play(3, false));
		}
		if (Singleton<UserManager>.Instance.getLove1() > 0)
		{
			list.Add(12);
			list2.Add(Singleton<UserManager>.Instance.getLove1());
		}
		if (Singleton<UserManager>.Instance.getLove5() > 0)
		{
			list.Add(13);
			list2.Add(Singleton<UserManager>.Instance.getLove5());
		}
		// Each stored key holds comma-separated numbers, and each number that is still more than
		// 60 after subtracting the current time adds code 100+i: 1000500 with a current time of
		// 1000000 gives a value of 500.
		for (int i = 1; i <= 12; i++)
		{
			string dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_Skill_Count_Time_" + i, string.Empty);
			if (dBKey != string.Empty)
			{
				for (int j = 0; j < dBKey.Split(new char[]
				{
					','
				}).Length; j++)
				{
					string text = dBKey.Split(new char[]
					{
						','
					})[j];
					// Pieces of three characters or fewer, including empty ones, are skipped; a
					// longer piece that is not an integer makes int.Parse throw.
					if (text.Length > 3)
					{
						int num = int.Parse(text);
						num -= Util.GetNowTime();
						if (num > 60)
						{
							list.Add(i + 100);
							list2.Add(num);
						}
					}
				}
			}
		}
		if (this.bres)
		{
			for (int k = 1; k <= 12; k++)
			{
				UnityEngine.Object.Destroy(this.DaojuObj_[k - 1]);
			}
		}
		// Only the first 12 collected entries get a slot; slots past the end of the list get
		// SetIcon(0, 0).
		for (int l = 1; l <= 12; l++)
		{
			this.DaojuObj_[l - 1] = UnityEngine.Object.Instantiate<GameObject>(this.DaojuObj);
			this.DaojuObj_[l - 1].transform.SetParent(this.DaojuObjF.transform, false);
			this.DaojuObj_[l - 1].SetActive(true);
			beibaoScript component = this.DaojuObj_[l - 1].GetComponent<beibaoScript>();
			if (list.Count > l - 1)
			{
				component.SetIcon(list[l - 1], list2[l - 1]);
			}
			else
			{
				component.SetIcon(0, 0);
			}
		}
		this.bres = true;
	}

	public void UseLove()
	{
		// Code 12 calls Res(1) and code 13 calls Res(5) on the recorded slot; any other code only
		// closes the popup.
		if (this.icon_ == 12)
		{
			this._beibaoScript_.Res(1);
		}
		if (this.icon_ == 13)
		{
			this._beibaoScript_.Res(5);
		}
		this.bRShow = false;
		this.RemarkObk.SetActive(false);
		this.useBtn.SetActive(false);
	}

	public void ShowRemark(beibaoScript beibaoScript_, string str1, string str2, int icon)
	{
		this._beibaoScript_ = beibaoScript_;
		this.RemarkName.text = str1;
		this.RemarkRemark.text = str2;
		this.icon_ = icon;
		this.Icon.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + icon, 284, 200);
		// Only codes 12 and 13 get a use button.
		if (this.icon_ == 12 || this.icon_ == 13)
		{
			this.useBtn.SetActive(true);
		}
		else
		{
			this.useBtn.SetActive(false);
		}
		// While the popup is open, the new content replaces the old but no second timer starts, so
		// the popup still closes on the first timer.
		if (this.bRShow)
		{
			Debug.Log("bRShow return");
			return;
		}
		this.RemarkObk.SetActive(true);
		this.bRShow = true;
		base.StartCoroutine(this.IEHideRemark());
	}

	private IEnumerator IEHideRemark()
	{
		if (this.bRShow)
		{
			yield return new WaitForSeconds(0.1f);
		}
		// There are at most 21 waits of 0.1 s, about 2.1 s in all; once bRShow turns false, the
		// remaining passes run without waiting.
		for (int i = 0; i < 20; i++)
		{
			if (this.bRShow)
			{
				yield return new WaitForSeconds(0.1f);
			}
		}
		// Skipped when a use button has already closed the popup.
		if (this.bRShow)
		{
			this.bRShow = false;
			this.RemarkObk.SetActive(false);
			this.useBtn.SetActive(false);
		}
		yield break;
	}

	/// <summary>
	/// Same steps as UseLove.
	/// </summary>
	public override void OnUseBtn()
	{
		if (this.icon_ == 12)
		{
			this._beibaoScript_.Res(1);
		}
		if (this.icon_ == 13)
		{
			this._beibaoScript_.Res(5);
		}
		this.bRShow = false;
		this.RemarkObk.SetActive(false);
		this.useBtn.SetActive(false);
	}
}
