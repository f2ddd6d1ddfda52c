/*
 * A VIP offer popup whose close methods only call CloseUI. GoURL plays a button sound and starts a
 * VIP purchase, then closes the popup. On Android with DataManager's b_isGoolge flag set, the
 * purchase goes through the activity's Java side; otherwise it goes through PayManager. OnStart
 * stores the instance in the static action field.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class VipReward1UI : BaseUI {

	public static VipReward1UI action;
	public GameObject EnterBtn;

	public override EnumUIType GetUIType(){
		return EnumUIType.VipReward1UI;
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

	}

	protected override void OnAwake ()
	{

		base.OnAwake ();

	}

	protected override void OnRelease()
	{
		base.OnRelease ();

	}

	public void GoURL()
	{
		SoundController.Sound.playNow("button");

		if ( ( Application.platform == RuntimePlatform.Android ) && ( Singleton<DataManager>.Instance.b_isGoolge == true ) ) {

			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
			jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// Calls PayVip on the current Android activity with the product name "VIP" and a
			// subscription id.
			jo.Call("PayVip",new object[]{"VIP","com.dordenia.free.subscribe"});

		} else {

			PayManager.pay.Pay ("VIP");

		}

		CloseUI ();

	}
}
