/*
 * Shows a sale offer for the activity in GameActivity.activity.iNowActivity, reading its fields
 * from dDataActivity keyed by that number as a string. Start registers the instance, styles the
 * title, fills the texts and sprites, and sets up the pay button. Pay and close wait for the
 * button animation before acting, and a click outside the panel closes it unless the game scene is
 * active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BuyGoldSaleUI : BaseUI
{
	public GameObject CloseBtn;
	public GameObject PayBtn;
	public Text SaleTitle;
	public Sprite[] Loriginal;
	public Sprite[] LGold;
	public Image I_original;
	public Image I_Gold;
	public Text salemoney;
	public Text pushcondition;
	
	public static BuyGoldSaleUI action = null;
	
	public override EnumUIType GetUIType()
	{
		return EnumUIType.BuyGoldSaleUI;
	}




	void Start()
	{
		action = this;
		InitLanguageFont();
		initUI ();
		BaseUIAnimation.action.CreateButton(PayBtn.gameObject,true);
	}

    public void initUI()
    {
        string original = Singleton<DataManager>.Instance.dDataActivity["" + GameActivity.activity.iNowActivity]["original"];
        string ssalemoney = Singleton<DataManager>.Instance.dDataActivity["" + GameActivity.activity.iNowActivity]["salemoney"];
        string spushcondition = Singleton<DataManager>.Instance.dDataActivity["" + GameActivity.activity.iNowActivity]["pushcondition"];
        string iGold = Singleton<DataManager>.Instance.dDataActivity["" + GameActivity.activity.iNowActivity]["iGold"];

        // Every "off" in the condition text gets a line break before it, e.g. "20% off" shows "20%
        // " with "off" on the next line.
        spushcondition = spushcondition.Replace("off", "\noff");
        pushcondition.text = spushcondition;

        salemoney.text = "$" + ssalemoney;

        // The gold amount picks the sprite pair: "275" gives index 0, "550" index 1, "1250" index
        // 2, and any other value keeps index 0.
        int iskin = 0;
        if (iGold == "275")
            iskin = 0;
        else if (iGold == "550")
            iskin = 1;
        else if (iGold == "1250")
            iskin = 2;

        I_original.GetComponent<Image>().sprite = Loriginal[iskin];
        I_Gold.GetComponent<Image>().sprite = LGold[iskin];
    }
	public void InitLanguageFont()
	{
		if(SaleTitle)
		{
			Singleton<DataManager>.Instance.SetLanguageFont(SaleTitle,Singleton<DataManager>.Instance.LanguageColor[0],Singleton<DataManager>.Instance.LanguageColor[9],0.448f,"SaleGoldTitle","Public");
		}
	}



	public void CloseSaleUI()
	{
		if(!DataManager.bClick)
			return;
		
		BaseUIAnimation.action.ClickButton(CloseBtn.gameObject);
		StartCoroutine(Call_CloseSaleUI(DataManager.btnAnimationTime));
	}

	public void Pay()
	{
		if(!DataManager.bClick)
			return;
		
		BaseUIAnimation.action.ClickButton(PayBtn.gameObject);
		StartCoroutine(Call_Pay(DataManager.btnAnimationTime));
	}
	
	IEnumerator Call_Pay(float time)
	{
		yield return new WaitForSeconds(time);



		// The pay key is read after the delay, so it comes from whichever activity is current at
		// that moment.
		string PayKey = Singleton<DataManager>.Instance.dDataActivity["" + GameActivity.activity.iNowActivity]["PayKey"];
		PayManager.pay.Pay(PayKey);
	}
	
	IEnumerator Call_CloseSaleUI(float time)
	{
		yield return new WaitForSeconds(time);
		CloseUI(false);
	}
	void Update()
	{
		if(Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
			return;
		
		if(Input.GetMouseButtonDown(0))
		{
			GameObject go = GameControllerStart.Instance.TouchChecker(Input.mousePosition);
			if(go==null)
			{
				CloseUI(false);
				return;
			}
			
			if(go.name.LastIndexOf("BuyGoldSale")<0)
			{
				CloseUI(false);
				return;
			}
			
		}
	}
}
