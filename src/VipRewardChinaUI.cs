/*
 * A VIP reward popup that grants 15 gold once per day. Both GoURL and _CloseUI trigger the grant,
 * which is tracked by a DataManager key built from "DB_RewardChinaVIP_" plus the current day.
 * OnStart stores the instance and resets DataManager's OpenVipTemp and bBuyok flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class VipRewardChinaUI : BaseUI {

	public static VipRewardChinaUI action;
	public GameObject EnterBtn;

	public override EnumUIType GetUIType(){
		return EnumUIType.VipRewardChinaUI;
	}

	public void CloseRateUsUI( bool bDouble = false ){
		CloseUI ();
	}

	public void _CloseUI( ){
		// Closing this way still pays out today's reward, and CloseUI runs right after whatever
		// RewardVip did.
		RewardVip ();
		CloseUI ();
	}

	void Update () {
		
	}

	public override void OnStart()
	{
		action = this;
		Singleton<DataManager>.Instance.OpenVipTemp = false;
		BaseUIAnimation.action.CreateButton( EnterBtn.gameObject , true );
		Singleton<DataManager>.Instance.bBuyok = false;
	}

	protected override void OnAwake ()
	{

		base.OnAwake ();

	}

	protected override void OnRelease()
	{
		base.OnRelease ();

	}


	void RewardVip()
	{


		int iVip = Singleton<DataManager>.Instance.GetDBKey ("DB_RewardChinaVIP_" + Util.GetNowTime_Day() , 0 );

		// If the reward was already claimed today, the popup closes after 1.5 seconds; a fresh
		// claim closes it at once instead.
		if ( iVip == 1 ) {

			StartCoroutine( IECLOSE( ) ) ;
			return;
		}

		Singleton<DataManager>.Instance.SaveDBKey ("DB_RewardChinaVIP_" + Util.GetNowTime_Day() , 1 );

		Singleton<UserManager>.Instance.addGold ( 15 ) ;
		StartCoroutine ( LevelSceneUI.action.CreateGoldIcon ( 15 ) ) ;

		CloseUI ();

	}

	IEnumerator IECLOSE( ){
		yield return new WaitForSeconds (1.5f);
		CloseUI ();
	}

	public void GoURL()
	{
		RewardVip ();
		SoundController.Sound.playNow("button");
	}
}
