/*
 * One item of the China shop's item page (BuyChinaPanel, BuyPanel, BuyChinaUI): SetType fills it
 * from a row of the BuyDaojuChina table (reward id, count, price, currency, name key); Buy hands the
 * row to the ReadBuy window, which takes the coins (type 0) or cnGb (type 1) and delivers through
 * PayManager.buyForID.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BuyChinaDaoju : MonoBehaviour
{
    public Image Icon;
    public Text CountText;
    public Text MoneyText;
    public Text NameText;
    public Image MoneyIcon;
    public Sprite GbIcon;

    private string sType;

    public void SetType(string type)
    {
        sType = type;
        Dictionary<string, string> row = Singleton<DataManager>.Instance.dDataBuyDaojuChina[type];
        Icon.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + row["rewardid"], 284, 200);
        CountText.text = "x" + row["count"];
        MoneyText.text = row["money"];
        NameText.text = Singleton<DataManager>.Instance.dDataLanguage[row["name"]][DataManager.Language];
        //Gb购买的显示Gb图标, 同 ReadBuy
        if (row["type"] == "1")
        {
            MoneyIcon.sprite = GbIcon;
        }
    }

    public void Buy()
    {
        if (!DataManager.bClick)
            return;
        SoundController.Sound.playNow("button");
        DataManager dm = Singleton<DataManager>.Instance;
        Dictionary<string, string> row = dm.dDataBuyDaojuChina[sType];
        dm.BuySkillId = int.Parse(sType);
        dm.BuySkillIndex = int.Parse(row["rewardid"]);
        dm.BuySkillCount = int.Parse(row["count"]);
        dm.BuySkillMoney = int.Parse(row["money"]);
        dm.BuySkillName = dm.dDataLanguage[row["name"]][DataManager.Language];
        dm.BuySkillIntro = dm.dDataLanguage[row["remark"]][DataManager.Language];
        dm.bBuySkillType = row["type"] == "1";
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.ReadBuy);
    }
}
