/*
 * Drives one challenge card. InitObj fills the card from a row of DataManager.dDataChallenge:
 * title, icon, progress bar and reward slots. It also records which slot index and challenge ID
 * the card shows. Btn1 claims a finished challenge: it clears the card's DB_ChallengeID slot,
 * grants the rewards through MapController, then either rebuilds the card from whatever ID the
 * slot holds afterwards or destroys it. Btn2 spends gold to swap the card's challenge for a random
 * one, once per value of the stored refresh key. The slot IDs and flags live in DataManager keys
 * shared by all cards, so Btn2 reads all three slots when choosing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class ChallengeObj : MonoBehaviour
{
    public Image objbg;
    public Text objTitle;
    public Text objTitle2;
    public Image objImg;
    public Image imgline;
    public Sprite[] BgImg;
    public GameObject Img3Lv;
    public Text imglineText;
    public Text btn1text;
    public Text btn2text;
    public Text btn3text;
    public GameObject reward;//奖励
    public Image btn2Obj;
    public Sprite btn2Sp;
    public GameObject jiesuo;
    public Text H24Text;

    /// <summary>
    /// Challenge ID currently shown, set by InitObj; it is the row key into dDataChallenge.
    /// </summary>
    private int iNowID;
    /// <summary>
    /// Set by InitObj once progress reaches the row's number; while it is false, Btn1 only plays
    /// the click sound.
    /// </summary>
    private bool brewardok = false;
    /// <summary>
    /// Suffix from Util.GetNowTime_Day appended to the refresh and DB_OpenToDayUI keys, so those
    /// flags apply per value of that string.
    /// </summary>
    private string stimetemp = string.Empty;
    /// <summary>
    /// Slot number this card occupies (ChallengeUI passes 1, 2 or 3); it selects the DB_ChallengeID
    /// key the card reads and writes.
    /// </summary>
    private int index = 1;

    #region 初始化
    void Start()
    {
        stimetemp = Util.GetNowTime_Day();
        // A refresh already used under this key greys out the refresh button at start, the same
        // visual change Btn2 and Resbtn2 make.
        if (Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeRes" + stimetemp, 0) == 1)
        {
            btn2Obj.sprite = btn2Sp;
            btn2text.GetComponent<Outline>().effectColor = Color.gray;
            btn3text.GetComponent<Outline>().effectColor = Color.gray;
        }
    }



    void Update()
    {

    }
    #endregion

    /// <summary>
    /// 领取奖励按钮
    /// </summary>
    public void Btn1()
    {
        SoundController.Sound.playNow("button");

        if (brewardok)
        {
            int iTemp2 = Singleton<DataManager>.Instance.GetDBKey("DB_OpenToDayUI" + stimetemp, 0);
            // Kept because InitObj below can replace iNowID, and the rewards must come from the
            // challenge being claimed.
            int iClaimID = iNowID;
            // The slot is emptied first, so the re-read below shows whether anything refilled it
            // in the meantime.
            Singleton<DataManager>.Instance.SaveDBKey("DB_ChallengeID" + index, 0);
            string key = Singleton<DataManager>.Instance.dDataChallenge[iNowID.ToString()]["titlekey"];
            Singleton<DataManager>.Instance.SetChallenge(key, 0, true, iNowID);
            // AddChallenge is tried only while the DB_OpenToDayUI flag for this key is unset, and
            // the flag is set only when the call returns true, so a false result lets a later
            // claim try again.
            if (iTemp2 == 0)
            {
                if (InitGame.Action.AddChallenge(false))
                {
                    Singleton<DataManager>.Instance.SaveDBKey("DB_OpenToDayUI" + stimetemp, 1);
                }
            }



            // A nonzero value means a new ID reached this slot after it was cleared, and the card
            // is rebuilt in place. Otherwise the card is removed. Unity's Destroy takes effect at
            // the end of the frame, so the reward code below still runs.
            int ic = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID" + index, 0);
            if (ic > 0)
            {
                InitObj(ic, index);
            }
            else
            {
                Destroy(gameObject);
                ChallengePanel.panel.AddNull();
            }

            List<int> itemid = new List<int>();
            List<int> itemcount = new List<int>();

            //领取奖励
            string stemp1 = Singleton<DataManager>.Instance.dDataChallenge[iClaimID.ToString()]["reward1"];
            string stemp2 = Singleton<DataManager>.Instance.dDataChallenge[iClaimID.ToString()]["reward2"];
            // reward1 and reward2 are parallel '|'-separated lists of item IDs and counts. With
            // reward1 '3|5' and reward2 '2|1', item 3 is sent with count 2 and item 5 with count
            // 1. A non-numeric entry makes int.Parse throw, and a shorter reward2 throws an index
            // error.
            for (int i = 0; i < stemp1.Split('|').Length; i++)
            {
                int id = int.Parse(stemp1.Split('|')[i]);
                int count = int.Parse(stemp2.Split('|')[i]);
                itemid.Add(id);
                itemcount.Add(count);
                MapController.controller.SendReward(id, count);
            }

            // Displays the same ID and count lists that were just sent to MapController.
            BaseUIAnimation.action.ShowProp(itemid, itemcount, ChallengePanel.panel.gameObject);


            LevelSceneUI.action.ResChallenge();
        }

    }

    /// <summary>
    /// 刷新按钮
    /// </summary>
    public void Resbtn2()
    {
        // Greys the refresh button. ChallengeUI.Resbtn2 calls this on every card it created.
        btn2Obj.sprite = btn2Sp;
        btn2text.GetComponent<Outline>().effectColor = Color.gray;
        btn3text.GetComponent<Outline>().effectColor = Color.gray;
    }

    /// <summary>
    /// 刷新按钮
    /// </summary>
    public void Btn2()
    {
        SoundController.Sound.playNow("button");

        // Only one refresh is allowed per key value; the flag is saved below, before the new
        // challenge is drawn.
        if (Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeRes" + stimetemp, 0) == 1)
        {
            return;
        }

        //判断金币够不够
        if (Singleton<UserManager>.Instance.getGold() < 10)
        {
            // With under 10 gold, the gold shop panel opens instead, and no gold, flag or slot is
            // changed.
            Singleton<DataManager>.Instance.bOpenChallengeOpen = false;
            UI.Instance.OpenPanel(UIPanelType.BuyGold);
            return;
        }
        Singleton<UserManager>.Instance.buyResChallenge(10);
        
        btn2Obj.sprite = btn2Sp;
        btn2text.GetComponent<Outline>().effectColor = Color.gray;
        btn3text.GetComponent<Outline>().effectColor = Color.gray;
        ChallengePanel.panel.Resbtn2();



        // Saved before drawing, so the refresh counts as used even though the card is rebuilt only
        // at the end.
        Singleton<DataManager>.Instance.SaveDBKey("DB_ChallengeRes" + stimetemp, 1);

        // Random.Range with int arguments excludes the upper bound, so candidates run from 2
        // through 20.
        int icount = Random.Range(2, 21);
        bool ban = true;
        // Redraws until the candidate ID is in no slot and its titlekey differs from the titlekey
        // of every occupied slot. This card's own ID is in its slot, so the result always differs
        // from the current challenge. If every ID from 2 to 20 is excluded, the loop keeps
        // drawing.
        while (ban)
        {
            icount = Random.Range(2, 21);
            int itemp1 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID1", 0);
            int itemp2 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID2", 0);
            int itemp3 = Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID3", 0);
            string stemp1 = string.Empty;
            string stemp2 = string.Empty;
            string stemp3 = string.Empty;
            if (itemp1 > 0)
            {
                stemp1 = Singleton<DataManager>.Instance.dDataChallenge[itemp1.ToString()]["titlekey"];
            }
            if (itemp2 > 0)
            {
                stemp2 = Singleton<DataManager>.Instance.dDataChallenge[itemp2.ToString()]["titlekey"];
            }
            if (itemp3 > 0)
            {
                stemp3 = Singleton<DataManager>.Instance.dDataChallenge[itemp3.ToString()]["titlekey"];
            }


            string stemp4 = Singleton<DataManager>.Instance.dDataChallenge[icount.ToString()]["titlekey"];
            if (Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID1", 0) == icount || Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID2", 0) == icount || Singleton<DataManager>.Instance.GetDBKey("DB_ChallengeID3", 0) == icount)
            {
                ban = true;
            }
            else if (stemp4 == stemp1 || stemp4 == stemp2 || stemp4 == stemp3)
            {
                ban = true;
            }
            else
            {
                ban = false;
            }
        }


        string id = Singleton<DataManager>.Instance.dDataChallenge[icount.ToString()]["titlekey"];
        // The incoming and the outgoing challenge both go through SetChallenge with the same
        // arguments Btn1 uses for a claimed one.
        Singleton<DataManager>.Instance.SetChallenge(id, 0, true, icount);
        id = Singleton<DataManager>.Instance.dDataChallenge[iNowID.ToString()]["titlekey"];
        Singleton<DataManager>.Instance.SetChallenge(id, 0, true, iNowID);



        // The new ID is stored in this card's slot before the view is rebuilt from it.
        Singleton<DataManager>.Instance.SaveDBKey("DB_ChallengeID" + index, icount);
        InitObj(icount, index);
    }

    #region 回调
    public void InitObj(int indexID,int _index)
    {
        // Cleared first, so a rebuilt card cannot be claimed until its own progress has been
        // checked below.
        brewardok = false;
        iNowID = indexID;
        index = _index;
        string stitle = Singleton<DataManager>.Instance.dDataChallenge[indexID.ToString()]["title"];
        string stitlekey = Singleton<DataManager>.Instance.dDataChallenge[indexID.ToString()]["titlekey"];
        string stitlecount = Singleton<DataManager>.Instance.dDataChallenge[indexID.ToString()]["number"];
        string sreward1 = Singleton<DataManager>.Instance.dDataChallenge[indexID.ToString()]["reward1"];
        string sreward2 = Singleton<DataManager>.Instance.dDataChallenge[indexID.ToString()]["reward2"];
        string sLv = Singleton<DataManager>.Instance.dDataChallenge[indexID.ToString()]["lv"];
        string sIcon = Singleton<DataManager>.Instance.dDataChallenge[indexID.ToString()]["icon"];

        // Rows with lv '3' use the second background and the Img3Lv decoration. Other rows use the
        // first background and move objImg to a fixed position.
        if (sLv == "3")
        {
            objbg.sprite = BgImg[1];
            Img3Lv.SetActive(true);
            objTitle.color = Singleton<DataManager>.Instance.LanguageColor[0];
            objTitle.GetComponent<Outline>().effectColor = new Color(165 / 255f, 68 / 255f, 157 / 255f, 255 / 255f);
        }
        else
        {
            objImg.transform.localPosition = new Vector3(-224f,21, 0f);
            Img3Lv.SetActive(false);
            objbg.sprite = BgImg[0];
            objTitle.color = new Color(255 / 255f, 243 / 255f, 141 / 255f, 255 / 255f);
            objTitle.GetComponent<Outline>().effectColor = new Color(200 / 255f, 72 / 255f, 51 / 255f, 255 / 255f);
        }
        objTitle.text = stitle;
        Singleton<DataManager>.Instance.SetLanguageFont(objTitle, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2]
            , 0f, "challenge" + indexID);
        Singleton<DataManager>.Instance.SetLanguageFont(objTitle2, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2]
            , 0f, "achallenge" + indexID);
        objImg.sprite = Util.GetResourcesSprite("Img/challenge/" + sIcon, 72, 71);


        // Progress comes from DataManager by titlekey and ID, and the label shows it against the
        // row's number, for example '3 / 10'.
        int icount = Singleton<DataManager>.Instance.getChallenge(stitlekey, indexID);
        imglineText.text = icount + " / " + stitlecount;
        int allicount = int.Parse(stitlecount);
        if (icount >= allicount)
        {
            brewardok = true;
        }
        // Equal to icount / allicount, so 3 of 10 gives 0.3. Image.fillAmount is clamped to 0–1,
        // so progress beyond the target shows a full bar.
        float fline = icount * 100f / (allicount * 100f);
        imgline.fillAmount = fline;


        //奖励
        for (int i = 0; i < sreward1.Split('|').Length; i++)
        {
            // Entry i fills the child named reward(i+1) with the icon boosters_icon_<id> and the
            // text 'x<count>', then activates it. The reward object needs one such child per list
            // entry, or FindChild returns null and the access throws.
            int id = int.Parse(sreward1.Split('|')[i]);
            int count = int.Parse(sreward2.Split('|')[i]);
            reward.transform.FindChild("reward" + (i + 1)).gameObject.GetComponent<Image>().sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + id, 284, 200);
            reward.transform.FindChild("reward" + (i + 1)).FindChild("Text").GetComponent<Text>().text = "x" + count;
            reward.transform.FindChild("reward" + (i + 1)).gameObject.SetActive(true);
        }
        // With two entries, reward3 is hidden and the pair is placed at x -150 and 0. Otherwise
        // only reward1 and reward2 are moved, to -193 and -82, and reward3 keeps its own position.
        // Children past the list length are not deactivated here.
        if (sreward1.Split('|').Length == 2)
        {
            reward.transform.FindChild("reward3").gameObject.SetActive(false);
            reward.transform.FindChild("reward1").gameObject.transform.localPosition = new Vector3(-150f, -52f, 0f);
            reward.transform.FindChild("reward2").gameObject.transform.localPosition = new Vector3(0f, -52f, 0f);
        }
        else
        {
            reward.transform.FindChild("reward1").gameObject.transform.localPosition = new Vector3(-193f, -52f, 0f);
            reward.transform.FindChild("reward2").gameObject.transform.localPosition = new Vector3(-82f, -52f, 0f);
        }
    }
    #endregion
    public void getIconImg(string stitlekey)
    {
        if (stitlekey == "start")
        {
            
        }
        if (stitlekey == "killlv")
        {
            
        }
        if (stitlekey == "usecai")
        {
            
        }
        if (stitlekey == "skilli")
        {
            
        }
        if (stitlekey == "pass")
        {
            
        }
        if (stitlekey == "killhong")
        {
            
        }
        if (stitlekey == "pass3")
        {
            
        }
        if (stitlekey == "usegb")
        {
            
        }
        if (stitlekey == "uselove")
        {
            
        }
        if (stitlekey == "killtz")
        {
           
        }
        if (stitlekey == "killbg")
        {
            
        }
        if (stitlekey == "killxg")
        {
            
        }
        if (stitlekey == "killqkl")
        {
            
        }
        if (stitlekey == "killhuang")
        {
            
        }
        if (stitlekey == "passstart")
        {
           
        }
        if (stitlekey == "useskill")
        {
            
        }
        if (stitlekey == "createcai")
        {
            
        }
    }
}
