/*
 * Shows a sale popup whose contents and button behaviour are chosen by DataManager.iSaleKey.
 * OnStart sets the button label, position, enabled state, close-button visibility and background
 * sprite from that key. For key 11 the button is disabled until 24 hours after the stored
 * first-login time. Pay routes by key: some keys are one-time purchases, keys 5 and 11 grant
 * rewards directly and close after a delay, key 2 only sets a flag and closes, and all other keys
 * start a purchase through PayManager.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 国服中间
/// </summary>
public class SaleChinaUI : BaseUI
{
    public GameObject Close_Btn;
    public GameObject Pay_Btn;
    public Text BtnText;
    public Sprite spBtn_null;
    public Image SaleBG;

    /// <summary>
    /// Set in OnStart, so it refers to the most recently started instance.
    /// </summary>
    public static SaleChinaUI action;

    public override EnumUIType GetUIType()
    {
        return EnumUIType.SaleChinaUI;
    }

    public override void OnStart()
    {
        action = this;
        // Hands the OpenSaleChina request over to OpenSaleChinaAndPlay and clears it, so each
        // request is used by one opening.
        if (Singleton<DataManager>.Instance.OpenSaleChina)
        {
            Singleton<DataManager>.Instance.OpenSaleChinaAndPlay = true;
            Singleton<DataManager>.Instance.OpenSaleChina = false;
        }

        // This is the default label; the key checks that follow may replace it.
        BtnText.text = "立即购买";
        if (Singleton<DataManager>.Instance.iSaleKey == 2) { BtnText.text = "立即充值"; }
        if (Singleton<DataManager>.Instance.iSaleKey == 6 || Singleton<DataManager>.Instance.iSaleKey == 8 ||
            Singleton<DataManager>.Instance.iSaleKey == 9 || Singleton<DataManager>.Instance.iSaleKey == 10)
        {
            // Moves the button 30 units down from wherever it currently sits.
            Pay_Btn.transform.localPosition -= new Vector3(0, 30, 0);
        }
        if (Singleton<DataManager>.Instance.iSaleKey == 5)
        {
            Close_Btn.gameObject.SetActive(false);
            BtnText.text = "免费领取";
        }
        if (Singleton<DataManager>.Instance.iSaleKey == 10) { BtnText.text = "30元购买"; }

        if (Singleton<DataManager>.Instance.iSaleKey == 11)
        {
            BtnText.text = "免费领取";
            int TimeGeter = Util.GetNowTime (); //获取现在的时间
            // Defaults to 0 when no first-login time is stored.
            int DBgetnowtime = Singleton<DataManager>.Instance.GetDBKey("DB_FirstLoginGetNowTime", 0);
            int getT = TimeGeter - DBgetnowtime;
            int day=24*60*60;
            // Seconds left in the 24-hour window. For example, 3600 elapsed gives 82800, so the
            // button is disabled; 90000 elapsed gives -3600, so it stays active.
            getT = day - getT;
            if (getT >= 0) 
            {
                Pay_Btn.GetComponent<Button>().enabled = false;
                Pay_Btn.GetComponent<Image>().sprite = spBtn_null;
            }
        }

        // The background is picked by key; for example, key 3 loads "Img/salesgift/sales_gem_3" at
        // 676x986.
        SaleBG.sprite = Util.GetResourcesSprite("Img/salesgift/sales_gem_" + Singleton<DataManager>.Instance.iSaleKey, 676, 986);
        // Cleared here so that only SaleClose marks the popup as dismissed.
        Singleton<DataManager>.Instance.bCloseSale = false;
    }

    public void SaleClose()
    {
        Singleton<DataManager>.Instance.bCloseSale = true;
        CloseUI(false);
    }
	

    public void Pay()
    {
        // These keys are one-time offers: once their PayKeyLog flag is above 0, tapping does
        // nothing.
        if (Singleton<DataManager>.Instance.iSaleKey == 1 || Singleton<DataManager>.Instance.iSaleKey == 3 ||
            Singleton<DataManager>.Instance.iSaleKey == 5 || Singleton<DataManager>.Instance.iSaleKey == 9)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("PayKeyLogCandyDay_BUYLB" + Singleton<DataManager>.Instance.iSaleKey, 0) > 0) { return; }
        }

        if (Singleton<DataManager>.Instance.iSaleKey == 11)
        {
            // Free gift granted locally without PayManager; ScloseUI closes the window 3 seconds
            // later.
            Reward24();
            ScloseUI();
            return;
        }

        if (Singleton<DataManager>.Instance.iSaleKey == 2)
        {
            Singleton<DataManager>.Instance.icloseOpenID = 1;
            CloseUI(false);
            return;
        }

        if (Singleton<DataManager>.Instance.iSaleKey == 5)
        {
            Reward5();
            ScloseUI();
        }
        else
        {
            // The product id is built from the key; for example, key 7 becomes "CandyDay_BUYLB7".
            PayManager.pay.PayChina("CandyDay_BUYLB" + Singleton<DataManager>.Instance.iSaleKey);
        }
    }

    /// <summary>
    /// Stores CandyDay_BUYLB11, grants the gold, skill and lives, then shows the rewards. idr and
    /// cr are parallel lists for display only, where cr[i] is the count shown for idr[i].
    /// </summary>
    private void Reward24()
    {
        Singleton<DataManager>.Instance.SaveDBKey("CandyDay_BUYLB11", 1);
        var idr = new System.Collections.Generic.List<int>();
        var cr = new System.Collections.Generic.List<int>();
        idr.Add((int)Prop.accelerator); cr.Add(2);//菜刀
        idr.Add((int)Prop.spoon); cr.Add(2);//铲子
        idr.Add((int)Prop.gold); cr.Add(20); //奖励二十金币
        Singleton<UserManager>.Instance.addGold(20);
        Singleton<UserManager>.Instance.SendRewardSkill(0, 2, Put_SkillType.skill_spoon);  //铲子
        Singleton<UserManager>.Instance.AddLove5(2);  //加5心

        if (idr.Count > 0)
        {
            BaseUIAnimation.action.ShowProp(idr, cr, null);
        }

        LevelSceneUI.action.RefreshUI();
        LevelSceneUI.action.ResBtnChina();
    }

    public void ScloseUI()
    {
        StartCoroutine(IEClose());
    }

    private System.Collections.IEnumerator IEClose()
    {
        // The delay leaves time for the reward display before the popup closes.
        yield return new WaitForSeconds(3f);
        CloseUI(false);
    }

    private void Reward5()
    {
        // Writes the same key that Pay checks for key 5, so this gift can be claimed only once.
        Singleton<DataManager>.Instance.SaveDBKey("PayKeyLogCandyDay_BUYLB" + 5, 1);
        var idr = new System.Collections.Generic.List<int>();
        var cr = new System.Collections.Generic.List<int>();
        idr.Add((int)Prop.color); cr.Add(2);//斧头
        idr.Add((int)Prop.spoon); cr.Add(2);//铲子
        idr.Add((int)Prop.gold); cr.Add(10); //奖励10金币
        Singleton<UserManager>.Instance.addGold(10);
        Singleton<UserManager>.Instance.SendRewardSkill(0, 2, Put_SkillType.skill_spoon);  //铲子
        Singleton<UserManager>.Instance.AddLoveInfinite(1f);  //加1小时

        if (idr.Count > 0)
        {
            BaseUIAnimation.action.ShowProp(idr, cr, null);
        }
        LevelSceneUI.action.RefreshUI();
    }

    #region//生命周期

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void OnRelease()
    {
        base.OnRelease();
    }

    #endregion
}
