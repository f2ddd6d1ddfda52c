/*
 * Runs a coin purchase dialog for one booster or play item, chosen before opening through
 * DataManager.OpenBuySkillSwitchIconType. OnStart reads that type, sets the description and icon
 * through SwitchSkillIcon, and fixes the price in iGold, which is lower in China except for play
 * items. The pay button waits for its click animation, then Call_buySkill checks the balance: on a
 * shortfall it opens BuyGoldUI, otherwise it spends the coins, shows the gain and closes after 2.5
 * seconds. Outside China a coin balance appears half a second after opening in the game scene, and
 * it is refreshed after a purchase.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BuySkillUI : BaseUI {

	public GameObject GoldObj;
	public Text GoldText1;

	public GameObject Skillicon;

	/// <summary>
	/// Set to the open instance in OnStart; Call_buySkill uses its gameObject to place the reward
	/// animation.
	/// </summary>
	public static BuySkillUI action;


	public GameObject Close_Btn;
	public GameObject Pay_Btn;
	public Text SKILLBUYTITLE;
	public Text SKILLBUYREMARK;
	public Text GoldText;
	public Image Icon;
	public Sprite iconsp;
	
	
	public override EnumUIType GetUIType ()
	{
		return EnumUIType.BuySkillUI;
	}
	
	public void InitLanguageFont(){
		Singleton<DataManager>.Instance.SetLanguageFont(SKILLBUYTITLE, 
		                                               Singleton<DataManager>.Instance.LanguageColor[3],
		                                               Singleton<DataManager>.Instance.LanguageColor[3],
		                                               0,"SKILLBUYTITLE","Public");
	}



	
	/// <summary>
	/// The delay lets the panel open before the balance appears; the balance is only shown in the
	/// game scene, and OnStart starts this only outside China.
	/// </summary>
	public IEnumerator ShowGoldObj(){
		yield return new WaitForSeconds(0.5f);
		if(Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene){
			GoldObj.SetActive(true);
			GoldText1.text = Singleton<UserManager>.Instance.getGold().ToString();
		}
	}

	/// <summary>
	/// Maps the item type to a 0-based slot that picks the description key SKILLBUYREMARK1 onward
	/// and the icon file; a type not listed keeps slot 0, the spoon. Play items jump to slots 8 to
	/// 10, so they use keys 9 to 11.
	/// </summary>
	public void SwitchSkillIcon (Put_SkillType sktype)
	{
		int stateIndex=0;
		if(sktype == Put_SkillType.skill_spoon){
			stateIndex = 0;
		}
		else if(sktype == Put_SkillType.skill_dropper){
			stateIndex = 1;
		}
		else if(sktype == Put_SkillType.skill_brush){
			stateIndex = 2;
		}
		else if(sktype == Put_SkillType.skill_xipai){
			stateIndex = 3;
		}
		else if(sktype == Put_SkillType.skill_cream){
			stateIndex = 4;
		}
		else if(sktype == Put_SkillType.play1){
			stateIndex = 8;
		}else if(sktype == Put_SkillType.play2){
			stateIndex = 9;
		}else if(sktype == Put_SkillType.play3){
			stateIndex = 10;
		}
		Singleton<DataManager>.Instance.SetLanguageFont(SKILLBUYREMARK, 
		                                               Singleton<DataManager>.Instance.LanguageColor[3],
		                                               Singleton<DataManager>.Instance.LanguageColor[3],
		                                               0,"SKILLBUYREMARK"+(stateIndex+1),"Public");

		// Icon numbers swap 2 and 4 against the text numbers: dropper (slot 1) uses text key 2 but
		// boosters_icon_4, and xipai (slot 3) uses text key 4 but boosters_icon_2. All other types
		// match, e.g. play1 gives 9 for both.
		int itemstate = stateIndex+1;
		if(itemstate == 2){
			itemstate = 4;
		}
		else if(itemstate == 4){
			itemstate = 2;
		}

		Skillicon.GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_"+itemstate, 284, 200);
	}
	
	public override void OnStart ()
	{
		action = this;
		Put_SkillType sktype = Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType;
		// In China the booster icon is replaced by iconsp, while play items keep the sprite set in
		// the scene.
		if(InitGame.isChina){
			if(sktype == Put_SkillType.play1 || sktype== Put_SkillType.play2 || sktype== Put_SkillType.play3){
				//do not change img
			}else{
				Icon.sprite = iconsp;
			}
		}
		InitLanguageFont();
		SwitchSkillIcon (Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType);
		// Price table: the first value is the default and the second the China price. A type not
		// listed keeps the field's initial 50.
		if(sktype == Put_SkillType.skill_spoon){
			iGold =  60;
			if(InitGame.isChina){
				iGold = 30;
			}
		}
		else if(sktype == Put_SkillType.skill_dropper){
			iGold =  150;
			if(InitGame.isChina){
				iGold = 120;
			}
		}
		else if(sktype == Put_SkillType.skill_brush){
			iGold =  90;
			if(InitGame.isChina){
				iGold = 80;
			}
		}
		else if(sktype == Put_SkillType.skill_xipai){
			iGold =  30;
			if(InitGame.isChina){
				iGold = 20;
			}
		}
		else if(sktype == Put_SkillType.skill_cream){
			iGold =  130;
			if(InitGame.isChina){
				iGold = 90;
			}
		}else if(sktype== Put_SkillType.play1){
			iGold = 50;
			if(InitGame.isChina){
				iGold = 50000;
			}
		}else if(sktype== Put_SkillType.play2){
			iGold = 50;
			if(InitGame.isChina){
				iGold = 50000;
			}
		}else if(sktype== Put_SkillType.play3){
			iGold = 120;
			if(InitGame.isChina){
				iGold = 90000;
			}
		}
		GoldText.text = iGold+"";
		
		BaseUIAnimation.action.CreateButton(Pay_Btn.gameObject,true);

		if(InitGame.isChina){
			//do not need gold obj
		}else{
			StartCoroutine(ShowGoldObj());
		}
	}

	protected override void OnAwake ()
	{
		base.OnAwake ();
		
	}
	protected override void OnRelease ()
	{
		base.OnRelease ();
	}

	/// <summary>
	/// Price of the open item in coins, set by OnStart and charged by Call_buySkill.
	/// </summary>
	private int iGold = 50;
	/// <summary>
	/// Runs after the click animation delay. The item type is read again from DataManager rather
	/// than cached, so it must not change while the dialog is open.
	/// </summary>
	private IEnumerator Call_buySkill(float time){
		yield return new WaitForSeconds (time);
		Put_SkillType sktype = Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType;

		// Show code for the reward animation and analytics; its order differs from the slots in
		// SwitchSkillIcon, e.g. dropper is 4 here but slot 1 there, and xipai is 2 here but slot 3
		// there.
		int iSkillShowType = 1;
		
		
		if(sktype == Put_SkillType.skill_spoon){
			iSkillShowType = 1;
		}
		else if(sktype == Put_SkillType.skill_dropper){
			iSkillShowType = 4;
		}
		else if(sktype == Put_SkillType.skill_brush){
			iSkillShowType = 3;
		}
		else if(sktype == Put_SkillType.skill_xipai){
			iSkillShowType = 2;
		}
		else if(sktype == Put_SkillType.skill_cream){
			iSkillShowType = 5;
		}else if(sktype== Put_SkillType.play1){
			iSkillShowType = 9;
		}else if(sktype== Put_SkillType.play2){
			iSkillShowType = 10;
		}else if(sktype== Put_SkillType.play3){
			iSkillShowType = 11;
		}

		// China play items are checked against GetcnGb; every other case, China boosters included,
		// is checked against getGold. On a shortfall the coin shop opens with this dialog as its
		// return target and this dialog closes without charging; in China iSelectBuyChinaType is
		// set to 0 first.
		if(InitGame.isChina && iSkillShowType>=9){
			if(Singleton<UserManager>.Instance.GetcnGb() < iGold){
				Singleton<DataManager>.Instance.iSelectBuyChinaType = 0;
				Singleton<UIManager>.Instance.OpenUI(EnumUIType.BuyGoldUI, EnumUIType.BuySkillUI);
				CloseUI(false);
				yield break;
			}
		}else{
			if(Singleton<UserManager>.Instance.getGold() < iGold){
				Singleton<UIManager>.Instance.OpenUI(EnumUIType.BuyGoldUI, EnumUIType.BuySkillUI);
				CloseUI(false);
				yield break;
			}
		}
		

		// Charges iGold for 3 units, the same count the reward animation below shows.
		Singleton<UserManager>.Instance.buySkill(iGold,3,sktype);

		// Keeps the balance label shown by ShowGoldObj in step with the new total.
		if(Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene && !InitGame.isChina){
			GoldText1.text = Singleton<UserManager>.Instance.getGold().ToString();
		}
		
		System.Collections.Generic.List<int> Ltype = new System.Collections.Generic.List<int>();
		System.Collections.Generic.List<int> LNum = new System.Collections.Generic.List<int>();
		Ltype.Add(iSkillShowType);
		LNum.Add(3);
		if(Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene){
			BaseUIAnimation.action.ShowProp(Ltype,LNum, action.gameObject);
		}else{
			BaseUIAnimation.action.ShowProp(Ltype,LNum, action.gameObject);
		}
		if(Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene){
			GamePanelUI.action.ResetSkillIcon(sktype);
		}
		// Analytics event, e.g. a dropper bought on level 12 sends Buyprops:Type_4:Level_12.
		Singleton<DataManager>.Instance.GAEvent("Buyprops:Type_"+iSkillShowType+":Level_"+DataManager.iSelectNowLv);
		
		
		
		
		// The close is delayed so the reward animation can finish first.
		StartCoroutine(_CloseAnimation());
	}

	public IEnumerator _CloseAnimation(){
		yield return new WaitForSeconds(2.5f);
		CloseUI (false);
	}

	/// <summary>
	/// Ignored while DataManager.bClick is false; otherwise the button animation plays and the
	/// purchase runs after btnAnimationTime.
	/// </summary>
	public void buySkill(){
		
		if (!DataManager.bClick)
						return;
		
		BaseUIAnimation.action.ClickButton (Pay_Btn.gameObject);
		
		StartCoroutine (Call_buySkill (DataManager.btnAnimationTime));
	}

	/// <summary>
	/// Uses the same click gate and delay as buySkill, then closes without buying.
	/// </summary>
	public void BuySkillCloseUI(){
		if (!DataManager.bClick)
						return;
		
		BaseUIAnimation.action.ClickButton (Close_Btn.gameObject);
		
		StartCoroutine (Call_BuySkillCloseUI(DataManager.btnAnimationTime));
	}

	private IEnumerator Call_BuySkillCloseUI(float time){
		yield return new WaitForSeconds (time);
		
		CloseUI (false);
	}
}
