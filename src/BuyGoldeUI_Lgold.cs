/*
 * Fills and drives one gold-coin purchase panel. InitGoldUI reads one row of the dDataBuyGold
 * table by button index and sets the price, base amount, bonus, banners and icon. It stores the
 * row's PayKey in a hidden text, and for indices 16 and 2 to 6 it shows a per-pack purchase
 * counter; when that counter equals 5 it sets isok and shows the free button. Pay waits for the
 * button animation and runs CallPay, which reads the same hidden key. CallPay then either calls
 * ResultPay and resets the counter (when isok is set) or starts a normal PayManager payment, so
 * InitGoldUI must run before Pay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using LitJson;


/// <summary>
/// 金币购买界面
/// </summary>
public class BuyGoldeUI_Lgold : MonoBehaviour
{

    public GameObject Pay_Btn;

    /// <summary>
    /// Icon sprites picked by the row's iconType column, so there must be an entry for every
    /// iconType value in the table.
    /// </summary>
    public Sprite[] liCon;

    public GameObject IconObj;

    public GameObject unlimitedlives;
    /// <summary>
    /// 向好友赠送泡泡糖
    /// </summary>
    public GameObject unlimitedlives5;
    public GameObject GivingGb;


    /// <summary>
    /// 美元text
    /// </summary>
    public Text MMoney;
    public Text Sremark;
    public Text GbText;
    public GameObject SaleObj;            //折扣标题
    public GameObject BestObj;            //抢购标题
    /// <summary>
    /// Counter markers: InitGoldUI activates the first N entries, where N is the stored purchase
    /// count, so the list needs at least as many entries as the highest count reached.
    /// </summary>
    public List<GameObject> LBuyGoldeUI_Huodong;

    /// <summary>
    /// Hidden text that carries the PayKey from InitGoldUI to CallPay, where it is compared against
    /// the known product keys.
    /// </summary>
    public Text PayKeyTextObj;
    /// <summary>
    /// Shown when the current pack's counter equals 5; CallPay hides it again after either payment
    /// path.
    /// </summary>
    public GameObject FreeButtn;

    /// <summary>
    /// Set by InitGoldUI when the shown pack's counter equals 5. While it is true, CallPay takes
    /// the ResultPay path instead of a normal payment, and each matching branch sets it back to
    /// false.
    /// </summary>
    public bool isok = false;


    // Use this for initialization
    void Start()
    {
    }

    public void Pay()
    {

        // Waits DataManager.btnAnimationTime before paying so the button animation can play first.
        StartCoroutine(CallPay(DataManager.btnAnimationTime));
    }

    /// <summary>
    ///关闭赠送 爱心
    /// </summary>
    public void CloseFirstSendPower()
    {
        unlimitedlives.SetActive(false);
    }

    IEnumerator CallPay(float time)
    {
        yield return new WaitForSeconds(time);

        // At most one of the six blocks below runs, because each matching block clears isok and
        // every later block tests isok first.
        if (isok)
        {
            if (isok&&PayKeyTextObj.text.ToString() == "CandyDay_199_01")
            {
                PayManager.pay.ResultPay("CandyDay_199_01");
                int Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold199", 0);
                // Resets this pack's stored counter to 0, so the next InitGoldUI activates no
                // markers for it and the counter no longer equals 5.
                Singleton<DataManager>.Instance.SaveDBKey("db_BuyGold199", 0);
                Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold199", 0);
                isok = false;
            }

            if (isok && PayKeyTextObj.text.ToString() == "CandyDay_499_01")
            {
                PayManager.pay.ResultPay("CandyDay_499_01");
                int Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold499", 0);
                Singleton<DataManager>.Instance.SaveDBKey("db_BuyGold499", 0);
                Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold499", 0);
                isok = false;
            }
            if (isok && PayKeyTextObj.text.ToString() == "CandyDay_999_01")
            {
                PayManager.pay.ResultPay("CandyDay_999_01");
                int Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold999", 0);
                Singleton<DataManager>.Instance.SaveDBKey("db_BuyGold999", 0);
                Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold999", 0);
                isok = false;
            }
            if (isok && PayKeyTextObj.text.ToString() == "CandyDay_1999_01")
            {
                PayManager.pay.ResultPay("CandyDay_1999_01");
                int Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold1999", 0);
                Singleton<DataManager>.Instance.SaveDBKey("db_BuyGold1999", 0);
                Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold1999", 0);
                isok = false;
            }
            if (isok && PayKeyTextObj.text.ToString() == "CandyDay_4999_01")
            {
                PayManager.pay.ResultPay("CandyDay_4999_01");
                int Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold4999", 0);
                Singleton<DataManager>.Instance.SaveDBKey("db_BuyGold4999", 0);
                Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold4999", 0);
                isok = false;
            }
            if (isok && PayKeyTextObj.text.ToString() == "CandyDay_9999_01")
            {
                PayManager.pay.ResultPay("CandyDay_9999_01");
                int Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold9999", 0);
                Singleton<DataManager>.Instance.SaveDBKey("db_BuyGold9999", 0);
                Te = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold9999", 0);
                isok = false;
            }

        }
        else
        {
            // Normal path: starts a PayManager payment for the key that InitGoldUI stored.
            PayManager.pay.Pay(PayKeyTextObj.text.ToString());
        }
        
        // The free button is hidden after either path; the null check lets panels without one
        // still pay.
        if(FreeButtn)
        {
            FreeButtn.SetActive(false);
        }  
        Debug.Log(PayKeyTextObj.text.ToString());
    }



    /// <summary>
    ///  购买金币的根据凭借索引来初始化UI的值
    /// </summary>
    /// <param name="index"> 参数表达的含义是 第几个按钮被点击， 即 BuyGold.csv 文件中的index键 </param>
    public void InitGoldUI(int index)
    {
        // Activates the panel and reads every column from the row keyed by the index as a string;
        // for example, index 3 reads row "3".
        gameObject.SetActive(true);
        unlimitedlives.SetActive(false);
        string num = Singleton<DataManager>.Instance.dDataBuyGold[index.ToString()]["iNum"];
        string money = Singleton<DataManager>.Instance.dDataBuyGold[index.ToString()]["iMoney"];
        string remark = Singleton<DataManager>.Instance.dDataBuyGold[index.ToString()]["remark"];
        // In China mode the coin total comes from the remarkcn column instead, and the switch
        // below parses whichever column was chosen.
        if (InitGame.isChina == true)
        {
            remark = Singleton<DataManager>.Instance.dDataBuyGold[index.ToString()]["remarkcn"];
        }
        string iconType = Singleton<DataManager>.Instance.dDataBuyGold[index.ToString()]["iconType"];    //金币图标
        string PayKey = Singleton<DataManager>.Instance.dDataBuyGold[index.ToString()]["PayKey"];
        string tip = Singleton<DataManager>.Instance.dDataBuyGold[index.ToString()]["tip"];

        if (index == 16)
            unlimitedlives.SetActive(false);

        SaleObj.SetActive(false);
        BestObj.SetActive(false);

        int unlimitedlives_bool = int.Parse(Singleton<DataManager>.Instance.dDataBuyGold[index.ToString()]["unlimitedlives"]);
        int isS = int.Parse(Singleton<DataManager>.Instance.dDataBuyGold[index.ToString()]["tip"]);       

        // tip "1" shows the sale banner and "2" the best-offer banner; both were hidden just
        // above, so any other value leaves neither shown.
        if (tip == "1")
        {
            SaleObj.SetActive(true);
        }      
        else if (tip == "2")
        {
            BestObj.SetActive(true);
        }
        else if (SaleObj != null)
        {
            SaleObj.gameObject.SetActive(false);
            
        }



        // The key is kept in a hidden text so CallPay can read it when the button is pressed.
        PayKeyTextObj.text = PayKey;
        PayKeyTextObj.transform.gameObject.SetActive(false);



        string sremark = "0";
        string Giving_Gb = "0"; //赠送的金币数目 
        // remark holds the total coins, and each case splits it into the base amount shown in
        // Sremark and the bonus shown in GbText, which add back up to the total; for example, 295
        // becomes 250 plus 45, and 4500 becomes 2500 plus 2000. int.Parse throws if remark is not
        // a number.
        switch (int.Parse(remark))
        {
            case 50:

                sremark = "50";
                Giving_Gb = "0";
                break;
            case 135:
                sremark = "125";
                Giving_Gb = "10";
               
                break;
            case 295:
                sremark = "250";
                Giving_Gb = "45";

                break;
            case 650:
                sremark = "500";
                Giving_Gb = "150";


                break;
            case 1850:
                sremark = "1250";
                Giving_Gb = "600";

                break;
            case 4500:
                sremark = "2500";
                Giving_Gb = "2000";

                break;

            // Any other total shows 0 for both the base amount and the bonus.
            default:
                remark = "0";
                Giving_Gb = "0";


                break;
        }
        //获取赠送礼物的数量
        Sremark.text = sremark;
        GbText.text = Giving_Gb;
        //领取金币 多倍
        if (index ==16)
        {
            
            // Each pack index reads its own stored counter: 16 uses db_BuyGold199, and 2 to 6 use
            // the 499 to 9999 keys, which are the same keys CallPay resets. A count of 3 activates
            // markers 0 to 2, and a count of 5 turns on the free path.
            int TT = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold199", 0);
            if(TT==5)
            {
                FreeButtn.SetActive(true);
                isok = true;
            }
            for (int i=0;i<TT;i++)
            {
                LBuyGoldeUI_Huodong[i].SetActive(true);
            }
           
        }
        if (index == 2)
        {
            int TT = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold499", 0);
            if (TT == 5)
            {
                FreeButtn.SetActive(true);
                isok = true;
            }
            for (int i = 0; i < TT; i++)
            {
                LBuyGoldeUI_Huodong[i].SetActive(true);
            }
        }
        if (index == 3)
        {
            int TT = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold999", 0);
            if (TT == 5)
            {
                FreeButtn.SetActive(true);
                isok = true;
            }
            for (int i = 0; i < TT; i++)
            {
                LBuyGoldeUI_Huodong[i].SetActive(true);
            }
        }
        if (index == 4)
        {
            int TT = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold1999", 0);
            if (TT == 5)
            {
                FreeButtn.SetActive(true);
                isok = true;
            }
            for (int i = 0; i < TT; i++)
            {
                LBuyGoldeUI_Huodong[i].SetActive(true);
            }
        }
        if (index == 5)
        {
            int TT1 = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold4999", 0);
            if (TT1 == 5)
            {
                FreeButtn.SetActive(true);
                isok = true;
            }
            for (int i = 0; i < TT1; i++)
            {
                LBuyGoldeUI_Huodong[i].SetActive(true);
            }
        }
        if (index == 6)
        {
            int TT = Singleton<DataManager>.Instance.GetDBKey("db_BuyGold9999", 0);
            if (TT == 5)
            {
                FreeButtn.SetActive(true);
                isok = true;
            }
            for(int i=0;i<TT;i++)
            {
                LBuyGoldeUI_Huodong[i].SetActive(true);
            }
           
        }
        
        // Packs of more than 25 coins show the unlimitedlives element; for example, num "50" shows
        // it and "25" does not.
        if (int.Parse(num) > 25)
            unlimitedlives.SetActive(true);


        MMoney.text = "$" + money;
        // China mode overrides the choices above: it hides unlimitedlives and the sale banner and
        // uses the yuan sign.
        if (InitGame.isChina)
        {
            unlimitedlives.SetActive(false);
            MMoney.text = "￥" + money;
            SaleObj.gameObject.SetActive(false);
        }
        // iconType is parsed as an index into liCon.
        IconObj.GetComponent<Image>().sprite = liCon[int.Parse(iconType)];
    }

    // Update is called once per frame
    void Update()
    {
    }
}
