/*
 * Lives purchase panel shown when the player lacks lives. OnStart hides the stars above the
 * current power and swaps in full-state sprites when lives are full or infinite. In China mode it
 * also hides the Facebook controls and may show a first-purchase price. Each button passes a
 * DataManager.bClick guard, a click animation and a coroutine delay. Buying spends gold for the
 * missing lives or sends the player to the gold panel, asking sends a Facebook request, and
 * closing may first open an offer panel. A click outside the panel closes it, and buyOk plus the
 * stars' enabled flags link the buy path to the refill animation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 爱心不足购买爱心界面
/// </summary>
public class BuyLivesUI : BaseUI 
{
    /// <summary>
    /// Set to the current panel in OnStart so other code can reach it.
    /// </summary>
    public static BuyLivesUI action;        //调用单例

    public Text iMoney;
    public Image[] star;     //爱心显示个数
    public Text RetryText;          //分享爱心标题

    public GameObject Close_Btn;   //关闭按钮
    public GameObject Add_Power_Btn;    //购买爱心按钮
    public GameObject Ask_Facebook_Btn;     //分享爱心按钮
    public GameObject LiveImgTitle;

    public Text TextRemark;
    public Text LivesAskBtnText;

    public Image  CenterImg; //背景中的图片
    public Sprite FullImg; //满星的图片

    public Image ImageBtnImg; //按钮的状态
    public Sprite btnFullImg; //按钮满星显示的图片

    public Text MoneyText; //金额显示
    public Text goGameText; // 当爱心满后进行跳转时候的显示

    /// <summary>
    /// Set only after a gold purchase succeeds; _CloseAnimation reads it to decide whether to load
    /// the game scene.
    /// </summary>
    private  bool buyOk = false;


    public override EnumUIType GetUIType()
    {
        return EnumUIType.BuyLivesUI;
    }

    public override void OnStart()
    {
        Singleton<DataManager>.Instance.bBuyLivesUI = false;

        // China mode hides the Facebook ask button and title, and the price text depends on
        // whether lives are already full.
        if (InitGame.isChina)
        {
            Add_Power_Btn.transform.localPosition = new Vector3(0, Add_Power_Btn.transform.localPosition.y, Add_Power_Btn.transform.localPosition.z);
            Ask_Facebook_Btn.SetActive(false);
            LiveImgTitle.SetActive(false);

            //汉化那一块屏蔽的 标记
            if (Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0) //判断是否那样可以跳转
            {
                goGameText.gameObject.SetActive(true);
                MoneyText.gameObject.SetActive(false);
            }
            else
            {
                // The first-purchase flag key includes the current day, so the price of 30 shown
                // here applies once per day. Call_buyPower reads and sets the same key.
                int _iFirstBuyPower = Singleton<DataManager>.Instance.GetDBKey("DB_FirstBuyPower" + Util.GetNowTime_Day(), 0);
                if (_iFirstBuyPower == 0)
                {
                    MoneyText.text = "30";
                }
            }  
        }
        action = this;
        buyOk = false;
       
        InitLanguageFont(); //文本的颜色设置

        LoadStar(); //显示爱心的个数
        
        BaseUIAnimation.action.CreateButton(Add_Power_Btn.gameObject);

        // Infinite lives make the panel close right after setup.
        if (Singleton<UserManager>.Instance.getLoveInfinite() > 0)
        {
            CloseUI(false);
        }
        CheckFull();
    }

    /// <summary>
    /// Swaps in the full-state sprites when power has reached iLoveMaxAll or lives are infinite;
    /// outside China mode the button sprite changes as well.
    /// </summary>
    private void CheckFull()
    {
        if (InitGame.isChina)
        {
            //汉化那一块的采用行为
            if (Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
            {
                CenterImg.sprite = FullImg;
            }
        }
        else
        {
            if (Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
            {
                CenterImg.sprite = FullImg;
                ImageBtnImg.sprite = btnFullImg;

            }

        }
        
    }


    void Update()
    {
        // In the game scene the outside-click check is skipped entirely.
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
            return;

        //-----通用吐回安卓键-----
        if (Input.GetMouseButtonDown(0))  //增加有效点击判断
        {
            // Closes the panel on a click that hits nothing, or hits an object whose name does not
            // contain BuyLivesUI; LastIndexOf returns -1 when the text is absent.
            GameObject topGameObjcet = GameControllerStart.Instance.TouchChecker(Input.mousePosition);
            if (topGameObjcet == null)
            {
                CloseUI(false);
                return;
            }

            if (topGameObjcet.name.LastIndexOf("BuyLivesUI") < 0)
                CloseUI(false);
        }
    }

    public void InitLanguageFont()
    {
        if (TextRemark)
        {

            Singleton<DataManager>.Instance.SetLanguageFont(TextRemark, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0, "Live_Exp", "Public");
            Singleton<DataManager>.Instance.SetLanguageFont(LivesAskBtnText, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[0], 0, "LivesAskBtn", "Public");
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    /// <summary>
    /// 刷新星星的显示数量
    /// </summary>
    private void LoadStar()
    {

        // Hides stars from the front of the array: star[4 - i] is hidden for every i at or above
        // the star count, so power 3 hides star[1] and star[0]. In China mode each star stands for
        // 6 power, so power 13 gives 2 stars and hides star[2] down to star[0]. The array needs at
        // least five entries.
        int _iPower = Singleton<UserManager>.Instance.getPower();
        if (InitGame.isChina)
        {
            //汉化那一块的采用行为
            for (int i = 0; i < 5; i++)
            {
                if (i >= _iPower/6)
                {
                    star[4 - i].enabled = false;
                }
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                if (i >= _iPower)
                {
                    star[4 - i].enabled = false;
                }
            }
        }
    }

    protected override void OnRelease()
    {
        base.OnRelease();
    }

    /// <summary>
    /// After the animation delay, it buys only when power is below iLoveMaxAll and lives are not
    /// infinite; otherwise nothing happens and the panel stays open.
    /// </summary>
    IEnumerator Call_buyPower(float time)
    {
        yield return new WaitForSeconds(time);

        if (Singleton<UserManager>.Instance.getPower() < Singleton<DataManager>.Instance.iLoveMaxAll && Singleton<UserManager>.Instance.getLoveInfinite() <= 0)
        {
            // The purchase fills power up to iLoveMaxAll; for example, a max of 5 and power 2 buys
            // 3.
            int iPower = Singleton<DataManager>.Instance.iLoveMaxAll - Singleton<UserManager>.Instance.getPower();
            if (iPower <= 0)
            {
                iPower = Singleton<DataManager>.Instance.iLoveMaxAll;
            }


            // The price is 60 gold, or 30 in China mode while today's first-purchase flag is still
            // 0.
            int iGold = 60;

            if (InitGame.isChina)
            {
                int _iFirstBuyPower = Singleton<DataManager>.Instance.GetDBKey("DB_FirstBuyPower" + Util.GetNowTime_Day(), 0);
                if (_iFirstBuyPower == 0)
                {
                    iGold = 30;
                }
            }

            if (Singleton<UserManager>.Instance.getGold() < iGold)
            { //金币不足去购买金币
                // Not enough gold: opens the gold panel and this panel through UIManager, then
                // closes the current instance.
                EnumUIType[] uiTypes = new EnumUIType[]{EnumUIType.BuyGoldUI,EnumUIType.BuyLivesUI};
                Singleton<UIManager>.Instance.OpenUI(uiTypes);
                CloseUI(false);
                yield break;
            }
            else
            { //金币足够购买爱心

                // Sets today's first-purchase flag, so the price of 30 is not offered again the
                // same day.
                buyOk = true;
                Singleton<DataManager>.Instance.SaveDBKey("DB_FirstBuyPower" + Util.GetNowTime_Day(), 1);
                
                Singleton<UserManager>.Instance.buyPower(iGold, iPower);
                
                // Refreshes the level screen, then plays the star refill animation, which closes
                // the panel.
                LevelSceneUI.action.RefreshUI();
                StartCoroutine(_CloseAnimation());
            }

        }


    }

    /// <summary>
    /// buyPower的封装
    /// </summary>
    public void buyPower()
    {
        // DataManager.bClick gates every button on this panel; when it is false the click is
        // ignored.
        if (!DataManager.bClick)
            return;

        BaseUIAnimation.action.ClickButton(Add_Power_Btn.gameObject);
        if (InitGame.isChina)
        {
            // In China mode a full or infinite state closes the panel instead of buying, matching
            // the goGameText shown in OnStart.
            if (Singleton<UserManager>.Instance.getPower() >= Singleton<DataManager>.Instance.iLoveMaxAll || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
            {
                CloseUI(false);
            }
            else
            {
                StartCoroutine(Call_buyPower(DataManager.btnAnimationTime));
            }
        }
        else
        {
            StartCoroutine(Call_buyPower(DataManager.btnAnimationTime));
        }
            

    }



    /// <summary>
    ///  金币不足 关闭购买界面时 的输出口判断
    /// </summary>
    public void CloseAnimation()
    {
        if (!DataManager.bClick)
            return;

        BaseUIAnimation.action.ClickButton(Close_Btn.gameObject);
       StartCoroutine( Call_CloseAnimation(DataManager.btnAnimationTime));
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    IEnumerator Call_CloseAnimation(float time)
    {
        yield return new WaitForSeconds(time);
        // When power is below iCutLove, LibaoUI opens an offer panel before the UIManager call;
        // the panel then closes in every case.
        if (Singleton<UserManager>.Instance.getPower() < Singleton<UserManager>.Instance.iCutLove)
        {
            EnumUIType[] uiTypes = new EnumUIType[2];
            LibaoUI();
            Singleton<UIManager>.Instance.OpenUI(uiTypes);
        }
        CloseUI(false);
    }
    /// <summary>
    /// 购买按钮的动画与判断
    /// </summary>
    public IEnumerator _CloseAnimation()
    {
        SoundController.Sound.playNow("ui_shop_buy");
        // Refills the stars hidden by LoadStar, from star[4] down to star[0], one every 0.18
        // seconds with an animation.
        for (int i = 4; i >= 0; i--)
        {
            if (!star[i].enabled)
            {
                yield return new WaitForSeconds(0.18f);
                star[i].enabled = true;
                BaseUIAnimation.action.StarAnimation(star[i]);
            }
        }

        // The game scene loads only when a purchase happened and ChangeSceneType is GameScene; the
        // panel closes either way.
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene && buyOk)
        {
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
        }

        CloseUI(false);
    }




    IEnumerator Call_OpenLivesAsk(float time)
    {
        yield return new WaitForSeconds(time);

        askFb();
    }
    /// <summary>
    /// 向Facebook 请求爱心
    /// </summary>
    public void askFb()
    {
        // Logged-in players send an app request to app users, and the callback closes the panel
        // whatever the result. Otherwise a Facebook login starts and the panel stays open.
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            Facebook.Unity.FB.AppRequest(
                FaceBookApi.FacebookAskString,
                null,
                new List<object>() { "app_users" },
                null,
                null,
                null,
                "Ask Loves Title",
                result =>
                {
                    CloseUI(false);
                    return;
                }
                );
        }
        else
        {
            FaceBookApi.Action.FackBookLogin();
        }
    }

    /// <summary>
    /// 分享爱心按钮的动画与判断
    /// </summary>
    public void OpenLivesAsk()
    {
        if (!DataManager.bClick)
            return;

        BaseUIAnimation.action.ClickButton(Ask_Facebook_Btn.gameObject);
        StartCoroutine(Call_OpenLivesAsk(DataManager.btnAnimationTime));

    }
    public void LibaoUI()
    {
        // Random.Range with integers excludes the upper bound, so num is 1 to 599 and the last
        // branch catches every roll the others skip. Each earlier branch needs its flag and clears
        // it once used. A roll of 150 with SuperSale false and bUI1 true opens BuyDaojuLb1; if
        // bUI1 is also false, it falls through to the bUI2 test, since 150 is below 300 too.
        int num = Random.Range(1, 600);
        if (num < 100 && DataManager.SuperSale)
        {
            UI.Instance.OpenPanel(UIPanelType.SuperSale, null);
            DataManager.SuperSale = false;
        }
        else if (num < 200 && DataManager.bUI1)
        {
            UI.Instance.OpenPanel(UIPanelType.BuyDaojuLb1, null);
            DataManager.bUI1 = false;
        }
        else if (num < 300 && DataManager.bUI2)
        {
            UI.Instance.OpenPanel(UIPanelType.BuyDaojuLb2, null);
            DataManager.bUI2 = false;
        }
        else if (num <=600)
        {
            UI.Instance.OpenPanel(UIPanelType.LoveSale, null);
        }
    }

}
