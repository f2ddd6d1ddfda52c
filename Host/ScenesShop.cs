// The shop's prefabs (what the game's prefabs held and the stand-in can't fill by itself): the shop
// panels and windows with the arrays their scripts index, and the row prefabs that carry BuyGoldeUI_Lgold,
// LSaleGold, SalePay_Icon, ByGoogleDaoJu and BuyChinaDaoju. Made by the MainScene builder; prefab assets
// outlive scene loads, and UI / UIManager find them by name through Resources.Load.
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void ShopPrefabs()
	{
		// Coin pack row of BuyGoldPanel: one icon per iconType, five marks of the "buy 5, get 1" count.
		GameObject lgold = Engine.Prefab("Lgold");
		BuyGoldeUI_Lgold lgoldRow = lgold.AddComponent<BuyGoldeUI_Lgold>();
		lgoldRow.liCon = Engine.Assets<Sprite>("GoldPackIcon", 6);
		lgoldRow.LBuyGoldeUI_Huodong = new List<GameObject>(Children(lgold, "Huodong", 5));
		foreach (GameObject mark in lgoldRow.LBuyGoldeUI_Huodong) mark.SetActive(false);
		lgoldRow.FreeButtn = Children(lgold, "FreeButtn", 1)[0];
		lgoldRow.FreeButtn.SetActive(false);

		GameObject googleDaoju = Engine.Prefab("GoogleDaojuSon");
		googleDaoju.AddComponent<ByGoogleDaoJu>();
		GameObject chinaDaoju = Engine.Prefab("ChinaDaojuSon");
		chinaDaoju.AddComponent<BuyChinaDaoju>();

		GameObject buyGold = Engine.Prefab("BuyGoldPanel");
		BuyGoldPanel buyGoldPanel = buyGold.AddComponent<BuyGoldPanel>();
		buyGoldPanel.BtnList = Images(buyGold, "TabBtn", 3);
		buyGoldPanel.PanelList = Children(buyGold, "TabPanel", 3);
		buyGoldPanel.Titletext = Components<Text>(buyGold, "TabTitle", 3);
		buyGoldPanel.btnSprite = Engine.Assets<Sprite>("TabSprite", 2);
		buyGoldPanel.lPowerAndMoney = Engine.Assets<Sprite>("PowerAndMoney", 10);
		buyGoldPanel.LGold = lgold;
		buyGoldPanel.DaojuSon = googleDaoju;

		// Activity coin page: LSaleGold rows (icon per iconType; bonus icons: lives, minutes, brush, dropper).
		GameObject saleGold = Engine.Prefab("LSalegold");
		LSaleGold saleGoldRow = saleGold.AddComponent<LSaleGold>();
		saleGoldRow.Licon = Engine.Assets<Sprite>("SaleGoldIcon", 5);
		saleGoldRow.LActiveIcon = Engine.Assets<Sprite>("SaleActiveIcon", 4);
		Engine.Prefab("BuyGoldActivityUI").AddComponent<BuyGoldActivityUI>().LSalegold = saleGold;

		BuyGoldSaleUI buyGoldSale = Engine.Prefab("BuyGoldSaleUI").AddComponent<BuyGoldSaleUI>();
		buyGoldSale.Loriginal = Engine.Assets<Sprite>("SaleOriginal", 3);
		buyGoldSale.LGold = Engine.Assets<Sprite>("SaleGold", 3);

		// Sale offer items: coins, spoon, dropper, brush.
		GameObject saleIcon = Engine.Prefab("SalePay_Icon");
		SalePay_Icon saleIconRow = saleIcon.AddComponent<SalePay_Icon>();
		saleIconRow.LIcon = Engine.Assets<Sprite>("SaleItemIcon", 4);
		saleIconRow.Lbg = Engine.Assets<Sprite>("SaleItemBg", 4);
		Engine.Prefab("BuySaleUI").AddComponent<BuySaleUI>().SalePay_Icon = saleIcon;

		// China shop: tabs 0-2, tab 2 holding two pages (before / after the first purchase).
		GameObject buyChina = Engine.Prefab("BuyChinaPanel");
		BuyChinaPanel buyChinaPanel = buyChina.AddComponent<BuyChinaPanel>();
		buyChinaPanel.BtnList = Images(buyChina, "TabBtn", 3);
		buyChinaPanel.PanelList = Children(buyChina, "TabPanel", 4);
		buyChinaPanel.Titletext = Components<Text>(buyChina, "TabTitle", 3);
		foreach (Text t in buyChinaPanel.Titletext) t.gameObject.AddComponent<Outline>();
		buyChinaPanel.btnSprite = Engine.Assets<Sprite>("TabSprite", 2);
		buyChinaPanel.DaojuSon = chinaDaoju;

		// China sale: Pay_Btn, which waits a day after the first login on the free offer, is the panel's pay button.
		GameObject saleChina = Engine.Prefab("SaleChinaPanel");
		saleChina.AddComponent<SaleChinaPanel>().Pay_Btn = saleChina.transform.Find("Panel/pay").gameObject;

		// Lives: five hearts.
		GameObject buyLives = Engine.Prefab("BuyLivesPanel");
		buyLives.AddComponent<BuyLivesPanel>().star = Components<Image>(buyLives, "star", 5);
	}

	static GameObject[] Images(GameObject parent, string prefix, int count)
	{
		GameObject[] objs = Children(parent, prefix, count);
		foreach (GameObject g in objs) g.AddComponent<Image>();
		return objs;
	}
}
