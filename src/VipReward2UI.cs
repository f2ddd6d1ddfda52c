/*
 * A daily VIP reward popup. OnStart stores the instance, clears DataManager.OpenVipTemp, and fills
 * in the booster icon, the "x15" label and the button. GoURL calls RewardVip, which grants 15 gold
 * at most once per day and closes the popup after 1.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class VipReward2UI : BaseUI {

	public static VipReward2UI action;
	public GameObject EnterBtn;
	public Image SkillImg;
	public Text TextRemark,Count;

	public override EnumUIType GetUIType(){
		return EnumUIType.VipReward2UI;
	}

	public void CloseRateUsUI( bool bDouble = false ){
		CloseUI ();
	}

	public void _CloseRateUsUI( ){
		CloseUI ();
	}

	void Update () {
		
	}

	public override void OnStart()
	{
		action = this;
		Singleton<DataManager>.Instance.OpenVipTemp = false;
		SkillImg.sprite = Util.GetResourcesSprite ("Img/ShowIcon/boosters_icon_6",284,200);
		Count.text = "x15";
		BaseUIAnimation.action.CreateButton( EnterBtn.gameObject , true );
		TextRemark.text = string.Empty;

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
		// Until InitGame has a network time, a press is ignored: no reward and no close.
		if ( InitGame.Action.sNetTime == string.Empty ) {
			//wait for the NetTime
			return;
		}

		// The key changes each day; a stored 1 means today's reward was already claimed, so the
		// popup only closes.
		int iVip = Singleton<DataManager>.Instance.GetDBKey ("DB_RewardVIP_" + Util.GetNowTime_Day() , 0 );

		if ( iVip == 1 ) {

			StartCoroutine( IECLOSE( ) ) ;
			return;
		}

		// The key is marked before the gold is added, so a second press during the 1.5-second wait
		// finds 1 and grants nothing.
		Singleton<DataManager>.Instance.SaveDBKey ("DB_RewardVIP_" + Util.GetNowTime_Day() , 1 );

		Singleton<UserManager>.Instance.addGold ( 15 ) ;
		StartCoroutine ( LevelSceneUI.action.CreateGoldIcon ( 15 ) ) ;

		StartCoroutine( IECLOSE( ) ) ;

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
