/*
 * Runs the VIP reward page. Opening it clears `OpenVipTemp` and `bBuyok`. The button grants 15
 * gold once per day and then closes; a second press on the same day only closes after 1.5 s.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class VipRewardChinaPanel : VipRewardChinaPanelBase
{

	public static VipRewardChinaPanel panel;

	public override void InitUI()
    {
        panel = this;
        Singleton<DataManager> .Instance.OpenVipTemp = false;
        Singleton<DataManager> .Instance.bBuyok = false;
    }
    public override void OnRetrytBtn(){
		//领取VIP福利页面的金币

		int bRewardVip = Singleton<DataManager> .Instance .GetDBKey("DB_RewardChinaVIP_"+Util.GetNowTime_Day(),0);
		// Already claimed today, so the panel closes after the delay with no gold.
		if (bRewardVip == 1) {
			StartCoroutine (IECLOSE ());
			return;
		}
		// The day flag is saved before the gold is added.
		Singleton<DataManager> .Instance.SaveDBKey ("DB_RewardChinaVIP_"+Util.GetNowTime_Day(),1);
		Singleton<UserManager> .Instance .addGold (15);
        StartCoroutine(LevelSceneUI.action.CreateGoldIcon(15));
        UI.Instance.ClosePanel ();
	}

	IEnumerator IECLOSE(){

		yield return new WaitForSeconds (1.5f);
		UI.Instance.ClosePanel ();
	}
}
