/*
 * One item of the Google shop's booster shelf (BuyGoldPanel, tab 0): a DaojuRow of the
 * BuyDaoJuGoogle table (reward id, count, coin price, name key), always paid in coins.
 */
using System.Collections.Generic;

public class ByGoogleDaoJu : DaojuRow
{
    protected override Dictionary<string, Dictionary<string, string>> Table
    {
        get { return Singleton<DataManager>.Instance.dDataBuyDaojuGoogle; }
    }
}
