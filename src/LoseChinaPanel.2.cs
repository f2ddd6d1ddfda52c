/*
 * Stores itself in the static panel field when its UI initialises.
 */
using UnityEngine;

public class LoseChinaPanel : LoseChinaPanelBase
{
    public static LoseChinaPanel panel;
    #region 初始化界面
    public override void InitUI()
    {
        panel = this;
    }
    #endregion
}
