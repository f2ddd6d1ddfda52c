/*
 * Runs a bundle offer panel: the pay button waits for its click animation, then starts the
 * CandyGoogleLB1 purchase only while the stored PayKeyLogCandyGoogleLB1 flag is 0.
 */
using UnityEngine;
using System.Collections;

public class BuyDaojuLbUI1 : BaseUI {
	public GameObject CloseBtn;
	public GameObject PayBtn;
	

	public static BuyDaojuLbUI1 action;
	
	public override EnumUIType GetUIType ()
	{
		return EnumUIType.BuyDaojuLbUI1;
	}
	
	public override void OnStart ()
	{
		action = this;
		BaseUIAnimation.action.CreateButton(PayBtn.gameObject,true);
	}

	public void initUI(){}
	

	void Awake(){}
	
	/// <summary>
	/// Closes the panel three seconds after the call.
	/// </summary>
	public void IECloseUI() {
		StartCoroutine(IECloseUI_());
	}
	
	IEnumerator IECloseUI_(){
		yield return new WaitForSeconds (3);
		CloseUI(false);     
	} 
	
	public void InitLanguageFont(){

	}
	

	
	/// <summary>
	/// Ignored while DataManager.bClick is false; otherwise the panel closes after the button
	/// animation.
	/// </summary>
	public void CloseSaleUI() {
		
		if (!DataManager.bClick)
						return;
		
		BaseUIAnimation.action.ClickButton(CloseBtn.gameObject);
		
		StartCoroutine(Call_CloseSaleUI(DataManager.btnAnimationTime));
	}

	public void Pay() {
		
		if (!DataManager.bClick)
						return;
		
		BaseUIAnimation.action.ClickButton(PayBtn.gameObject);
		
		StartCoroutine(Call_Pay(DataManager.btnAnimationTime));
	}
	
	IEnumerator Call_Pay(float time){
		yield return new WaitForSeconds (time);
		int lb2 = Singleton<DataManager>.Instance.GetDBKey ("PayKeyLogCandyGoogleLB1", 0);
		if (lb2 == 0) {
			PayManager.pay.Pay ("CandyGoogleLB1");
		}
	}
	
	IEnumerator Call_CloseSaleUI(float time){
		yield return new WaitForSeconds (time);
		
		CloseUI(false);
	}
}
