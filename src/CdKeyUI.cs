using UnityEngine;

/// <summary>
/// 兑换码窗体(旧窗体系统); 返回键链里用 action 判断它是否打开.
/// </summary>
public class CdKeyUI : BaseUI
{
	public static CdKeyUI action = null;

	public override EnumUIType GetUIType()
	{
		return EnumUIType.CdKeyUI;
	}

	public override void OnStart()
	{
		action = this;
	}
}
