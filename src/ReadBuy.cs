/*
 * Shows a purchase-confirm panel for one booster whose name, text, count, price and ids were
 * placed in DataManager before the panel opened. OnStart copies those values into the labels and
 * icons. Buy takes the price from gold or from the other currency, as chosen by bBuySkillType. It
 * then calls PayManager to grant the item, refreshes LevelSceneUI and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadBuy : BaseUI {

    // 技能以及技能填充信息
    public Text SkillName;

    public Text SkillRemark;

    public Text SkillCount;

    public Text SkillMoney;

    public Image SkillIcon;

    public Image BuyIcon;

    public Sprite GbIcon;

    public GameObject BuyBtn;

    public GameObject CloseBtn;
     
    /// <summary>
    /// Allows one Buy attempt per opening: OnStart sets it true, and Buy sets it false before any
    /// balance check, so a failed check also blocks later presses.
    /// </summary>
    private bool benter = true;

    // 是否为Gb购买
    private bool bType;
    // 技能索引
    public int iSkillIndex;
    // 道具Id
    public int iSkillId;


	// 重写类型
	public override EnumUIType GetUIType() {		
		return EnumUIType.ReadBuy;
	}

	public override void OnStart() {

        benter = true;

        // Cached copies; Buy itself reads the index and count from DataManager again.
        iSkillIndex = Singleton<DataManager>.Instance.BuySkillIndex;

        iSkillId = Singleton<DataManager>.Instance.BuySkillId;

        Singleton<DataManager>.Instance.AutoSetFont(SkillName);

        Singleton<DataManager>.Instance.AutoSetFont(SkillRemark);

        Singleton<DataManager>.Instance.AutoSetFont(SkillCount);

        Singleton<DataManager>.Instance.AutoSetFont(SkillMoney);

        SkillName.text = Singleton<DataManager>.Instance.BuySkillName;

        SkillRemark.text = Singleton<DataManager>.Instance.BuySkillIntro;

        // The sprite path ends in the booster index, so index 3 loads
        // "Img/ShowIcon/boosters_icon_3".
        SkillIcon.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" 
                + iSkillIndex, 284, 200);

        SkillCount.text = "x" + Singleton<DataManager>.Instance.BuySkillCount;

        SkillMoney.text = Singleton<DataManager>.Instance.BuySkillMoney.ToString();

        // Prices of 10000 or more move the price text and its currency icon 30 units left; 9999
        // leaves them in place.
        if(Singleton<DataManager>.Instance.BuySkillMoney>=10000)
        {
            SkillMoney.transform.localPosition -= new Vector3(30, 0, 0);
            BuyIcon.transform.localPosition -= new Vector3(30, 0, 0);
        }

        // GbIcon is used for other-currency purchases and for every purchase when isChina is
        // false; otherwise the icon keeps its existing sprite.
        if (Singleton<DataManager>.Instance.bBuySkillType || !InitGame.isChina) 
        {
            // 设置图片
            BuyIcon.sprite = GbIcon;
        }

	}

    public void Buy() 
    {
        if(!benter)
        {
            // Any press after the first shows the Gold_Less toast, whatever the balance.
            string Content2 = Singleton<DataManager>.Instance.dDataLanguage["Gold_Less"]
            [DataManager.Language];
            GameController.Instance.ShowToast(Content2);
            return;
        }
        benter = false;

        if (!Singleton<DataManager>.Instance.bBuySkillType)  //购买金币
        {
            // Example: 500 gold against a price of 800 shows the toast and returns with nothing
            // taken.
            if(Singleton<UserManager>.Instance.getGold() 
                < Singleton<DataManager>.Instance.BuySkillMoney)
            {
                string Content2 = Singleton<DataManager>.Instance.dDataLanguage["Gold_Less"]
                [DataManager.Language];
                GameController.Instance.ShowToast(Content2);

                return;
            }

            //执行购买取值
            Singleton<UserManager>.Instance.delGold(Singleton<DataManager>.Instance.BuySkillMoney);

            // When isChina is false, after gold is taken UI.Instance.ClosePanel(true, false) runs.
            // Then any of the six saved keys DB_BuyInitlist0 to DB_BuyInitlist5 that holds this
            // iSkillId is reset to 0.
            if (!InitGame.isChina) 
            {
                UI.Instance.ClosePanel(true, false);

                for(int i = 0; i < 6; i++) 
                {
                    int index = Singleton<DataManager>.Instance.GetDBKey("DB_BuyInitlist" + i, 0);

                    if(index == iSkillId) 
                    {
                        Singleton<DataManager>.Instance.SaveDBKey("DB_BuyInitlist" + i, 0);

                    }
                }
            }

            
        }
        else 
        {
            if (Singleton<UserManager>.Instance.GetcnGb()
                < Singleton<DataManager>.Instance.BuySkillMoney)
            {
                // A shortfall in this currency returns with no toast, unlike the gold path.
                return;
            }

            Singleton<UserManager>.Instance.UsecnGb(Singleton<DataManager>.Instance.BuySkillMoney);


        } 
     
        //执行购物
        PayManager.pay.buyForID(
            Singleton<DataManager>.Instance.BuySkillIndex,
            Singleton<DataManager>.Instance.BuySkillCount);

        // Runs only after payment succeeds in either branch: the level scene's UI is refreshed to
        // show the change before this panel closes.
        LevelSceneUI.action.RefreshUI();

        //关闭本窗口
        CloseUI(false);

    }

    public void Update() 
    {
    }
    

    protected override void OnAwake() {

		base.OnAwake();
	}

    protected override void OnRelease()
    {
        base.OnRelease();
    }

}
