/*
 * Drives one pre-game skill button for types 9, 10 and 11, which map to play-skill slots 1, 2 and
 * 3 in UserManager and DataManager. InitSkill sets the icon, then either locks the button, shows
 * an add marker when no uses are held, or shows the held count. ClickSelect opens the buy panel
 * when none are held and otherwise toggles the matching bSelectPlaySkill flag, swapping the count
 * text for the selection image.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SkillPlayBtn : MonoBehaviour
{
    public Text SkillOpenRemark;
    public Image SkillImg;
    public Image RIcon;
    public Sprite[] LSkillSprite;
    public Image BtnBg;
    public Text SkillCount;
    public GameObject SelectImg;
    public GameObject addimage;
    public GameObject Prop;
    public GameObject Fx_select;
    public GameObject xianshi;
    private int iSkillType;
    public bool bSelect;

    /// <summary>
    /// Type 9 shows Lv8, 10 shows Lv14 and 11 shows Lv18; the word after the level is chosen by
    /// InitGame.isChina.
    /// </summary>
    public void Lock()
    {
        string sLangage = "unlock";
        if (InitGame.isChina)
            sLangage = "解锁";

        if (iSkillType == 9)
            SkillOpenRemark.text = " Lv8 " + sLangage;
        if (iSkillType == 10)
            SkillOpenRemark.text = " Lv14 " + sLangage;
        if (iSkillType == 11)
            SkillOpenRemark.text = " Lv18 " + sLangage;

        BtnBg.sprite = LSkillSprite[0];
        SkillImg.gameObject.SetActive(false);
    }

    public void ClickSelect()
    {
        // A stored value of 1 under DB_SkillOpen_ plus the type makes the click do nothing, not
        // even the sound.
        int iOpen = Singleton<DataManager>.Instance.GetDBKey("DB_SkillOpen_" + iSkillType, 0);
        if (iOpen == 1)
            return;

        int iPutType = iSkillType;
        if (iPutType == 9)
            iPutType = 1;
        if (iPutType == 10)
            iPutType = 2;
        if (iPutType == 11)
            iPutType = 3;

        int iCount = Singleton<UserManager>.Instance.getSkill_play(iPutType, true);
        if (iCount <= 0)
        {
            // The buy panel is told which skill to show; type 9 and any unmatched type keep the
            // default play1.
            Put_SkillType spt = Put_SkillType.play1;
            if (iSkillType == 10)
                spt = Put_SkillType.play2;
            if (iSkillType == 11)
                spt = Put_SkillType.play3;
            Singleton<DataManager>.Instance.OpenBuySkillSwitchIconType = spt;

            List<UIPanelType> LUi = new List<UIPanelType>();           
            UI.Instance.OpenPanel(UIPanelType.BuySkill);
   
        }
        else
        {
            // Deselecting restores the count text; selecting hides it and shows the selection
            // image instead.
            if (bSelect)
            {
                if (iPutType == 1)
                    Singleton<DataManager>.Instance.bSelectPlaySkill1 = false;
                if (iPutType == 2)
                    Singleton<DataManager>.Instance.bSelectPlaySkill2 = false;
                if (iPutType == 3)
                    Singleton<DataManager>.Instance.bSelectPlaySkill3 = false;

                bSelect = false;
                SelectImg.SetActive(false);

                SkillCount.text = iCount.ToString();
                SkillCount.gameObject.SetActive(true);
            }
            else
            {
                if (iPutType == 1)
                    Singleton<DataManager>.Instance.bSelectPlaySkill1 = true;
                if (iPutType == 2)
                    Singleton<DataManager>.Instance.bSelectPlaySkill2 = true;
                if (iPutType == 3)
                    Singleton<DataManager>.Instance.bSelectPlaySkill3 = true;

                bSelect = true;
                SelectImg.SetActive(true);
                SkillCount.gameObject.SetActive(false);
            }
        }

        SoundController.Sound.playNow("button");
    }

    public void InitSkill(int index)
    {
        if (!InitGame.isChina)
        {
            xianshi.SetActive(false);
        }
        iSkillType = index;
        SelectImg.SetActive(false);
        SkillImg.sprite = Util.GetResourcesSprite("Img/ShowIcon/boosters_icon_" + index, 284, 200);

        int iPutIndex = index;
        if (iPutIndex == 9)
            iPutIndex = 1;
        if (iPutIndex == 10)
            iPutIndex = 2;
        if (iPutIndex == 11)
            iPutIndex = 3;

        // The count is read before the lock check, though a locked button returns without using
        // it.
        int iCount = Singleton<UserManager>.Instance.getSkill_play(iPutIndex, true);

        int iOpen = Singleton<DataManager>.Instance.GetDBKey("DB_SkillOpen_" + index, 0);
        if (iOpen == 1)
        {
            Lock();
            // Scaling Prop to zero hides it while leaving it active.
            Prop.gameObject.transform.localScale = new Vector3(0, 0, 0);
            return;
        }

        SkillCount.gameObject.SetActive(true);
        SkillOpenRemark.text = "";
        if (iCount <= 0)
        {
            addimage.SetActive(true);
            SkillCount.gameObject.SetActive(false);
        }
        else
        {
            SkillCount.text = iCount.ToString();
            addimage.SetActive(false);
            // With uses held, xianshi is still hidden when getSkill_playTime for the slot is zero
            // or less.
            if (Singleton<UserManager>.Instance.getSkill_playTime(iPutIndex)<=0)
                xianshi.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
