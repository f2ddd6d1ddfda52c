/*
 * Runs a tabbed shop used in China: OnStart builds nine item entries from a template and opens the
 * tab chosen in DataManager.iSelectBuyChinaType. Buy pays for an entry with in-game coins, while
 * Pay hands a key to PayManager.PayChina for a real-money purchase.
 */
using UnityEngine;

public class BuyChinaUI : BaseUI {

	public GameObject Close_Btn;
	public GameObject []BtnList;
	public GameObject []PanelList;
	public Sprite []btnSprite;
	
	public GameObject DaojuSon;
	public GameObject DaojuSonF;
	
	public static BuyChinaUI action;

	public override EnumUIType GetUIType ()
	{
		return EnumUIType.BuyChinaUI;
	}

	/// <summary>
	/// Clones the hidden DaojuSon template nine times under DaojuSonF, with types "1" to "9"; a
	/// second call would add nine more.
	/// </summary>
	public void InitBuyUI() {
		for(int i=1;i<=9;i++){
			GameObject g = Instantiate(DaojuSon) as GameObject;
			g.transform.SetParent(DaojuSonF.transform,false);
			g.SetActive(true);
			BuyChinaDaoju scDaoju = g.GetComponent<BuyChinaDaoju>();
			scDaoju.SetType(i.ToString());
		}
	}

	/// <summary>
	/// True once the stored DBbFirstBuy flag is nonzero.
	/// </summary>
	private bool bFirstBuy(){
		int db = Singleton<DataManager>.Instance.GetDBKey("DBbFirstBuy", 0);
		if(db == 0){
			return false;
		}else{
			return true;
		}
	}

	/// <summary>
	/// Tabs 0 to 2 each highlight a button and show a panel. Tab 2 owns two panels, 2 and 3, so
	/// both are hidden after the loop and one is shown again: panel 3 if the first-buy flag is set,
	/// otherwise panel 2. PanelList needs at least four entries.
	/// </summary>
	public void ClickBtnSelect(int index){
		for(int i=0;i<=2;i++){
			if(index == i){
				PanelList[i].gameObject.SetActive(true);
				BtnList[i].GetComponent<UnityEngine.UI.Image>().sprite = btnSprite[1];
			}else{
				PanelList[i].gameObject.SetActive(false);
				BtnList[i].GetComponent<UnityEngine.UI.Image>().sprite = btnSprite[0];
			}
		}
		PanelList[2].gameObject.SetActive(false);
		PanelList[3].gameObject.SetActive(false);
		if(index == 2){
			if(bFirstBuy()){
				PanelList[2].gameObject.SetActive(false);
				PanelList[3].gameObject.SetActive(true);
			}else{
				PanelList[2].gameObject.SetActive(true);
				PanelList[3].gameObject.SetActive(false);

			}
		}

	}


	
	public override void OnStart ()
	{
		action = this;
		
		InitBuyUI();

		ClickBtnSelect(Singleton<DataManager>.Instance.iSelectBuyChinaType);
		// Reset after use, so the next opening goes to tab 2 unless a caller sets another tab.
		Singleton<DataManager>.Instance.iSelectBuyChinaType = 2;
	}
	
	protected override void OnAwake ()
	{
		base.OnAwake ();
		
	}
	protected override void OnRelease ()
	{
		base.OnRelease ();
	}



	public void Pay(string key)
	{
		PayManager.pay.PayChina(key);
	}
	
	
	/// <summary>
	/// Only acts in China. The price comes from dDataPayGoldChina[key]["money"]. A short balance
	/// returns without any message; otherwise the coins are taken before PayGive grants the item.
	/// </summary>
	public void Buy(string key)
	{
		Debug.Log ("key="+key);

		if(InitGame.isChina){
			int gibi = int.Parse (Singleton<DataManager>.Instance.dDataPayGoldChina [key] ["money"]);
			if( Singleton<UserManager>.Instance.getGold() < gibi){
				return;
			}		
			Singleton<UserManager>.Instance.delGold (gibi);	
			PayManager.pay.PayGive (key);
			LevelSceneUI.action.RefreshUI();
		}
	}
}
