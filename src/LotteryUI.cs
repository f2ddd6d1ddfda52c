using UnityEngine;

/// <summary>
/// 抽奖窗体(旧窗体系统); 返回键链里用 action 判断它是否打开.
/// </summary>
public class LotteryUI : BaseUI
{
	public static LotteryUI action = null;

	public override EnumUIType GetUIType()
	{
		return EnumUIType.LotteryUI;
	}

	public override void OnStart()
	{
		action = this;
	}
}
