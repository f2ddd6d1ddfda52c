/*
 * Shows a gold-offer panel with three LSaleGold tiles (ids 11 to 13) on the top row and two (ids
 * 14 and 15) on the bottom. The close button plays its click animation and closes after
 * DataManager.btnAnimationTime, while outside the game scene any click that misses this panel
 * closes it at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BuyGoldActivityUI : BaseUI
{
	public GameObject LSalegold;
	public GameObject BuygrldTop;
	public GameObject BuygrldDown;
	public GameObject Close_Btn;
	
	public Text BuyGoldActivityUITitle_01;
	public Text BuyGoldActivityUITitle_02;
	
	
	
	public override EnumUIType GetUIType()
	{
		return EnumUIType.BuyGoldActivityUI;
	}
	
	public override void OnStart()
	{
		initGold();
		InitLanguageFont();
	}
	
	public void InitLanguageFont()
	{
		// Both titles are styled only when the first one is assigned.
		if(BuyGoldActivityUITitle_01)
		{
			Singleton<DataManager>.Instance.SetLanguageFont(BuyGoldActivityUITitle_01,Singleton<DataManager>.Instance.LanguageColor[0],Singleton<DataManager>.Instance.LanguageColor[3],0.448f,"BuyGoldActivityUITitle_01","Public");
			Singleton<DataManager>.Instance.SetLanguageFont(BuyGoldActivityUITitle_02,Singleton<DataManager>.Instance.LanguageColor[3],Singleton<DataManager>.Instance.LanguageColor[0],0.683f,"BuyGoldActivityUITitle_02","Public");
		}
	}

	private void initGold()
	{
		for(int i=11;i<=13;i++)
		{
			GameObject TGold = Instantiate(LSalegold)as GameObject;
			TGold.transform.SetParent(BuygrldTop.transform,false);
			TGold.transform.localScale = new Vector3(1f,1f,1f);
			LSaleGold LSaleGoldScript = TGold.GetComponent<LSaleGold>();
			LSaleGoldScript.InitGoldUI(i);
		}

		for(int i=14;i<=15;i++)
		{
			GameObject TGold = Instantiate(LSalegold)as GameObject;
			TGold.transform.SetParent(BuygrldDown.transform,false);
			TGold.transform.localScale = new Vector3(1f,1f,1f);
			LSaleGold LSaleGoldScript = TGold.GetComponent<LSaleGold>();
			LSaleGoldScript.InitGoldUI(i);
		}
	}
	
	public void BuyGoldActivityUIClose()
	{
		// DataManager.bClick gates the button; when it is false the click is ignored.
		if(!DataManager.bClick)
			return;
		BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);
		StartCoroutine(Call_BuyGoldCloseUI(DataManager.btnAnimationTime));
	}
	
	IEnumerator Call_BuyGoldCloseUI(float time)
	{
		yield return new WaitForSeconds(time);
		CloseUI(false);
	}
	
	protected override void OnAwake() 
	{
		base.OnAwake();
	}
	
	protected override void OnRelease()
	{
		base.OnRelease();
	}


	void Update()
	{
		if(Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
			return;
		
		// A click that hits nothing, or hits an object whose name lacks "BuyGoldActivityUI",
		// closes the panel; in the game scene this check is skipped entirely.
		if(Input.GetMouseButtonDown(0))
		{
			GameObject go = GameControllerStart.Instance.TouchChecker(Input.mousePosition);
			if(go==null)
			{
				CloseUI(false);
				return;
			}
			
			if(go.name.LastIndexOf("BuyGoldActivityUI")<0)
			{
				CloseUI(false);
				return;
			}
		}
	}


}
