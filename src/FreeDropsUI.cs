/*
 * Displays a free gift whose booster icon and count come from DataManager.FreeDropsID and
 * FreeDropsCount, along with a localized title and button. The button only plays a sound and
 * closes the panel, so it grants nothing itself. The DataManager values are read once in OnStart
 * and must be set before it runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FreeDropsUI : BaseUI 
{
	public static FreeDropsUI action;

	public GameObject EnterBtn;
	public Image OpenSkillImg;
	public Text TextCount;

	public Text FreeDropsUITitle;
	public Text FreeDropsUIBtn;

	public FreeDropsUI()
	{

	}

	public override EnumUIType GetUIType()
	{
		return EnumUIType.FreeDropsUI;
	}

	public void CloseRateUsUI(bool bDouble = false)
	{
		CloseUI();
	}

	public void _CloseRateUsUI()
	{
		CloseUI();
	}
	
	void Update() 
	{
	}

	public override void OnStart()
	{
		action = this;
		Singleton<DataManager>.Instance.SetLanguageFont(FreeDropsUITitle,Singleton<DataManager>.Instance.LanguageColor[3],Singleton<DataManager>.Instance.LanguageColor[3],0,"FreeDropsUITitle","Public");
		Singleton<DataManager>.Instance.SetLanguageFont(FreeDropsUIBtn,Singleton<DataManager>.Instance.LanguageColor[3],Singleton<DataManager>.Instance.LanguageColor[3],0,"FreeDropsUIBtn","Public");
		OpenSkillImg.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_"+Singleton<DataManager>.Instance.FreeDropsID,284,200);
		BaseUIAnimation.action.CreateButton(EnterBtn.gameObject,true);
		// For example, a FreeDropsCount of 3 shows "X3".
		TextCount.text = "X"+Singleton<DataManager>.Instance.FreeDropsCount.ToString();
	}

	override protected void OnAwake()
	{
		base.OnAwake();
	}
	
	override protected void OnRelease()
	{
		base.OnRelease();
	}

	public void GoURL()
	{
		SoundController.Sound.playNow("button");
		StartCoroutine(IECloseFreeDrops());
	}

	IEnumerator IECloseFreeDrops()
	{
		// A fixed 0.2 s pause lets the button sound start before the panel closes.
		yield return new WaitForSeconds(0.2f);

		CloseUI();
	}
}
