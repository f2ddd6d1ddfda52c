/*
 * Builds a twelve-slot item grid from the player's counts and timed entries, and shows a detail
 * popup for a clicked slot. OnStart stores the instance in the static action field and calls Res,
 * which fills two parallel lists and gives each cloned slot one id and count. A slot calls
 * ShowRemark, which fills the popup and starts a coroutine that hides it after about two seconds
 * unless HideRemark or UseLove clears bRShow first. Only icons 12 and 13 get a use button.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BeiBaoUI : BaseUI
{
    public static BeiBaoUI action;
    public GameObject RemarkObk;
    public Text RemarkName;
    public Text RemarkRemark;
    public Image Icon;
    public GameObject DaojuObj;
    public GameObject DaojuObjF;
    public GameObject useBtn;

    public beibaoScript _beibaoScript_;
    public int icon_;
    public bool bRShow;


    public override EnumUIType GetUIType()
    {
        return EnumUIType.BeiBaoUI;
    }

    /// <summary>
    /// Icon 12 passes 1 and icon 13 passes 5 to the slot's Res; any other icon passes nothing but
    /// still closes the popup.
    /// </summary>
    public void UseLove()
    {
        if (icon_ == 12)
            _beibaoScript_.Res(1);
        if (icon_ == 13)
            _beibaoScript_.Res(5);

        bRShow = false;
        RemarkObk.SetActive(false);
        useBtn.SetActive(false);
    }

    public void ShowRemark(beibaoScript beibaoScript_, string str1, string str2, int icon)
    {
        _beibaoScript_ = beibaoScript_;
        RemarkName.text = str1;
        RemarkRemark.text = str2;
        icon_ = icon;


        Icon.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + icon, 284, 200);

        if (icon_ == 12 || icon_ == 13)
        {
            useBtn.SetActive(true);
        }
        else
        {

            useBtn.SetActive(false);
        }
        // When the popup is already showing, texts, icon and button are updated but no new hide
        // timer starts, so the first timer still decides when it closes.
        if (bRShow)
        {
            Debug.Log("bRShow return");
            return;
        }

        RemarkObk.SetActive(true);
        bRShow = true;
        StartCoroutine(IEHideRemark());
    }

    /// <summary>
    /// Waits 0.1 s once and up to 20 more times, about 2.1 s in all; once bRShow turns false the
    /// remaining waits are skipped and nothing is hidden here.
    /// </summary>
    IEnumerator IEHideRemark()
    {
        if (bRShow)
            yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < 20; i++)
        {
            if (bRShow)
                yield return new WaitForSeconds(0.1f);
        }

        if (bRShow)
        {
            bRShow = false;
            RemarkObk.SetActive(false);
            useBtn.SetActive(false);
        }
    }

    public void HideRemark()
    {
        bRShow = false;
        RemarkObk.SetActive(false);
        useBtn.SetActive(false);
    }

    public override void OnStart()
    {
        action = this;

        Res();
    }

    /// <summary>
    /// Keeps the twelve live slot clones so the next Res call can destroy them before building new
    /// ones.
    /// </summary>
    private GameObject[] DaojuObj_ = new GameObject[12];
    /// <summary>
    /// L1 holds icon ids and L2 the count at the same index; only entries with a positive count are
    /// added, in the fixed order below.
    /// </summary>
    public void Res()
    {
        List<int> L1 = new List<int>();
        List<int> L2 = new List<int>();
        if (Singleton<UserManager>.Instance.getSkill_spoon(true)>0)
        {
            L1.Add(1);
            L2.Add(Singleton<UserManager>.Instance.getSkill_spoon(false));
        }
        if (Singleton<UserManager>.Instance.getSkill_xipai(true) > 0)
        {
            L1.Add(2);
            L2.Add(Singleton<UserManager>.Instance.getSkill_xipai(false));
        }
        if (Singleton<UserManager>.Instance.getSkill_brush(true) > 0)
        {
            L1.Add(3);
            L2.Add(Singleton<UserManager>.Instance.getSkill_brush(false));
        }
        if (Singleton<UserManager>.Instance.getSkill_dropper(true) > 0)
        {
            L1.Add(4);
            L2.Add(Singleton<UserManager>.Instance.getSkill_dropper(false));
        }
        if (Singleton<UserManager>.Instance.getSkill_cream(true) > 0)
        {
            L1.Add(5);
            L2.Add(Singleton<UserManager>.Instance.getSkill_cream(false));
        }
        if (Singleton<UserManager>.Instance.getSkill_play(1, true) > 0)
        {
            L1.Add(9);
            L2.Add(Singleton<UserManager>.Instance.getSkill_play(1, false));
        }
        if (Singleton<UserManager>.Instance.getSkill_play(2, true) > 0)
        {
            L1.Add(10);
            L2.Add(Singleton<UserManager>.Instance.getSkill_play(2, false));
        }
        if (Singleton<UserManager>.Instance.getSkill_play(3, true) > 0)
        {
            L1.Add(11);
            L2.Add(Singleton<UserManager>.Instance.getSkill_play(3, false));
        }

        if (Singleton<UserManager>.Instance.getLove1() > 0)
        {
            L1.Add(12);
            L2.Add(Singleton<UserManager>.Instance.getLove1());
        }
        if (Singleton<UserManager>.Instance.getLove5() > 0)
        {
            L1.Add(13);
            L2.Add(Singleton<UserManager>.Instance.getLove5());
        }


        // Each stored key holds comma-separated values; entries longer than three characters are
        // read as end times minus the current time, and remainders above 60 are listed with id
        // i+100, e.g. key 3 with remainder 300 gives id 103, count 300.
        for (int i = 1; i <= 12; i++)
        {
            string tim = Singleton<DataManager>.Instance.GetDBKey("DB_Skill_Count_Time_" + i, "");
            if (tim != "")
            {
                for (int ii = 0; ii < tim.Split(',').Length; ii++)
                {
                    string sss = tim.Split(',')[ii];
                    if(sss.Length>3)
                    {
                        int sim = int.Parse(sss);
                        sim -= Util.GetNowTime();

                        if (sim > 60)
                        {
                            L1.Add(i + 100);
                            L2.Add(sim);
                        }
                    }
                }
            }
        }

        // bres is false on the first call, so nothing is destroyed until slots exist.
        if (bres)
        {
            for (int i = 1; i <= 12; i++)
            {
                Destroy(DaojuObj_[i - 1]);
            }
        }



        // Exactly twelve slots are built; positions past the list get SetIcon(0, 0), and list
        // entries past the twelfth get no slot.
        for (int i = 1; i <= 12; i++)
        {

            DaojuObj_[i - 1] = Instantiate(DaojuObj) as GameObject;
            DaojuObj_[i - 1].transform.SetParent(DaojuObjF.transform, false);
            DaojuObj_[i - 1].SetActive(true);
            beibaoScript beibaoS_ = DaojuObj_[i - 1].GetComponent<beibaoScript>();
            if (L1.Count > i - 1)
            {
                beibaoS_.SetIcon(L1[i - 1], L2[i - 1]);
            }
            else
            {
                beibaoS_.SetIcon(0, 0);
            }

        }
        bres = true;
    }

    private bool bres;

    void LoadData()
    {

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
