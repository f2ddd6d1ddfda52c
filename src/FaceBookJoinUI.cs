/*
 * Shows a panel that invites the player to follow the game's social page in the device browser.
 * Both buttons play the shared press animation and act only after DataManager.btnAnimationTime.
 * Presses are ignored while DataManager.bClick is false.
 */
using UnityEngine;
using System.Collections;

public class FaceBookJoinUI : BaseUI 
{
	public GameObject CloseBtn;	
	public GameObject PayBtn;

	/// <summary>
	/// Set in Start, so it is null until this panel's first frame and then points at the latest
	/// started instance.
	/// </summary>
	public static FaceBookJoinUI action;

	public FaceBookJoinUI()
	{

	}

	public override EnumUIType GetUIType()
	{
		return EnumUIType.FaceBookJoinUI;
	}
	
	// Use this for initialization
	void Start () 
	{
		action = this;
		BaseUIAnimation.action.CreateButton(PayBtn.gameObject,true);
	}

	public void initUI()
	{
		
	}

	void Awake()
	{
	}
	
	public void InitLanguageFont()
	{
		
	}

	public void CloseSaleUI()
	{
		if(!DataManager.bClick)
			return;
		
		BaseUIAnimation.action.ClickButton(CloseBtn.gameObject);
		// The delay matches the press animation, so the panel closes only after it has played.
		StartCoroutine(Call_CloseSaleUI(DataManager.btnAnimationTime));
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
		
		string fbUrl = "https://www.facebook.com/examplegamepage/";
		Application.OpenURL(fbUrl);
	}

	IEnumerator Call_CloseSaleUI(float time)
	{
		yield return new WaitForSeconds(time);
		
		CloseUI();
	}
}
