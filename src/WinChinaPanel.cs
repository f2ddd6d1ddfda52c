/*
 * WinChinaPanel.panel stays null until InitUI runs; both buttons only forward to PassLevel.action.
 */
using UnityEngine;

/// <summary>
/// 中国版胜利界面(解锁技能后打开): 下一关按钮和关闭按钮, 走 PassLevel 的胜利后流程.
/// </summary>
public class WinChinaPanel : WinChinaPanelBase
{
	public static WinChinaPanel panel;

	public override void InitUI()
	{
		panel = this;
	}

	public override void OnNextBtn()
	{
		PassLevel.action.NextBtnCallBack();
	}

	public override void OnS_CloseButton()
	{
		PassLevel.action.OnWinUIClose();
	}
}
