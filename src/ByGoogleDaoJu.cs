/*
 * One item of the Google shop's booster shelf (BuyGoldPanel, tab 0): SetType fills it from a row of
 * the BuyDaoJuGoogle table (reward id, count, coin price, name key); Buy hands the row to the
 * ReadBuy window, which takes the coins and delivers through PayManager.buyForID.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ByGoogleDaoJu : MonoBehaviour
{
    public Image Icon;
    public Text CountText;
    public Text MoneyText;
    public Text NameText;

    //BuyDaoJuGoogle 的行号, 也是 DB_BuyInitlist 里存的值
    private string sType;

    public void SetType(string type)
    {
        sType = type;
        Dictionary<string, string> row = Singleton<DataManager>.Instance.dDataBuyDaojuGoogle[type];
        Icon.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + row["rewardid"], 284, 200);
        CountText.text = "x" + row["count"];
        MoneyText.text = row["money"];
        NameText.text = Singleton<DataManager>.Instance.dDataLanguage[row["name"]][DataManager.Language];
    }

    public void Buy()
    {
        if (!DataManager.bClick)
            return;
        SoundController.Sound.playNow("button");
        DataManager dm = Singleton<DataManager>.Instance;
        Dictionary<string, string> row = dm.dDataBuyDaojuGoogle[sType];
        dm.BuySkillId = int.Parse(sType);
        dm.BuySkillIndex = int.Parse(row["rewardid"]);
        dm.BuySkillCount = int.Parse(row["count"]);
        dm.BuySkillMoney = int.Parse(row["money"]);
        dm.BuySkillName = dm.dDataLanguage[row["name"]][DataManager.Language];
        dm.BuySkillIntro = dm.dDataLanguage[row["remark"]][DataManager.Language];
        dm.bBuySkillType = false;
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.ReadBuy);
    }
}
