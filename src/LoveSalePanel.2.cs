/*
 * A panel whose continue button sets DataManager.isLook and opens the BuyGold panel. OnExit loads
 * the game scene only when clickCloseBtn has been set by the close button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoveSalePanel : LoveSalePanelBase
{
    public static LoveSalePanel panel;
    private bool clickCloseBtn;
    public override void InitUI()
    {
        panel = this;
    }

    public override void OnContinue_Button()
    {
        DataManager.isLook = true;
        UI.Instance.OpenPanel(UIPanelType.BuyGold, null);
    }

    public override void OnS_CloseButton()
    {
        UI.Instance.ClosePanel(true, true);
        clickCloseBtn = true;
    }

    public override void OnResumeBase()
    {
        UI.Instance.ClosePanel(false, false);
    }

    public override void OnExit()
    {
        if (clickCloseBtn)
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
    }
}
