/*
 * Shows one of several paid packs, chosen by a saved index. InitUI hides the three no-ads frames
 * after the first successful payment. It then activates Package[index] using "DB_LIbaoIndex". Each
 * buy button passes its own product id to PayManager. All four close buttons route to
 * OnS_CloseButton, which closes differently in the game scene.
 */
using UnityEngine;

public class FamilyPackagePanel : FamilyPackagePanelBase {

    public static FamilyPackagePanel panel;

    public GameObject[] NOADS;
    public GameObject[] Package;
    public int packIndex;

    public override void InitUI()
    {
        panel = this;

        //****大額金幣超值禮包按鈕移除AD按鈕****//
        if (Singleton<DataManager>.Instance.GetDBKey("DB_PaySuccessFirst", 0) == 1)
        {
            // Expects NOADS to hold at least three entries.
            for (int i = 0; i < 3; i++)
            {
                NOADS[i].SetActive(false);//****大額金幣超值禮包按钮外板****//
            }

        }

        // Defaults to 0, so the first package shows when nothing has been saved.
        packIndex = Singleton<DataManager>.Instance.GetDBKey("DB_LIbaoIndex", 0);

        ChangePack(packIndex);
    }

    public void ChangePack(int index)
    {
        // Only activates the chosen package; other packages keep whatever state they had.
        Package[index].SetActive(true);
    }

    public override void OnMegaBuyButton()
    {
        PayManager.pay.Pay("CadnyDayPack_499");

    }

    public override void OnBigCoinBuyButton()
    {
        PayManager.pay.Pay("CadnyDayPack_1999");
    }

    public override void OnBoostBuyButton()
    {
        PayManager.pay.Pay("CadnyDayPack_1499");
    }

    public override void OnUltimateBuyButton()
    {
        PayManager.pay.Pay("CadnyDayPack_3999");
    }

    #region 关闭按鈕
    public override void OnBigCoin_CloseButton()
    {
        this.OnS_CloseButton();
    }
    public override void OnBoost_CloseButton()
    {
        this.OnS_CloseButton();
    }
    public override void OnMega_CloseButton()
    {
        this.OnS_CloseButton();
    }
    public override void OnUltimate_CloseButton()
    {
        this.OnS_CloseButton();
    }
    #endregion
    //关闭按鈕
    public void OnS_CloseButton()
    {

		// In the game scene, the lose panel is moved in and ClosePanel gets true as its second
		// argument; elsewhere that argument is false.
		if (Singleton<DataManager>.Instance.ChangeSceneType== EnumSceneType.GameScene)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("DB_LoveCount" , 0) <= 0)
            {
                PassLevel.action.MoveLosePanel();
                UI.Instance.ClosePanel(true, true, false);
            }
            else
            {
                PassLevel.action.MoveLosePanel();
                UI.Instance.ClosePanel(true, true, false);
            }
        }
        else
        {
            UI.Instance.ClosePanel(true, false, false);
        }
    }
    


}
