/*
 * Lists gold purchase tiles and closes back to the level view. OnStart registers the static
 * instance, clears bFreeDrops, hides the English title background when InitGame.isChina is set,
 * and clones BuyGoldeUI_Lgold tiles into the grid, keeping them in a list so CloseFirstSendPower
 * can reach each one. SetNumber and AddNumber draw a number as one image per digit under a parent,
 * taking each digit's sprite from lPowerAndMoney by its value 0 to 9.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BuyGoldUI : BaseUI
{
	public static BuyGoldUI action;
	
	public GameObject Buygrld;
	public GameObject Close_Btn;
	
	public GameObject[,] GribCell;
	
	public GameObject GoldGameParent;
	
	public GameObject PowerMoneyNumber;
	
	public GameObject LGold;
	
	public GameObject EnTitleBg;
	
	public Sprite[] lPowerAndMoney;

	List<GameObject> LBuyGoldeUI_LgoldScript;
	
	public override EnumUIType GetUIType()
	{
		return EnumUIType.BuyGoldUI;
	}
	
	public override void OnStart()
	{
		action = this;
		
		Singleton<DataManager>.Instance.bFreeDrops=false;
		
		if(InitGame.isChina)
		{
			EnTitleBg.SetActive(false);
		}
		
		LoadMoneyList();
		
		hideViewUI();
	}
	
	public void hideViewUI()
	{
		if(Singleton<DataManager>.Instance.ChangeSceneType != EnumSceneType.GameScene)
		{
		}
	}

	public void CloseFirstSendPower()
	{
		for (int i=0;i<LBuyGoldeUI_LgoldScript.Count;i++)
		{
			BuyGoldeUI_Lgold LgoldScript = LBuyGoldeUI_LgoldScript[i].GetComponent<BuyGoldeUI_Lgold>();
			LgoldScript.CloseFirstSendPower();
		}
	}
	
	public void Pay_ColseUI()
	{
		CloseUI(false);
	}
	
	public void ShowViewUI()
	{
		if(Singleton<DataManager>.Instance.ChangeSceneType != EnumSceneType.GameScene)
		{
			LevelSceneUI.action.ShowViewUI();
		}
	}
	
	private void LoadMoneyList()
	{
		LBuyGoldeUI_LgoldScript = new List<GameObject>();
		
		
		// With b_isGoolge set, tiles 1 to 6 are built, otherwise tiles 1 to 5, all in id order.
		if(Singleton<DataManager>.Instance.b_isGoolge)
		{
			for(int i=1;i<=1;i++)
			{
				GameObject TGold = Instantiate(LGold)as GameObject;
				TGold.transform.SetParent(Buygrld.transform,false);
				TGold.transform.localScale = new Vector3(1f,1f,1f);
				BuyGoldeUI_Lgold BuyGoldeUI_LgoldScript = TGold.GetComponent<BuyGoldeUI_Lgold>();
				BuyGoldeUI_LgoldScript.InitGoldUI(i);
				LBuyGoldeUI_LgoldScript.Add(TGold);
			}
			
			for(int i=2;i<=6;i++)
			{
				GameObject TGold = Instantiate(LGold)as GameObject;
				TGold.transform.SetParent(Buygrld.transform,false);
				TGold.transform.localScale = new Vector3(1f,1f,1f);
				BuyGoldeUI_Lgold BuyGoldeUI_LgoldScript = TGold.GetComponent<BuyGoldeUI_Lgold>();
				BuyGoldeUI_LgoldScript.InitGoldUI(i);
				LBuyGoldeUI_LgoldScript.Add(TGold);
			}
		}
		else
		{
			for(int i=1;i<=5;i++)
			{
				GameObject TGold = Instantiate(LGold)as GameObject;
				TGold.transform.SetParent(Buygrld.transform,false);
				TGold.transform.localScale = new Vector3(1f,1f,1f);
				BuyGoldeUI_Lgold BuyGoldeUI_LgoldScript = TGold.GetComponent<BuyGoldeUI_Lgold>();
				BuyGoldeUI_LgoldScript.InitGoldUI(i);
				LBuyGoldeUI_LgoldScript.Add(TGold);
			}
		}
	}
	
	protected override void OnAwake() 
	{
		base.OnAwake();
	}
	
	protected override void OnRelease()
	{
		base.OnRelease();
	}
	
	public void BuyGoldCloseUI()
	{
		if(!DataManager.bClick)
			return;
		
		BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);
		StartCoroutine(Call_BuyGoldCloseUI(DataManager.btnAnimationTime));
	}
	
	/// <summary>
	/// After the button delay, outside the game scene the level view is shown again and every UI is
	/// closed through UIManager; in the game scene only this panel closes.
	/// </summary>
	IEnumerator Call_BuyGoldCloseUI(float time)
	{
		yield return new WaitForSeconds(time);
		
		ShowViewUI();
		if(Singleton<DataManager>.Instance.ChangeSceneType != EnumSceneType.GameScene)
		{
			
			Singleton<UIManager>.Instance.CloseUIAll();
		}
		else
		{
			CloseUI(false);	
		}
	}


	void InitUserInfo()
	{
		
		// Reads the gold total, removes the old digit images, then draws the new value.
		int power = int.Parse(Singleton<UserManager>.Instance.getGold().ToString());
		ClearParent(GoldGameParent);
		SetNumber(GoldGameParent,power);
	}
	
	/// <summary>
	/// Children are counted before the loop, so each child present at the call is destroyed once.
	/// </summary>
	void ClearParent(GameObject obj)
	{
		int count = obj.transform.GetChildCount();
		for(int i=0;i<count;i++)
		{
			Destroy(obj.transform.GetChild(i).gameObject);
		}
	}
	
	/// <summary>
	/// Recurses on the higher digits before adding the last one, so digits appear most significant
	/// first: 305 calls SetNumber(30), then SetNumber(3), adding 3, 0, 5; values at or below zero
	/// draw a single 0.
	/// </summary>
	public void SetNumber(GameObject GameParent,int iPower)
	{
		if(iPower<=0)
			iPower = 0;
		if((iPower/10) > 0)
		{
			SetNumber(GameParent,((iPower/10)));
		}
		AddNumber(GameParent,(iPower%10));
	}
	
	public void AddNumber(GameObject GameParent,int iNumber)
	{
		GameObject TGObj = Instantiate(PowerMoneyNumber)as GameObject;
		TGObj.transform.SetParent(GameParent.transform, false);
		TGObj.name = "abc";
		TGObj.GetComponent<Image>().sprite = lPowerAndMoney[iNumber];
	}



	void Update ()
	{
	}
}
