/*
 * Shows a purchase panel for the booster type stored in DataManager.OpenBuySkillSwitchIconType,
 * sets its icon, text and price, and sells three of it on the buy button. InitUI must run first
 * because it fixes the price in iGold, which OnBuyButton later checks and passes to
 * UserManager.buySkill. The China build (InitGame.isChina) changes prices, never shows the gold
 * counter, and charges the three play types against a separate balance. After a purchase the panel
 * plays a reward animation, updates the skill icon when in GameScene, logs an analytics event and
 * closes itself after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BuySkillPanel : BuySkillPanelBase
{
	/// <summary>
	/// Set in InitUI to the live instance; OnBuyButton passes its gameObject to the reward
	/// animation.
	/// </summary>
	public static BuySkillPanel panel;

	public GameObject GoldObj;
	public Text GoldText1;
	public GameObject Skillicon;
    public Text SKILLBUYREMARK;
    public Text SKILLBUYTITLE;
	public Text GoldText;
	public Image Icon;
	public Sprite iconsp;
	public Text GoldTexts;

    /// <summary>
    /// Price of the current booster; stays 50 when the type matches none of the branches in InitUI.
    /// </summary>
    int iGold = 50;
   
	// Use this for initialization
	public override void InitUI () 
	{
        panel = this;
        Put_SkillType sktype = Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType;

        // In the China build every type except play1, play2 and play3 shows the iconsp sprite on
        // Icon.
        if (InitGame.isChina)
        {
            if (sktype != Put_SkillType.play1
                && sktype != Put_SkillType.play2
                && sktype != Put_SkillType.play3)
                Icon.sprite = iconsp;
           
        }

        InitLanguageFont();
        SwitchSkillIcon(Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType);

        // Price table with the normal price first and the China price second: for example
        // skill_dropper costs 150, or 120 in China, and play3 costs 120, or 90000 in China, where
        // play types are paid from the balance OnBuyButton reads through GetcnGb.
        if (sktype == Put_SkillType.skill_spoon)
        {
            iGold = 60;
            if (InitGame.isChina)
                iGold = 30;
        }
        else if (sktype == Put_SkillType.skill_dropper)
        {
            iGold = 150;
            if (InitGame.isChina)
                iGold = 120;
        }
        else if (sktype == Put_SkillType.skill_brush)
        {
            iGold = 90;
            if (InitGame.isChina)
                iGold = 80;
        }
        else if (sktype == Put_SkillType.skill_xipai)
        {
            iGold = 30;
            if (InitGame.isChina)
                iGold = 20;
        }
        else if (sktype == Put_SkillType.skill_cream)
        {
            iGold = 130;
            if (InitGame.isChina)
                iGold = 90;
        }
           else if(sktype==Put_SkillType.play1)
		{
            iGold = 50;
            if (InitGame.isChina)
                iGold = 50000;
		}
           else if (sktype == Put_SkillType.play2)
		{
            iGold = 50;
            if (InitGame.isChina)
                iGold = 50000;
		}
        else if (sktype == Put_SkillType.play3)
        {
            iGold = 120;
            if (InitGame.isChina)
                iGold = 90000;
        }

        GoldText.text = iGold + "";

        // The China build stops here, so the gold counter is never shown there.
        if (InitGame.isChina)
            return;

		StartCoroutine(ShowGoldObj());
	}



	public IEnumerator ShowGoldObj()
	{
		// Waits half a second and shows the counter only in GameScene.
		yield return new WaitForSeconds(0.5f);
		if(Singleton<DataManager>.Instance.ChangeSceneType==EnumSceneType.GameScene)
		{
			GoldObj.SetActive(true);
			GoldText1.text = Singleton<UserManager>.Instance.getGold().ToString();
		}
	}

    public void SwitchSkillIcon(Put_SkillType sktype)
    {
        // A type matching no branch keeps index 0 and so gets the spoon text and icon.
        int skillindex = 0;
        if (sktype == Put_SkillType.skill_spoon)
        {
            skillindex = 0;
        }
        else if (sktype == Put_SkillType.skill_dropper)
        {
            skillindex = 1;
        }
        else if (sktype == Put_SkillType.skill_brush)
        {
            skillindex = 2;
        }
        else if (sktype == Put_SkillType.skill_xipai)
        {
            skillindex = 3;
        }
        else if (sktype == Put_SkillType.skill_cream)
        {
            skillindex = 4;
        }
        else if (sktype == Put_SkillType.play1)
        {
            skillindex = 8;
        }
        else if (sktype == Put_SkillType.play2)
        {
            skillindex = 9;
            
        }
        else if (sktype == Put_SkillType.play3)
        {
            skillindex = 10;
        }



        // The remark key is one-based: skill_brush has index 2 and loads "SKILLBUYREMARK3".
        Singleton<DataManager>.Instance.SetLanguageFont(SKILLBUYREMARK, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0, "SKILLBUYREMARK" + (skillindex + 1), "Public");


        // Icon numbers 2 and 4 are swapped so they match the numbers OnBuyButton uses:
        // skill_dropper (index 1) gives 2, swapped to boosters_icon_4, and skill_xipai (index 3)
        // gives 4, swapped to boosters_icon_2.
        int showindex = skillindex + 1;
        if (showindex == 2)
        {
            showindex = 4;
        }
        else if (showindex == 4)
        {
            showindex = 2;
        }
        Skillicon.GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + showindex, 284, 200);
    }

    public void InitLanguageFont()
    {
        Singleton<DataManager>.Instance.SetLanguageFont(SKILLBUYTITLE, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0, "SKILLBUYTITLE", "Public");
   
		Singleton<DataManager>.Instance.AutoSetFont(GoldText1);
      
		Singleton<DataManager>.Instance.AutoSetFont(GoldText);
  
		Singleton<DataManager>.Instance.AutoSetFont(GoldTexts);
    }

    public override void OnBuyButton()
    {
        Put_SkillType sktype = Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType;

        // Same numbering as the icon in SwitchSkillIcon; the value is also the prop ID in the
        // animation and the Type in the analytics event.
        int showindex = 1;
        if (sktype == Put_SkillType.skill_spoon)
        {
            showindex = 1;
        }
        else if (sktype == Put_SkillType.skill_dropper)
        {
            showindex = 4;
        }
        else if (sktype == Put_SkillType.skill_brush)
        {
            showindex = 3;
        }
        else if (sktype == Put_SkillType.skill_xipai)
        {
            showindex = 2;
        }
        else if (sktype == Put_SkillType.skill_cream)
        {
            showindex = 5;
        }
        else if (sktype == Put_SkillType.play1)
        {
            showindex = 9;
        }
        else if (sktype == Put_SkillType.play2)
        {
            showindex = 10;
        }
        else if (sktype == Put_SkillType.play3)
        {
            showindex = 11;
        }

        // Numbers 9 to 11 are the play types; in China their price is checked against GetcnGb,
        // every other case against gold. A short balance opens a purchase panel and returns
        // without buying.
        if (InitGame.isChina && showindex >= 9)//特殊的能量棒
        {
            if (Singleton<UserManager>.Instance.GetcnGb() < iGold)
            {
                if (InitGame.isChina)
                {
                    UI.Instance.OpenPanel(UIPanelType.BuyChina, null);
                    return;
                }
                else
                {
                    UI.Instance.OpenPanel(UIPanelType.BuyGold, null);
                    return;
                }
            }
        }
        else
        {
            if (Singleton<UserManager>.Instance.getGold() < iGold)
            {
                if (InitGame.isChina)
                {
                    UI.Instance.OpenPanel(UIPanelType.BuyChina, null);
                    return;
                }
                else
                {
                    UI.Instance.OpenPanel(UIPanelType.BuyGold, null);
                    return;
                }
            }
        }

        

        // Charges iGold for three of the booster; the count matches the 3 shown in the animation
        // below.
        Singleton<UserManager>.Instance.buySkill(iGold, 3, sktype);


        // Refreshes the counter only where ShowGoldObj can have shown it: in GameScene outside
        // China.
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
           if(!InitGame.isChina)
        GoldText1.text = Singleton<UserManager>.Instance.getGold().ToString();

 
        
        System.Collections.Generic.List<int> skillIDList = new System.Collections.Generic.List<int>();
        System.Collections.Generic.List<int> skillCountList = new System.Collections.Generic.List<int>();//各个等级道具对应的数量

        skillIDList.Add(showindex); 
        skillCountList.Add(3);

		if(Singleton<DataManager>.Instance.ChangeSceneType==EnumSceneType.GameScene)
			BaseUIAnimation.action.ShowProp(skillIDList,skillCountList,panel.gameObject);
		else
			BaseUIAnimation.action.ShowProp(skillIDList,skillCountList,panel.gameObject);

        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.GameScene)
            GamePanelUI.action.ResetSkillIcon(sktype);

        // For example buying skill_cream at level 12 logs "Buyprops:Type_5:Level_12".
        Singleton<DataManager>.Instance.GAEvent("Buyprops:Type_" + showindex + ":Level_" + DataManager.iSelectNowLv);
  
        // Closing waits 2.5 s so the reward animation can play first.
        StartCoroutine(_CloseAnimation());
    }
    public IEnumerator _CloseAnimation()
    {
        yield return new WaitForSeconds(2.5f);
        UI.Instance.ClosePanel(true, false);
    }

    public override void OnS_Close()
    {
        UI.Instance.ClosePanel(true, false);
    }
    public override void OnResume()
    {
        // Shows the current gold in GoldTexts when the panel resumes.
        int num = int.Parse(Singleton<UserManager>.Instance.getGold().ToString());   
        GoldTexts.text = num.ToString();
    }

}
