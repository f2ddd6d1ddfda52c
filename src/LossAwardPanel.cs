/*
 * Registers itself as the static panel instance on init and does nothing else.
 */
using UnityEngine;
//经典失败界面弹窗
public class LossAwardPanel : LossAwardPanelBase
{
    public static LossAwardPanel panel;
    
    public override void InitUI()
    {
        panel = this;
    }
    
}
