/*
 * Shows a friends prompt whose main button starts a social login and whose close button dismisses
 * it. Both buttons play the press animation and act after DataManager.btnAnimationTime, and
 * presses are ignored while bClick is false.
 */
using UnityEngine;
using System.Collections;

public class FirendsUI : BaseUI 
{
	public GameObject CloseBtn;	
	public GameObject PayBtn;

	public static FirendsUI action;

	public FirendsUI()
	{

	}

	public override EnumUIType GetUIType()
	{
		return EnumUIType.FriendsUI;
	}
	
	// Use this for initialization
	void Start () 
	{
		action = this;
		BaseUIAnimation.action.CreateButton(PayBtn.gameObject,true);
	}

	public void CloseFirendsUI()
	{
		if(!DataManager.bClick)
			return;

		BaseUIAnimation.action.ClickButton(CloseBtn.gameObject);
		StartCoroutine(Call_FirendsUI(DataManager.btnAnimationTime));
	}

	public void Pay()
	{
		if(!DataManager.bClick)
			return;
		BaseUIAnimation.action.ClickButton(PayBtn.gameObject);
		StartCoroutine(Call_Pay(DataManager.btnAnimationTime));
	}

	IEnumerator Call_Pay(float time)
	{
		yield return new WaitForSeconds(time);

		// Login starts only after the delay, through the static FaceBookApi.Action instance, which
		// must exist by then.
		FaceBookApi.Action.FackBookLogin();
	}

	IEnumerator Call_FirendsUI(float time)
	{
		yield return new WaitForSeconds(time);
		// Records the dismissal in DataManager before the panel closes.
		Singleton<DataManager>.Instance.bCloseFB = true;
		CloseUI();
	}

	void Update()
	{
	}
}
