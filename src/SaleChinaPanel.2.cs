/*
 * Shows one sale or gift pack, picked by DataManager.iSaleKey. InitUI uses the key to set the
 * button text, the button position, the background and the close button. Onpay routes a press by
 * the same key. Keys 1, 3, 5 and 9 stop if a purchase record exists. Key 11 grants a free reward
 * after 24 hours from first login, key 2 opens the BuyChina panel, and key 5 grants a free reward.
 * Every other key goes to PayManager.PayChina. Free rewards close the panel three seconds later,
 * and closing or exiting also branches on the key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

//====================================================
//介面(功能描写):折扣包中国版  
//====================================================
public class SaleChinaPanel : SaleChinaPanelBase
{
    public static SaleChinaPanel panel;
    public GameObject Close_Btn;
    public GameObject Pay_Btn;
    public Text BtnText;
    public Sprite spBtn_null;
    public Image SaleBG;
    //----------------------------程式初始-------------------------    
    public override void InitUI()
    {
        // Static handle to the most recently initialised instance, so other code can reach the
        // open panel.
        panel = this;

        // Moves the one-shot OpenSaleChina request into OpenSaleChinaAndPlay and clears it, so
        // OnExit later sees OpenSaleChina as false unless something sets it again.
        if (Singleton<DataManager>.Instance.OpenSaleChina)
        {
            Singleton<DataManager>.Instance.OpenSaleChinaAndPlay = true;
            Singleton<DataManager>.Instance.OpenSaleChina = false;
        }

        // Default label; the key checks below run in order and later ones overwrite it, so key 10
        // ends with its own price text and key 11 with the free-claim text.
        BtnText.text = "立即购买";

        if (Singleton<DataManager>.Instance.iSaleKey == 2)
        {
            BtnText.text = "立即充值";
        }

        if (Singleton<DataManager>.Instance.iSaleKey == 6 || Singleton<DataManager>.Instance.iSaleKey == 8 || Singleton<DataManager>.Instance.iSaleKey == 9 || Singleton<DataManager>.Instance.iSaleKey == 10)
        {
            // Shifts the pay button 15 local units down for keys 6, 8, 9 and 10, relative to
            // wherever it currently sits.
            Pay_Btn.transform.localPosition -= new Vector3(0, 15, 0); 
        }
        if (Singleton<DataManager>.Instance.iSaleKey == 5)
        {
            // Key 5 hides the close button, so claiming through the pay button is the only exit
            // this panel offers.
            Close_Btn.gameObject.SetActive(false);
            BtnText.text = "免费领取"; 
        }

       
        if (Singleton<DataManager>.Instance.iSaleKey == 10)
        {
            string strO = "30元购买";
            BtnText.text = strO; 
        }


        if (Singleton<DataManager>.Instance.iSaleKey == 11)
        {
            BtnText.text = "免费领取";
            //---判斷是否能夠按鈕---
            int iNowTime = Util.GetNowTime(); //---現在時間---
            int iDBTime = Singleton<DataManager>.Instance.GetDBKey("DB_FirstLoginGetNowTime", 0); //---登入時間---
            // Elapsed seconds since the stored first-login time, turned into seconds left of a
            // 24-hour window: first login 1000 s ago gives 86400 - 1000 = 85400 left.
            int iTime = iNowTime - iDBTime;
            int allTime = 24 * 3600;
            iTime = allTime - iTime;
            // Any remaining time, including exactly zero, disables the Button component and swaps
            // in the blank sprite; Onpay repeats this check with <= 0 before granting.
            if (iTime >= 0)
            {
                Pay_Btn.GetComponent<Button>().enabled = false;
                Pay_Btn.GetComponent<Image>().sprite=spBtn_null; 
            }
        }

        // Background path ends in the key, e.g. key 3 loads "Img/salesgift/sales_gem_3".
        SaleBG.sprite =  Util.GetResourcesSprite("Img/salesgift/sales_gem_" + Singleton<DataManager>.Instance.iSaleKey, 662, 854); 

        // Marks the sale as open; only SaleClose sets it back to true.
        Singleton<DataManager>.Instance.bCloseSale = false;
    }

    public void SaleClose()
    {
        Singleton<DataManager>.Instance.bCloseSale = true;
        UI.Instance.ClosePanel();
    }

    public void ScloseUI()
    {
        // Deferred close used after the free rewards, so the reward popup is started before the
        // panel goes away.
        StartCoroutine(IEClose());
    }
    IEnumerator IEClose()
    {
        yield return new WaitForSeconds(3);
        UI.Instance.ClosePanel();
    } 
    
    //---購買---
    public override void Onpay()
    { 
        // These keys have a one-time record under "PayKeyLogCandyDay_BUYLB" plus the key. A
        // positive value makes the press do nothing, and Reward5 writes this record for key 5.
        if (Singleton<DataManager>.Instance.iSaleKey == 1||Singleton<DataManager>.Instance.iSaleKey==3||Singleton<DataManager>.Instance.iSaleKey==5||Singleton<DataManager>.Instance.iSaleKey==9)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB"+Singleton<DataManager>.Instance.iSaleKey, 0) > 0)
            {
                return;
            }
        }

        //---購買---
        if (Singleton<DataManager>.Instance.iSaleKey == 11)
        {
            //---判斷是否能夠按鈕---
            int iNowTime = Util.GetNowTime(); //---現在時間---
            int iDBTime = Singleton<DataManager>.Instance.GetDBKey("DB_FirstLoginGetNowTime", 0); //---登入時間---
            int iTime = iNowTime - iDBTime;
            int allTime = 24 * 3600;
            iTime = allTime - iTime;             
            // Zero or less means at least 24 hours have passed. Otherwise the press is ignored,
            // and the return below keeps key 11 out of the payment path in either case.
            if (iTime <= 0)
            {
                //---領24小時獎勵---
                Reward24();
                ScloseUI();
            }
            return;
        }

        if (Singleton<DataManager>.Instance.iSaleKey == 2)
        { 
            // Set before opening BuyChina so that panel can read which caller opened it.
            Singleton<DataManager>.Instance.icloseOpenID = 1;
            UI.Instance.OpenPanel(UIPanelType.BuyChina);
            return;
        }

        if (Singleton<DataManager>.Instance.iSaleKey == 5)
        { 
            Reward5();
            ScloseUI();
        }
        else
        {   
            // Product id is the key appended to a fixed prefix, e.g. key 7 sends
            // "CandyDay_BUYLB7".
            PayManager.pay.PayChina("CandyDay_BUYLB" + Singleton<DataManager>.Instance.iSaleKey); 
            Debug.Log("CandyDay_BUYLB" + Singleton<DataManager>.Instance.iSaleKey);  
        }  
    } 
    //---免費領取-24小時---
    void Reward24()
    { 
        // Records the 24-hour claim under "CandyDay_BUYLB11". Ltype/LNum are parallel display
        // lists for ShowProp that mirror the grants below: type 13 x2 with AddLove5(2), type 1 x2
        // with two spoon skills, and type 15 x20 with addGold(20).
        Singleton<DataManager>.Instance.SaveDBKey("CandyDay_BUYLB11",1);
        List<int> Ltype = new List<int>();
        List<int> LNum = new List<int>();
        Ltype.Add(13);
        LNum.Add(2);
        Ltype.Add(1);
        LNum.Add(2);
        Ltype.Add(15);
        LNum.Add(20);
        Singleton<UserManager>.Instance.addGold(20);
        Singleton<UserManager>.Instance.SendRewardSkill(0, 2, Put_SkillType.skill_spoon);
        Singleton<UserManager>.Instance.AddLove5(2);
       
        if (Ltype.Count > 0)
        {
            BaseUIAnimation.action.ShowProp(Ltype, LNum);
        }
        LevelSceneUI.action.RefreshUI();
        LevelSceneUI.action.ResBtnChina();
    }
    //-------
    void Reward5()
    {
        // Writes the record that the top of Onpay checks for key 5, so it can be claimed once.
        // Type 8 x2 pairs with AddLoveInfinite(1f), matching SignChinaPanel's 0.5 per unit for
        // type 8.
        Singleton<DataManager>.Instance.SaveDBKey("PayKeyLogCandyDay_BUYLB5",1); 
        List<int> Ltype = new List<int>();
        List<int> LNum = new List<int>();
        Ltype.Add(8);
        LNum.Add(2);
        Ltype.Add(1);
        LNum.Add(2);
        Ltype.Add(15);
        LNum.Add(10);
        Singleton<UserManager>.Instance.addGold(10);
        Singleton<UserManager>.Instance.SendRewardSkill(0, 2, Put_SkillType.skill_spoon);
        Singleton<UserManager>.Instance.AddLoveInfinite(1f);   
        if (Ltype.Count > 0)
        {
            BaseUIAnimation.action.ShowProp(Ltype, LNum);
        }
        LevelSceneUI.action.RefreshUI();        
    }
    //----------
    //---關閉---
    public override void OnS_CloseButton()
    {
        // For key 4, closing opens the BuyLivesChina panel instead of running the base close.
        if (Singleton<DataManager>.Instance.iSaleKey == 4)
        {
            UI.Instance.OpenPanel(UIPanelType.BuyLivesChina);
        }
        else
        {
            base.OnS_CloseButton();
        }
    }
    //---resume---
    public override void OnResumeBase()
    {
        UI.Instance.ClosePanel(false);
    }
    //---退出---
    public override void OnExit()
    {
        if (Singleton<DataManager>.Instance.OpenSaleChina)
        {
            // When the open request is still set, keys 6 and 8 leave by switching to the game
            // scene instead of the normal exit.
            if (Singleton<DataManager>.Instance.iSaleKey == 6 ||Singleton<DataManager>.Instance.iSaleKey == 8)
            {
                Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);    
            }
            else
            {
                base.OnExit();
            }
            Singleton<DataManager>.Instance.OpenSaleChina = false;
        }
        else
        {
            base.OnExit();
        }
    }
    //-------
}
