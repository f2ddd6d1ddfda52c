/*
 * A China shop panel with tabs, six fixed item offers, real-money packs through PayChina, and gift
 * packs priced in gold. InitUI builds the offers and opens the tab stored in iSelectBuyChinaType,
 * then sets that value back to 2, so a tab chosen by a caller applies only once. Tab 2 has two
 * panel variants, chosen by whether DBbFirstBuy is set. Two button rows map to the same six pay
 * keys.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BuyPanel : BuyPanelBase
{
    public static BuyPanel panel;
    public GameObject[] BtnList;
    public GameObject[] PanelList;
    public Sprite[] btnSprite;
    public GameObject DaojuSon;
    public GameObject DaojuSonF;
    public Button S_lbButton;

    public override void InitUI()
    {
        panel = this;
        InitBuyUI();
        // The stored tab is read before the reset, so a caller's choice is used exactly once.
        ClickBtnSelect(Singleton<DataManager>.Instance.iSelectBuyChinaType);
        Singleton<DataManager>.Instance.iSelectBuyChinaType = 2;
    }

    public void InitBuyUI()
    {
        // Offer types are always 1 to 6 in order; nothing is drawn at random or saved.
        for (int i = 1; i <= 6; i++)
        {
            GameObject LGoldeTem = Instantiate(DaojuSon);
            LGoldeTem.transform.SetParent(DaojuSonF.transform, false);
            LGoldeTem.SetActive(true);
            BuyChinaDaoju LBuyGoldscript = LGoldeTem.GetComponent<BuyChinaDaoju>();
            LBuyGoldscript.SetType(i + "");
        }
    }

    /// <summary>
    /// PanelList needs at least four entries. The loop toggles entries 0 to 2, then entries 2 and 3
    /// are overridden: on tab 2, entry 3 replaces entry 2 once DBbFirstBuy is nonzero, and every
    /// other tab hides both.
    /// </summary>
    public void ClickBtnSelect(int index)
    {
        for (int i = 0; i <= 2; i++)
        {
            if (index == i)
            {
                PanelList[i].gameObject.SetActive(true);
                BtnList[i].GetComponent<Image>().sprite = btnSprite[1];
            }
            else
            {
                PanelList[i].gameObject.SetActive(false);
                BtnList[i].GetComponent<Image>().sprite = btnSprite[0];
            }
        }
        PanelList[2].gameObject.SetActive(index == 2 && !bFirstBuy());
        PanelList[3].gameObject.SetActive(index == 2 && bFirstBuy());
    }
    bool bFirstBuy()
    {
        int bFirstB = Singleton<DataManager>.Instance.GetDBKey("DBbFirstBuy");
        if (bFirstB == 0)
            return false;
        else
            return true;
    }
    /// <summary>
    /// This is the real-money path through PayChina, while Buy spends in-game gold.
    /// </summary>
    public void Pay(string key)
    {
        PayManager.pay.PayChina(key);
    }
    /// <summary>
    /// Acts only on China builds. It returns without any message when gold is short; otherwise it
    /// deducts the price and then grants the key.
    /// </summary>
    public void Buy(string key)
    {
        Debug.Log("key=" + key);
        if (InitGame.isChina)
        {
            int money = int.Parse(Singleton<DataManager>.Instance.dDataPayGoldChina[key]["money"]);
            if (Singleton<UserManager>.Instance.getGold() < money)
            {
                return;
            }
            Singleton<UserManager>.Instance.delGold(money);
            PayManager.pay.PayGive(key);
            LevelSceneUI.action.RefreshUI();
        }
    }
    public override void OnS_lbButton()
    {
        Buy("CandyDay_LB1");
    }
    public override void OnS_lbButton2()
    {
        Buy("CandyDay_LB2");
    }
    public override void OnS_lbButton3()
    {
        Buy("CandyDay_LB3");
    }


    public override void OnS_btnButton()
    {
        Pay("CandyDay_1");
    }

    public override void OnS_btnButton1()
    {
        Pay("CandyDay_2");
    }

    public override void OnS_btnButton2()
    {
        Pay("CandyDay_3");
    }

    public override void OnS_btnButton3()
    {
        Pay("CandyDay_4");
    }

    public override void OnS_btnButton4()
    {
        Pay("CandyDay_5");
    }

    public override void OnS_btnButton5()
    {
        Pay("CandyDay_6");
    }

    /// <summary>
    /// The zs2 buttons use the same keys as the btn buttons, so both rows sell the same six
    /// products.
    /// </summary>
    public override void OnS_zs2Button()
    {
        Pay("CandyDay_1");
    }

    public override void OnS_zs2Button1()
    {
        Pay("CandyDay_2");
    }

    public override void OnS_zs2Button2()
    {
        Pay("CandyDay_3");
    }

    public override void OnS_zs2Button3()
    {
        Pay("CandyDay_4");
    }

    public override void OnS_zs2Button4()
    {
        Pay("CandyDay_5");
    }

    public override void OnS_zs2Button5()
    {
        Pay("CandyDay_6");
    }

    public override void OnS_TButton()
    {
        ClickBtnSelect(0);
    }

    public override void OnS_TButton1()
    {
        ClickBtnSelect(1);
    }

    public override void OnS_TButton2()
    {
        ClickBtnSelect(2);
    }
}
