/*
 * One item of the China shop's item page (BuyChinaPanel, BuyPanel, BuyChinaUI): a DaojuRow of the
 * BuyDaojuChina table (reward id, count, price, currency, name key), paid in coins (type 0) or
 * cnGb (type 1), whose price then shows the Gb icon.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BuyChinaDaoju : DaojuRow
{
    public Image MoneyIcon;
    public Sprite GbIcon;

    protected override Dictionary<string, Dictionary<string, string>> Table
    {
        get { return Singleton<DataManager>.Instance.dDataBuyDaojuChina; }
    }

    protected override bool PaidInGb(Dictionary<string, string> row)
    {
        return row["type"] == "1";
    }

    public override void SetType(string type)
    {
        base.SetType(type);
        //Gb购买的显示Gb图标, 同 ReadBuy
        if (PaidInGb(Table[type]))
        {
            MoneyIcon.sprite = GbIcon;
        }
    }
}
