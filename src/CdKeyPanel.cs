/*
 * Passes the typed code to the Android activity's CheckCdKey on Google builds and skips codes that
 * are empty or the same as the last one sent.
 */
using UnityEngine;

/// <summary>
/// 兑换码界面(非中国版): 输入的兑换码交给安卓端 CheckCdKey 验证, 同一个码不重复提交.
/// </summary>
public class CdKeyPanel : CdKeyPanelBase
{
	public static CdKeyPanel panel;
	private string oldstr = string.Empty;

	public override void InitUI()
	{
		panel = this;
	}

	public override void OnCdKeyButton()
	{
		string code = detail.Text_Text.text;
		if (code == string.Empty || code == oldstr)
			return;
		// The code is recorded before the platform check, so it is also blocked from resending on
		// other platforms.
		oldstr = code;
		if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
		{
			AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("CheckCdKey", code);
		}
	}
}
