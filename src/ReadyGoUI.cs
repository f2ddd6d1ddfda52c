/*
 * Shows the level goal before play, then starts the level once, either after three seconds or on a
 * tap after the two-second counter has run down. Both paths set bClose, set
 * PassLevel.isLevelStart, close the panel, and start the guide when isOpenGuide is on. bClose
 * keeps the second path from starting the level again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReadyGoUI : BaseUI
{
	/// <summary>
	/// Static, so OnStart resets it to 2 on each opening; CountTime lowers it once a second, and
	/// taps are ignored until it reaches 0.
	/// </summary>
	private static int iCountTime = 2;
	public Text TextRemark;
	
	
	public override EnumUIType GetUIType()
	{
		return EnumUIType.ReadyGoUI;
	}

	/// <summary>
	/// Builds the same goal text as the Play panel, but only types up to 4 and type 7 get iNumber
	/// in place of %s.
	/// </summary>
	public void InitLanguageFont() {
		int type = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect["" + Singleton<LevelManager>.Instance.iLevelIndex]["type"].ToString());
		Singleton<DataManager>.Instance.SetLanguageFont(TextRemark,Singleton<DataManager>.Instance.LanguageColor[3],
		Singleton<DataManager>.Instance.LanguageColor[3],
		0,"Level_Type_" + type,"Public");

		string str = Singleton<DataManager>.Instance.dDataLanguage["Level_Type_" + type][DataManager.Language];
		
		if(type <= 4 || type == 7) {
			int num = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect["" + Singleton<LevelManager>.Instance.iLevelIndex]["iNumber"].ToString());
			str = str.Replace("%s",num + "");
		}
		str = str.Replace("BR","\n");
		TextRemark.text = str;
	}
	
	 private bool bClose = false;
    public override void OnStart()
    {	
		InitLanguageFont();
        transform.localPosition = new Vector3(Screen.height/2f,transform.localPosition.y,transform.localPosition.z);
        iCountTime = 2;
        StartCoroutine(IEClose());
		 StartCoroutine(CountTime());
    }
    
	public IEnumerator CountTime() {
			 while (iCountTime > 0) {
			   yield return new WaitForSeconds(1);
			   iCountTime--;
		   }
	}
    
    /// <summary>
    /// One second longer than the tap lock, so for about one second a tap can start the level
    /// before the timer does.
    /// </summary>
    private float iCloseTime = 3;
    public IEnumerator IEClose()
    {

        yield return new WaitForSeconds(iCloseTime);
        // A tap also sets bClose; this check stops a second CloseUI and a second guide start.
        if (!bClose)
        {
            bClose = true;
            PassLevel.isLevelStart = true; //关卡开始
            CloseUI();
            if (Singleton<LevelManager>.Instance.isOpenGuide)
            {
                Guide.action.StartGuide();
            }
        }
   
    }
    
    public void Update(){
        // Input polling stops once the level has started.
        if (!bClose){
            CandySelecter();
        }
    }

    private void CandySelecter()
    {
        // Unity also reports the first touch as mouse button 0, so on touch devices a tap counts.
        if (Input.GetMouseButtonDown(0))
        {
			if(iCountTime > 0) {
				return;
			}
			bClose = true;
			PassLevel.isLevelStart = true; //关卡开始
			 CloseUI();
            if (Singleton<LevelManager>.Instance.isOpenGuide)
            {
                Guide.action.StartGuide();
            }
        }
   
    }
    protected override void OnAwake()
    {
        base.OnAwake();
    }
    protected override void OnRelease()
    {
        base.OnRelease();
    }
}
