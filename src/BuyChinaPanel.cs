/*
 * Shop panel with three tabs. InitUI builds nine item entries, opens the tab stored in
 * DataManager.iSelectBuyChinaType and then resets that value to 2. Tab buttons call
 * ClickBtnSelect, which swaps the tab panels, button sprites and title outline colors; for tab 2
 * it picks one of two panels from a stored flag. Pay buttons pass product keys to
 * PayManager.PayChina, while Buy spends gold on keys priced in DataManager.dDataPayGoldChina.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BuyChinaPanel : BuyChinaPanelBase
{
	public static BuyChinaPanel panel;

	public GameObject[] BtnList;

	public GameObject[] PanelList;

	public Text[] Titletext;

	public GameObject DaojuSon;

	public GameObject DaojuSonF;

	public Sprite[] btnSprite;

	public override void InitUI()
	{
		panel = this;
		this.InitBuyUI();
		this.ClickBtnSelect(Singleton<DataManager>.Instance.iSelectBuyChinaType);
		// Reset after use, so later openings show tab 2 unless a caller sets another index first.
		Singleton<DataManager>.Instance.iSelectBuyChinaType = 2;
	}

	public void InitBuyUI()
	{
		// Creates one entry for each type "1" to "9"; SetType receives the number as a string.
		for (int i = 1; i <= 9; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.DaojuSon);
			gameObject.transform.SetParent(this.DaojuSonF.transform, false);
			gameObject.SetActive(true);
			BuyChinaDaoju component = gameObject.GetComponent<BuyChinaDaoju>();
			component.SetType(i.ToString());
		}
	}

	/// <summary>
	/// An index of 0 to 2 selects a tab; any other value hides all three tab panels and shows no
	/// button as selected. PanelList needs at least four entries and btnSprite at least two.
	/// </summary>
	public void ClickBtnSelect(int index)
	{
		for (int i = 0; i <= 2; i++)
		{
			if (index == i)
			{
				this.PanelList[i].gameObject.SetActive(true);
				this.BtnList[i].GetComponent<Image>().sprite = this.btnSprite[1];
				this.Titletext[i].GetComponent<Outline>().effectColor = new Color(0.10980392f, 0.69411767f, 0.92941177f, 1f);
			}
			else
			{
				this.PanelList[i].gameObject.SetActive(false);
				this.BtnList[i].GetComponent<Image>().sprite = this.btnSprite[0];
				this.Titletext[i].GetComponent<Outline>().effectColor = new Color(0.98039216f, 0.5647059f, 0.03529412f, 1f);
			}
		}
		// Panels 2 and 3 both belong to tab 2, so both are hidden first and one is switched back
		// on below.
		this.PanelList[2].gameObject.SetActive(false);
		this.PanelList[3].gameObject.SetActive(false);
		if (index == 2)
		{
			// A nonzero DBbFirstBuy value shows panel 3; zero shows panel 2.
			if (this.bFirstBuy())
			{
				this.PanelList[2].gameObject.SetActive(false);
				this.PanelList[3].gameObject.SetActive(true);
			}
			else
			{
				this.PanelList[2].gameObject.SetActive(true);
				this.PanelList[3].gameObject.SetActive(false);
			}
		}
	}

	private bool bFirstBuy()
	{
		int dBKey = Singleton<DataManager>.Instance.GetDBKey("DBbFirstBuy", 0);
		return dBKey != 0;
	}

	public void Pay(string key)
	{
		PayManager.pay.PayChina(key);
	}

	public void Buy(string key)
	{
		Debug.Log("key=" + key);
		// Runs only when InitGame.isChina is set; otherwise the call does nothing.
		if (InitGame.isChina)
		{
			int num = int.Parse(Singleton<DataManager>.Instance.dDataPayGoldChina[key]["money"]);
			// With too little gold it returns without any message; otherwise the price is
			// subtracted before PayGive grants the item and the level UI is refreshed.
			if (Singleton<UserManager>.Instance.getGold() < num)
			{
				return;
			}
			Singleton<UserManager>.Instance.delGold(num);
			PayManager.pay.PayGive(key);
			LevelSceneUI.action.RefreshUI();
		}
	}

	public override void OnS_lbButton()
	{
		this.Buy("CandyDay_LB1");
	}

	public override void OnS_lbButton2()
	{
		this.Buy("CandyDay_LB2");
	}

	public override void OnS_lbButton3()
	{
		this.Buy("CandyDay_LB3");
	}

	public override void OnS_btnButton()
	{
		this.Pay("CandyDay_1");
	}

	public override void OnS_btnButton1()
	{
		this.Pay("CandyDay_2");
	}

	public override void OnS_btnButton2()
	{
		this.Pay("CandyDay_3");
	}

	public override void OnS_btnButton3()
	{
		this.Pay("CandyDay_4");
	}

	public override void OnS_btnButton4()
	{
		this.Pay("CandyDay_5");
	}

	public override void OnS_btnButton5()
	{
		this.Pay("CandyDay_6");
	}

	/// <summary>
	/// These buttons send the same product keys as the OnS_btnButton group.
	/// </summary>
	public override void OnS_zs2Button()
	{
		this.Pay("CandyDay_1");
	}

	public override void OnS_zs2Button1()
	{
		this.Pay("CandyDay_2");
	}

	public override void OnS_zs2Button2()
	{
		this.Pay("CandyDay_3");
	}

	public override void OnS_zs2Button3()
	{
		this.Pay("CandyDay_4");
	}

	public override void OnS_zs2Button4()
	{
		this.Pay("CandyDay_5");
	}

	public override void OnS_zs2Button5()
	{
		this.Pay("CandyDay_6");
	}

	public override void OnS_TButton()
	{
		this.ClickBtnSelect(0);
	}

	public override void OnS_TButton1()
	{
		this.ClickBtnSelect(1);
	}

	public override void OnS_TButton2()
	{
		this.ClickBtnSelect(2);
	}

	public override void OnExit()
	{
		// Skill icons are reset only when returning to the game scene and its panel exists.
		if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene && GamePanelUI.action != null)
		{
			GamePanelUI.action.ResetSkillIconAll();
		}
	}
}
