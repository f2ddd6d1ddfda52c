/*
 * Time-limited sale panel for the current activity. Start stores the instance, starts a
 * once-per-second countdown and sets the localized titles. It then builds the prices and one
 * reward icon per item with a positive count, all from the dDataActivity row of
 * GameActivity.activity.iNowActivity. The countdown closes the activity and the panel once the
 * stored end time has passed. Pay reads the same row's PayKey after the button animation and hands
 * it to PayManager, and a click outside the panel closes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class BuySaleUI : BaseUI 
{
    public GameObject CloseBtn;
    public GameObject PayBtn;
    public GameObject LPaySale;
    public GameObject SalePay_Icon;
    public static BuySaleUI action;
    //文字提示
    public Text SaleTitle;
    public Text SaleTitle_01;
    public Text SaleTitle_02;

    public Text ActivityTimeH;
    public Text ActivityTimeM;
    public Text ActivityTimeS;
    public Text original;
    public Text salemoney;
    public Text pushcondition;

    public override EnumUIType GetUIType()
    {
        return EnumUIType.BuySaleUI;
    }

    void Start()
    {
        action = this;
        StartCoroutine(UpdateTime());
        InitLanguageFont();
        initUI();
        BaseUIAnimation.action.CreateButton(PayBtn.gameObject);
    }

    IEnumerator UpdateTime()
    {
        yield return new WaitForSeconds(0.01f);
        while (true)
        {
            // The stored value is read as an end time: Residue_time is what remains of it against
            // DataManager.GetAudioNowTime. Once that is negative, the activity and the panel close
            // and the loop ends.
            int A_time = int.Parse(Singleton<DataManager>.Instance.GetDBKey("db_Activate_Now", "0"));
            int Residue_time = A_time - DataManager.GetAudioNowTime();
            if (Residue_time < 0)
            {
                LevelSceneUI.action.CloseActivity();
                CloseUI(false);
                break;
            }
            // Splits the remaining seconds into zero-padded fields; for example, 3725 gives "01",
            // "02" and "05". Hours do not wrap at 24, so 90000 seconds shows "25".
            long miao = Residue_time % 60;
            long fen = Residue_time / 60 % 60;
            long xiaoshi = Residue_time / 3600;
            string smiao = miao <= 9 ? "0" + miao : miao + "";
            string sfen = fen <= 9 ? "0" + fen : fen + "";
            string sxiaoshi = xiaoshi <= 9 ? "0" + xiaoshi : xiaoshi + "";
            ActivityTimeH.text = sxiaoshi;
            ActivityTimeM.text = sfen;
            ActivityTimeS.text = smiao;
            yield return new WaitForSeconds(1f);

        }
    }
    public void initUI()
    {
        // Every value here comes from the activity table row keyed by iNowActivity as a string.
        string strori = Singleton<DataManager>.Instance.dDataActivity[(GameActivity.activity.iNowActivity) + ""]["original"];
        string strsalemone = Singleton<DataManager>.Instance.dDataActivity[(GameActivity.activity.iNowActivity) + ""]["salemoney"];
        string strpushcondition = Singleton<DataManager>.Instance.dDataActivity[(GameActivity.activity.iNowActivity) + ""]["pushcondition"];
        // Puts a line break before each "off" in the push condition text.
        strpushcondition = strpushcondition.Replace("off", "\noff");
        pushcondition.text = strpushcondition;
        original.text = "$" + strori;
        salemoney.text = "$" + strsalemone;
        List<string> id = new List<string>();

        // id and strName are parallel lists: index i selects the item column, its language key,
        // and the background and icon passed to SetBg and SetIcon. The two lists must therefore
        // keep the same order.
        id.Add("iGold");
        id.Add("spoon");
        id.Add("dropper");
        id.Add("brush");

        List<string> strName = new List<string>();
        strName.Add("Coins_Name");
        strName.Add("Spoon_Name");
        strName.Add("Dropper_Name");
        strName.Add("Brush_Name");
        for (int i = 0; i < 4; i++)
        {
            int iNum = int.Parse(Singleton<DataManager>.Instance.dDataActivity[(GameActivity.activity.iNowActivity) + ""][id[i]]);
            // Items with a count of 0 or less get no icon.
            if (iNum <= 0) //为0的道具类型不显示
                continue;
            GameObject targetPrefab = GameObject.Instantiate(SalePay_Icon) as GameObject;
            // Passing false keeps the template's local layout under the LPaySale parent.
            targetPrefab.transform.SetParent(LPaySale.transform, false);

            SalePay_Icon Pay_Icon = targetPrefab.GetComponent<SalePay_Icon>();
            Pay_Icon.SetBg(i);
            Pay_Icon.SetIcon(i);
            Pay_Icon.SetName(Singleton<DataManager>.Instance.dDataLanguage[strName[i]][DataManager.Language]);
            Pay_Icon.SetNumber(iNum+"");



        }


    }

    public void InitLanguageFont()
    {
        if (SaleTitle)
        {
            Singleton<DataManager>.Instance.SetLanguageFont(SaleTitle, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[3], 0.448f, "SaleTitle", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(SaleTitle_01, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[0], 0.683f, "SaleTitle_01", "Public");
        }
    }

    /// <summary>
    /// 关闭商店优惠界面
    /// </summary>
    public void CloseSaleUI()
    {
        if (!DataManager.bClick)
            return;

        BaseUIAnimation.action.ClickButton(CloseBtn.gameObject);
        StartCoroutine(Call_CloseSaleUI(DataManager.btnAnimationTime));
    }

    /// <summary>
    /// 支付
    /// </summary>
    public void Pay()
    {

        if (!DataManager.bClick)
            return;

        BaseUIAnimation.action.ClickButton(PayBtn.gameObject);
        StartCoroutine(Call_Pay(DataManager.btnAnimationTime));
    }
    IEnumerator Call_Pay(float time)
    {
        yield return new WaitForSeconds(time);
        // The key is read again at pay time from the current activity row.
        string PayKey = Singleton<DataManager>.Instance.dDataActivity[(GameActivity.activity.iNowActivity) + ""]["PayKey"];
        PayManager.pay.Pay(PayKey);
    }
    IEnumerator Call_CloseSaleUI(float time)
    {
        yield return new WaitForSeconds(time);

        CloseUI(false);
    }

    void Update()
    {
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
            return;

        //-----通用吐回安卓键-----
        if (Input.GetMouseButtonDown(0))  //增加有效点击判断
        {
            GameObject topGameObjcet = GameControllerStart.Instance.TouchChecker(Input.mousePosition);
            if (topGameObjcet == null)
            {
                CloseUI(false);
                return;
            }

            // A click that hits nothing, or hits an object whose name lacks BuySale, closes the
            // panel.
            if (topGameObjcet.name.LastIndexOf("BuySale") < 0)
                CloseUI(false);
        }
    }
}
