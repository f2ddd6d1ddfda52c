/*
 * One booster row of a shop's item page, the part ByGoogleDaoJu (BuyDaoJuGoogle table) and
 * BuyChinaDaoju (BuyDaojuChina table) share: SetType fills it from a row of its table (reward id,
 * count, price, name key); Buy hands the row to the ReadBuy window, which takes the coins (or cnGb
 * where PaidInGb) and delivers through PayManager.buyForID.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public abstract class DaojuRow : MonoBehaviour
{
    public Image Icon;
    public Text CountText;
    public Text MoneyText;
    public Text NameText;

    //表的行号, 也是 DB_BuyInitlist 里存的值
    private string sType;

    protected abstract Dictionary<string, Dictionary<string, string>> Table { get; }

    //用 cnGb 付款
    protected virtual bool PaidInGb(Dictionary<string, string> row)
    {
        return false;
    }

    public virtual void SetType(string type)
    {
        sType = type;
        Dictionary<string, string> row = Table[type];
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
        Dictionary<string, string> row = Table[sType];
        dm.BuySkillId = int.Parse(sType);
        dm.BuySkillIndex = int.Parse(row["rewardid"]);
        dm.BuySkillCount = int.Parse(row["count"]);
        dm.BuySkillMoney = int.Parse(row["money"]);
        dm.BuySkillName = dm.dDataLanguage[row["name"]][DataManager.Language];
        dm.BuySkillIntro = dm.dDataLanguage[row["remark"]][DataManager.Language];
        dm.bBuySkillType = PaidInGb(row);
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.ReadBuy);
    }
}
