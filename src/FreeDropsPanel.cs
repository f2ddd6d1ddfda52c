/*
 * Shows the free booster icon and count held in DataManager.FreeDropsID and FreeDropsCount; the
 * button only closes the panel after a 0.2 s delay and grants nothing here.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class FreeDropsPanel : FreeDropsPanelBase 
{
	public static FreeDropsPanel panel;
    public Image OpenSkillImg;
    public Text TextCount;
    public Text FreeDropsUITitle;
    public Text FreeDropsUIBtn;
	// Use this for initialization
	public override void InitUI () 
	{
		panel = this;
        Singleton<DataManager>.Instance.SetLanguageFont(FreeDropsUITitle, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0, "FreeDropsUITitle", "Public");
		Singleton<DataManager>.Instance.SetLanguageFont(FreeDropsUIBtn, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0, "FreeDropsUIBtn", "Public");
		// For example FreeDropsID 3 with count 2 shows boosters_icon_3 and "X2".
		OpenSkillImg.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + Singleton<DataManager>.Instance.FreeDropsID, 284, 200);
        TextCount.text ="X"+ Singleton<DataManager>.Instance.FreeDropsCount.ToString();
	}

	//Retry
	public override void OnRetryt_Button()
	{
        StartCoroutine(IECloseFreeDrops());
	}
    private IEnumerator IECloseFreeDrops()
    {
        yield return new WaitForSeconds(0.2f);
        UI.Instance.ClosePanel(true, false);
    }
}
