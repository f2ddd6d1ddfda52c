/*
 * Shows the value pack offer, starts its purchase through PayManager and, on close, decides
 * whether to go on to the lose flow.
 */
using Extensions;
using UnityEngine;

//超值礼包界面
public class PrimaryPackagePanel : PrimaryPackagePanelBase
{
    public static PrimaryPackagePanel panel;

    public override void InitUI()
    {
        panel = this;
    }


    public override void OnBuyButton()
    {
        PayManager.pay.Pay("CadnyDayPack_199");
    }
    public override void OnS_CloseButton()
    {
        // In the game scene both love-count branches move the lose panel in and close with
        // ClosePanel(true, true); elsewhere the panel just closes.
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
        {
            if (Singleton<DataManager>.Instance.GetDBKey("DB_LoveCount", 0) <= 0)
            {
                PassLevel.action.MoveLosePanel();
                UI.Instance.ClosePanel(true, true);
            }
            else
            {
                PassLevel.action.MoveLosePanel();
                UI.Instance.ClosePanel(true, true);
            }
        }
        else
        {
            UI.Instance.ClosePanel();
        }
    }
}
