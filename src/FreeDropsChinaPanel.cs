/*
 * Offers a free booster during two local-time windows each day, 12:00 to 12:30 and 20:00 to 20:30;
 * InitUI picks the reward and the button claims it once per stored key, then closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeDropsChinaPanel : FreeDropsChinaPanelBase
{
    public static FreeDropsChinaPanel panel;

    public GameObject EnterBtn;
    public Image OpenSkillImg;
    public Text TextCount;
    public Text FreeDropsUITitle;
    public Text FreeDropsUIBtn;
    // Use this for initialization
    int RewardID = 1;
    public override void InitUI()
    {
        panel = this;
 
        // Parse gives today's date at these times; only TimeOfDay is compared and the bounds are
        // strict, so exactly 12:00 counts as outside.
        System.DateTime dt1 = System.DateTime.Parse ("12:00");
        System.DateTime dt2 = System.DateTime.Parse ("12:30");
        System.DateTime dt3 = System.DateTime.Parse ("20:00");
        System.DateTime dt4 = System.DateTime.Parse ("20:30");
        System.DateTime s1 = System.DateTime.Now;
       

        if (s1.TimeOfDay > dt1.TimeOfDay && s1.TimeOfDay < dt2.TimeOfDay)
        { 
            // The noon window always offers reward 13 with count 2.
            RewardID = 13;
			TextCount.text= "x2";
            OpenSkillImg.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + RewardID, 284, 200);
        }
        else if (s1.TimeOfDay > dt3.TimeOfDay && s1.TimeOfDay < dt4.TimeOfDay)
        {
            // Random.Range with ints returns 1 to 99: above 40 (59 values) gives 11, 21 to 40
            // gives 10 and 1 to 20 gives 9. Outside both windows RewardID stays 1 and the sprite
            // is left unchanged.
            int rd=  Random.Range(1, 100);
            if (rd > 40)
                RewardID = 11;
            else if (rd > 20)
                RewardID = 10;
            else
                RewardID = 9;
            
            OpenSkillImg.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + RewardID, 284, 200);
        }
    }

    //时间条的领取
    public override void OnRetrytBtn()
    {
        System.DateTime dt1 = System.DateTime.Parse("12:00");
        System.DateTime dt2 = System.DateTime.Parse("12:30");

        System.DateTime dt3 = System.DateTime.Parse("20:00");
        System.DateTime dt4 = System.DateTime.Parse("20:30");
        System.DateTime s1 = System.DateTime.Now;
        // Claim keys end with the string from Util.getInterNetTime, so each distinct value allows
        // one noon and one evening claim; the windows are checked against the clock now, not the
        // one at InitUI.
        string time = Util.getInterNetTime();
        if (s1.TimeOfDay > dt1.TimeOfDay && s1.TimeOfDay < dt2.TimeOfDay)
        {
            int get = Singleton<DataManager>.Instance.GetDBKey("FreeDropsChinaUIAM"+time, 0);
            if (get == 0)
            {
                // The key is saved before granting; noon grants 2 and evening 1, the same counts
                // shown in the animation.
                Singleton<DataManager>.Instance.SaveDBKey("FreeDropsChinaUIAM"+time, 1);

                PayManager.pay.buyForIDSendRewardNoShow(RewardID, 2);
                System.Collections.Generic.List<int> skillIDList = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<int> skillCountList = new System.Collections.Generic.List<int>();

                skillIDList.Add(RewardID);
                skillCountList.Add(2);
                BaseUIAnimation.action.ShowProp(skillIDList, skillCountList, null);
            }
        }
        if (s1.TimeOfDay > dt3.TimeOfDay && s1.TimeOfDay < dt4.TimeOfDay)
        {
            int get = Singleton<DataManager>.Instance.GetDBKey("FreeDropsChinaUIPM"+time, 0);
            if (get == 0)
            {
                Singleton<DataManager>.Instance.SaveDBKey("FreeDropsChinaUIPM"+time, 1);

                PayManager.pay.buyForIDSendRewardNoShow(RewardID, 1);
                System.Collections.Generic.List<int> skillIDList = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<int> skillCountList = new System.Collections.Generic.List<int>();

                skillIDList.Add(RewardID);
                skillCountList.Add(1);
                BaseUIAnimation.action.ShowProp(skillIDList, skillCountList, null);
            }
        }
        // Refreshes the level scene buttons if that scene's UI exists, and the panel closes even
        // when nothing was granted.
        if (LevelSceneUI.action)
        {
            LevelSceneUI.action.ResBtnChina();
        }

        UI.Instance.ClosePanel(true, false);

    }

}
