/*
 * Builds a shop panel with three tabs, a list of gold packs and a daily set of item offers, and
 * spends gold on gift keys. InitUI stores the instance in the static field, selects tab 2, then
 * builds the item offers and the gold list. Each tab click runs ClickBtnSelect again, which also
 * hides S_lbButton once the DB_PandaGiftCount key is nonzero. The item offers are drawn once per
 * day: the day number and the six chosen types are saved under DB keys, so reopening the panel on
 * the same day rebuilds the same offers. Buy acts only when InitGame.isChina is set.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
public class BuyGoldPanel : BuyGoldPanelBase
{
    /// <summary>
    /// The most recently initialized instance, set in InitUI so other code can reach the open
    /// panel.
    /// </summary>
    public static BuyGoldPanel panel;
    public GameObject Buygrld, LGold, EnTitleBg;
    /// <summary>
    /// Holds the gold pack rows made by LoadMoneyList. Each call starts a new list, but rows
    /// already created stay under Buygrld.
    /// </summary>
    List<GameObject> LBuyGoldeUI_LgoldScript;
    public List<GameObject> LBuyGoldeUI_Huodong;
    public GameObject[] BtnList;
    public GameObject[] PanelList;
    public Text[] Titletext;
    public Sprite[] btnSprite;
    public GameObject DaojuSon;
    public GameObject DaojuSonF;
    public Button S_lbButton;
    public Sprite[] lPowerAndMoney;

    public override void InitUI()
    {
        panel = this;
        Singleton<DataManager>.Instance.bFreeDrops = false;
        if (InitGame.isChina)
        {
            EnTitleBg.SetActive(false);
        }
        else
        {
        }
        // The tab is selected before the lists are built, because ClickBtnSelect only toggles
        // panels, sprites and colors that already exist.
        ClickBtnSelect(2);
        InitBuyUI();
        LoadMoneyList();
    }

    void LoadMoneyList()
    {
        LBuyGoldeUI_LgoldScript = new List<GameObject>();
        // When b_isGoolge is set, one row with index 16 comes first, with unlimitedlives hidden
        // and unlimitedlives5 shown, followed by rows 2 to 6, for six rows. Otherwise rows 1 to 5
        // are shown, for five rows.
        if (Singleton<DataManager>.Instance.b_isGoolge == true)
        {
            // This loop runs exactly once, for index 16.
            for (int i = 16; i <= 16; i++)
            {
                GameObject LGoldeTem = Instantiate(LGold);
                // Passing false to SetParent keeps the prefab's local layout instead of its world
                // position, and the scale is then forced to 1.
                LGoldeTem.transform.SetParent(Buygrld.transform, false);
                LGoldeTem.transform.localScale = new Vector3(1, 1, 1);
                BuyGoldeUI_Lgold LBuyGoldscript = LGoldeTem.GetComponent<BuyGoldeUI_Lgold>();
                LBuyGoldscript.InitGoldUI(i);
                LBuyGoldeUI_LgoldScript.Add(LGoldeTem);
                LBuyGoldscript.unlimitedlives.gameObject.SetActive(false);
                LBuyGoldscript.unlimitedlives5.SetActive(true);
            }
            for (int i = 2; i <= 6; i++)
            {
                GameObject LGoldeTem = Instantiate(LGold);
                LGoldeTem.transform.SetParent(Buygrld.transform, false);
                LGoldeTem.transform.localScale = new Vector3(1, 1, 1);
                BuyGoldeUI_Lgold LBuyGoldscript = LGoldeTem.GetComponent<BuyGoldeUI_Lgold>();
                LBuyGoldscript.InitGoldUI(i);
                LBuyGoldeUI_LgoldScript.Add(LGoldeTem);


            }
        }
        else
        {
            for (int i = 1; i <= 5; i++)
            {
                GameObject LGoldeTem = Instantiate(LGold);
                LGoldeTem.transform.SetParent(Buygrld.transform, false);
                LGoldeTem.transform.localScale = new Vector3(1, 1, 1);
                BuyGoldeUI_Lgold LBuyGoldscript = LGoldeTem.GetComponent<BuyGoldeUI_Lgold>();
                LBuyGoldscript.InitGoldUI(i);
                LBuyGoldeUI_LgoldScript.Add(LGoldeTem);
            }
        }
    }

    /// <summary>
    /// Entry 1 of btnSprite marks the selected tab and entry 0 an unselected one. PanelList,
    /// BtnList and Titletext each need at least three entries. An index outside 0 to 2 leaves every
    /// tab unselected.
    /// </summary>
    public void ClickBtnSelect(int index)
    {
        for (int i = 0; i <= 2; i++)
        {
            if (index == i)
            {
                PanelList[i].gameObject.SetActive(true);
                BtnList[i].GetComponent<Image>().sprite = btnSprite[1];
                Titletext[i].GetComponent<Text>().color = new Color(0.972549f, 0.89411765f, 0.5254902f, 1);
            }
            else
            {
                PanelList[i].gameObject.SetActive(false);
                BtnList[i].GetComponent<Image>().sprite = btnSprite[0];
                Titletext[i].GetComponent<Text>().color = new Color(0.7411765f, 0.45882353f, 0.14901961f, 1);
            }
        }

        // bFirstBuy is true for any nonzero stored value, so the panda gift button stays hidden
        // once that key has been written.
        if (bFirstBuy("DB_PandaGiftCount") == true)
        {
            S_lbButton.gameObject.SetActive(false);
        }
        else
        {
            S_lbButton.gameObject.SetActive(true);
        }
    }

    public void InitBuyUI()
    {

        // Only the day of the month is compared. If the stored value is 5 and today is the 5th of
        // a later month, the saved offers are reused.
        if (Singleton<DataManager>.Instance.GetDBKey("DB_BuyInit") != System.DateTime.Now.Day)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_BuyInit", System.DateTime.Now.Day);
            List<int> Lsibe = new List<int>();
            // Picks six distinct types from 1 to 8, since the int upper bound of Random.Range is
            // exclusive, and retries until it finds an unused value. Each pass adds one value, so
            // Lsibe[i] is the value just picked, and it is saved under DB_BuyInitlist0 to
            // DB_BuyInitlist5.
            for (int i = 0; i < 6; i++)
            {
                GameObject LGoldeTem = Instantiate(DaojuSon);
                LGoldeTem.transform.SetParent(DaojuSonF.transform, false);
                LGoldeTem.SetActive(true);
                ByGoogleDaoJu LBuyGoldscript = LGoldeTem.GetComponent<ByGoogleDaoJu>();
                int j;
                while (true)
                {
                    j = Random.Range(1, 9);
                    if (!Lsibe.Contains(j))
                    {
                        Lsibe.Add(j);
                        Singleton<DataManager>.Instance.SaveDBKey("DB_BuyInitlist" + i, Lsibe[i]);
                        break;
                    }
                }

                LBuyGoldscript.SetType(j + "");
            }
        }
        else
        {
            List<int> Lsibe = new List<int>();
            for (int i = 0; i < 6; i++)
            {
                // Zero marks a slot that was never saved and is skipped, so fewer than six offers
                // appear if some keys are missing. Picked values start at 1 and are never zero.
                if (Singleton<DataManager>.Instance.GetDBKey("DB_BuyInitlist" + i) != 0)
                {
                    Lsibe.Add(Singleton<DataManager>.Instance.GetDBKey("DB_BuyInitlist" + i));
                }
            }

            for (int i = 0; i < Lsibe.Count; i++)
            {
                GameObject LGoldeTem = Instantiate(DaojuSon);
                LGoldeTem.transform.SetParent(DaojuSonF.transform, false);
                LGoldeTem.SetActive(true);
                ByGoogleDaoJu LBuyGoldscript = LGoldeTem.GetComponent<ByGoogleDaoJu>();

                LBuyGoldscript.SetType(Lsibe[i] + "");
            }
        }

    }

    /// <summary>
    /// Reads the price from dDataPayGoldChina[key]["money"]; int.Parse throws on text that is not a
    /// number. If the player has too little gold, the method returns without any message. Otherwise
    /// the gold is deducted before PayGive grants the key's contents, and then the level UI
    /// refreshes.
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
    /// <summary>
    /// Returns true when the value stored under the given DB key is nonzero.
    /// </summary>
    bool bFirstBuy(string Easy)
    {
        int bFirstB = Singleton<DataManager>.Instance.GetDBKey(Easy);
        if (bFirstB == 0)
            return false;
        else
            return true;
    }
    /// <summary>
    /// Each of the three gift buttons passes a fixed product key to PayManager.pay.Pay.
    /// </summary>
    public override void OnS_lbButton()
    {
        PayManager.pay.Pay("CandyGoogle_PandaGift");
    }

    public override void OnS_lbButton2()
    {
        PayManager.pay.Pay("CandyGoogle_BravoGift");
    }

    public override void OnS_lbButton3()
    {
        PayManager.pay.Pay("CandyGoogle_FamilyGift");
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
    /// <summary>
    /// When the scene type is GameScene, skill icons are reset, but only if a GamePanelUI instance
    /// exists.
    /// </summary>
    public override void OnExit()
    {
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
        {
            if (GamePanelUI.action != null)
            {
                GamePanelUI.action.ResetSkillIconAll();
            }
        }
    }

    public delegate void CallInitBuyUI();
}
