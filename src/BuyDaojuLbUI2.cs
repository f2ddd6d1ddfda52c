/*
 * Follows the same flow as the first bundle panel for the second bundle: after the click
 * animation, CandyGoogleLB2 is bought only while the PayKeyLogCandyGoogleLB2 flag is 0.
 */
using UnityEngine;
using System.Collections;

public class BuyDaojuLbUI2 : BaseUI {
	
	public GameObject CloseBtn;
	public GameObject PayBtn;
	
	public static BuyDaojuLbUI2 action;
	
	public override EnumUIType GetUIType ()
	{
		return EnumUIType.BuyDaojuLbUI2;
	}
	
	public override void OnStart ()
	{
		action = this;
		BaseUIAnimation.action.CreateButton(PayBtn.gameObject,true);
	}
	
	public void initUI(){}
	
	
	
	public void InitLanguageFont(){
		
	}
	
	/// <summary>
	/// Starts a close delayed by three seconds.
	/// </summary>
	public void IECloseUI() {
		StartCoroutine(IECloseUI_());
	}
	
	IEnumerator IECloseUI_(){
		yield return new WaitForSeconds (3);
		CloseUI(false);     
	} 
	
	
	
	public void CloseSaleUI() {
		
		if (!DataManager.bClick)
			return;
		
		BaseUIAnimation.action.ClickButton(CloseBtn.gameObject);
		
		StartCoroutine(Call_CloseSaleUI(DataManager.btnAnimationTime));
	}
	
	/// <summary>
	/// Dropped while DataManager.bClick is false; otherwise the purchase check runs after
	/// btnAnimationTime.
	/// </summary>
	public void Pay() {
		
		if (!DataManager.bClick)
			return;
		
		BaseUIAnimation.action.ClickButton(PayBtn.gameObject);
		
		StartCoroutine(Call_Pay(DataManager.btnAnimationTime));
	}
	
	IEnumerator Call_Pay(float time){
		yield return new WaitForSeconds (time);
		int lb2 = Singleton<DataManager>.Instance.GetDBKey ("PayKeyLogCandyGoogleLB2", 0);
		if (lb2 == 0) {
			PayManager.pay.Pay ("CandyGoogleLB2");
		}
	}
	
	IEnumerator Call_CloseSaleUI(float time){
		yield return new WaitForSeconds (time);
		
		CloseUI(false);
	}
}
