/*
 * Drives one inventory slot. SetIcon fills it with either a booster that has a count or, for ids
 * of 100 and up, a timed item whose remaining time is shown as HH:MM and refreshed every minute.
 * ClickRemark opens the localized name and description in the window that holds the slot (BeiBaoUI
 * or BeiBaoPanel). Res spends one item to add power, and clears the slot and refreshes that window
 * when the count reaches zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class beibaoScript : MonoBehaviour {
    public Image Icon;
    public Text sTimeText;
    public Text Count;
    public GameObject NullObj;
    public int IconID = 0;
    int iCount_ = 0;
	
	public void ClickRemark()
    {
        if (IconID == 0)
        { return; }
        string sName = Singleton<DataManager>.Instance.dDataLanguage["BeibaiName" + IconID][DataManager.Language];
        string sRemark = Singleton<DataManager>.Instance.dDataLanguage["BeibaiRemark"+IconID][DataManager.Language];
        BeiBaoUI ui = GetComponentInParent<BeiBaoUI>();
        if (ui)
        { ui.ShowRemark(this, sName, sRemark, IconID); }
        else
        { BeiBaoPanel.panel.ShowRemark(this, sName,sRemark,IconID); }
        
    }
    public void Res(int int_Count)
    {
        
        if (iCount_>0)
        {
            // Adds int_Count power and removes one matching item: a value of 5 calls DelLove5, and
            // any other value calls DelLove1.
            Singleton<UserManager>.Instance.addPower(int_Count, true);
            iCount_--;
            Count.text = "x" + iCount_;
            if (int_Count == 5)
            {
                Singleton<UserManager>.Instance.DelLove5();
            }else
            {
                Singleton<UserManager>.Instance.DelLove1();
            }
        }
        // An empty slot reverts to blank with IconID 0, so ClickRemark then ignores it.
        if (iCount_==0)
        {
            NullObj.SetActive(true);
            IconID = 0;
            iCount_ = 0;
            BeiBaoUI ui = GetComponentInParent<BeiBaoUI>();
            if (ui)
            { ui.Res(); }
            else
            { BeiBaoPanel.panel.Res(); }
            
        }
        
    }
    public void SetIcon(int iCon,int iCount)
    {
        // Ids of 100 and up are timed items: the id minus 100 picks the icon, so 103 uses
        // boosters_icon_3, and iCount is read as the remaining seconds.
        if (iCon>=100)
        {
            iCon -= 100;
            sTimeText.gameObject.SetActive(true);
            Count.gameObject.SetActive(false);
            ShowTextTime(iCount);
            StartCoroutine(UpdateSkillTime(iCount));
            Icon.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + iCon, 284, 200);
        }else
        {
            iCount_ = iCount;
            IconID = iCon;
            if (iCon==0)
            {
                NullObj.SetActive(true);
            }
            Count.text = "x"+iCount_;
            Icon.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + IconID, 284, 200);
        }
    }
    IEnumerator UpdateSkillTime(int itime)
    {
        yield return new WaitForSeconds(60);
        while(true)
        {
            itime-=60;
            ShowTextTime(itime);
            yield return new WaitForSeconds(60);
        }
    }
    /// <summary>
    /// Formats the seconds as two-digit hours and minutes, ignoring seconds and whole days, so 3725
    /// shows 01:02; zero or negative values leave the previous text unchanged.
    /// </summary>
    public void ShowTextTime( int iTime)
    {
        if (iTime<=0)
        {
            return;
        }
        System.TimeSpan dt = new System.TimeSpan(0, 0, (int)iTime);
        int A = dt.Minutes;
        int B = dt.Hours;
        int C = dt.Seconds;
        string AA = A + "";
        string BB = B + "";
        string CC = C + "";
        if (A<10)
        {
            AA = "0" + AA;
        }
        if (B < 10)
        {
            BB = "0" + BB;
        }
        if (C < 10)
        {
            CC = "0" + CC;
        }
        sTimeText.text = BB+":"+AA;
    }
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
