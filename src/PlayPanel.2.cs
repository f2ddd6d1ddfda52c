/*
 * Shows the level start screen and decides what the start button does. InitUI resets several
 * DataManager flags and raises a level index of zero or below to 1. It then fills the localized
 * goal and title text, hides stars above the saved count, hides the ad reward button below level
 * 20, picks art by level type and sets up three booster buttons. The "show" animation is triggered
 * 0.3 s later. The level type and goal number come from the dDataLevelSelect row keyed by the
 * level index as a string. OnStartButton sends players who are short of lives and have no infinite
 * lives to an offer panel. Otherwise it may show a sale first, or reloads level data and loads the
 * game scene. OnResume reruns all of InitUI.
 */
using DG.Tweening;
using EasyMobile;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayPanel : PlayPanelBase
{
	public static PlayPanel panel;

    public static PlayUI action;

    /// <summary>
    /// Needs at least three images, because InitUI hides entries 1 and 2 directly by index.
    /// </summary>
    public Image[] star;

    public Text TextRemark;

    public Text Common_Start;



    public Text Level_Interface_LevelS;

    public GameObject AdRewardBtn;

    public GameObject Close_Btn;

    public GameObject Play_Btn;

    public GameObject SkillFather;

    public GameObject FacebookRank;

    public GameObject AdRewardBtn2;


    public GameObject daoju1;

    public GameObject daoju2;

    public GameObject daoju3;

    public Image titlebg;

    public Sprite titleSprite;

    public Sprite Play_BtnSprite;

    public Image order_Img;

    /// <summary>
    /// Needs at least five sprites, because level type 9 uses index 4.
    /// </summary>
    public Sprite[] order_ImgSprite;

    public Animator animator;

    /// <summary>
    /// OnExit loads the game scene only while this is true. The start path clears it just before
    /// closing the panel and changing scene itself.
    /// </summary>
    private bool inGame;

    public override void InitUI()
    {
        // The try covers only flag resets, text and stars. An exception there is logged, and the
        // ad button, art, boosters and animation are still set up.
        try
        {
            panel = this;
            Singleton<DataManager>.Instance.b_openGoolgeVideo = false;
            // A level index of 0 or below becomes 1, so the star key and level-type lookups always
            // use at least "1".
            if (Singleton<LevelManager>.Instance.iLevelIndex <= 0)
            {
                Singleton<LevelManager>.Instance.iLevelIndex = 1;
            }
            Singleton<DataManager>.Instance.bHaoPin = false;
            this.InitLanguageFont();
            // The saved star count for the level defaults to 0. With 0 every star is hidden, with
            // 1 the second and third are hidden, and with 2 only the third is hidden. With 3, or
            // any other value, all stars stay as the scene has them.
            int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_LevelStar_" + Singleton<LevelManager>.Instance.iLevelIndex, 0);
            if (dBKey == 0)
            {
                for (int i = 0; i < this.star.Length; i++)
                {
                    this.star[i].enabled = false;
                }
            }
            else if (dBKey == 1)
            {
                this.star[1].enabled = false;
                this.star[2].enabled = false;
            }
            else if (dBKey == 2)
            {
                this.star[2].enabled = false;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(" OnStart Play  err " + ex);
        }
        // The Windows editor passes true and every other platform passes false.
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsEditor:
			    this.adAwardShow(true);
			    break;
            default:
                this.adAwardShow(false);
                break;
        }
        this.TypeForImage();
        this.InitSkill();
        StartCoroutine(PlayAnimator());
    }

    /// <summary>
    /// Waits 0.3 s after InitUI before setting the "show" trigger, so the animation starts once the
    /// panel's contents are set.
    /// </summary>
    IEnumerator PlayAnimator()
    {
        yield return new WaitForSeconds(0.3f);
        animator.SetTrigger("show");
    }



    /// <summary>
    /// Parses the level's "type" field. A missing level row or a type that is not an integer throws
    /// here, outside the try in InitUI. Goal icons map as follows: type 1 and type 8 use sprite 0,
    /// type 2 uses 1, type 4 uses 2, type 3 uses 3 and type 9 uses 4. Any other type keeps the
    /// scene sprite. Type 8 also swaps the play button and title sprites and recolors the start
    /// text's Outline and its second Shadow. Outline derives from Shadow in Unity UI, so
    /// GetComponents&lt;Shadow&gt; returns it in that list too.
    /// </summary>
    private void TypeForImage()
    {
        int num = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect[string.Empty + Singleton<LevelManager>.Instance.iLevelIndex]["type"].ToString());
        if (num == 8)
        {
            this.Play_Btn.GetComponent<Image>().sprite = this.Play_BtnSprite;
            this.titlebg.sprite = this.titleSprite;
            if (this.Common_Start.GetComponents<Shadow>() != null)
            {
                this.Common_Start.GetComponent<Outline>().effectColor = new UnityEngine.Color(0.9254902f, 0.11764706f, 0.5529412f, 1f);
                this.Common_Start.GetComponents<Shadow>()[1].effectColor = new UnityEngine.Color(0.73333335f, 0.11372549f, 0.5568628f, 0.49803922f);
            }
        }
        if (num == 1)
        {
            this.order_Img.sprite = this.order_ImgSprite[0];
        }
        if (num == 2)
        {
            this.order_Img.sprite = this.order_ImgSprite[1];
        }
        if (num == 3)
        {
            this.order_Img.sprite = this.order_ImgSprite[3];
        }
        if (num == 4)
        {
            this.order_Img.sprite = this.order_ImgSprite[2];
        }
        if (num == 8)
        {
            this.order_Img.sprite = this.order_ImgSprite[0];
        }
        if (num == 9)
        {
            this.order_Img.sprite = this.order_ImgSprite[4];
        }
    }

    /// <summary>
    /// Clears bBuyPlaySkill, then gives booster ids 9, 10 and 11 to the children
    /// S_SkillPlayButton1, 2 and 3 (the id minus 8). If a child is missing, FindChild returns null
    /// and reading .gameObject throws.
    /// </summary>
    private void InitSkill()
    {
        Singleton<DataManager>.Instance.bBuyPlaySkill = false;
        for (int i = 9; i <= 11; i++)
        {
            GameObject gameObject = this.SkillFather.transform.FindChild("S_SkillPlayButton" + (i - 8)).gameObject;
            SkillPlayBtn component = gameObject.GetComponent<SkillPlayBtn>();
            component.InitSkill(i);
        }
    }

    public override void  OnUpdate()
    {
    }

    /// <summary>
    /// Sets the goal text from "Level_Type_" plus the level type. The first "%s" is replaced with
    /// the level's iNumber for types up to 4 and for 7, 8 and 9, so a template with "%s" and
    /// iNumber 30 shows 30. Every "BR" then becomes a line break. The level title replaces "%s" in
    /// Level_Interface_Level with the level index. AutoSetFont runs before that text is assigned.
    /// </summary>
    public void InitLanguageFont()
    {
        Singleton<DataManager>.Instance.SetLanguageFont(this.Common_Start, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0f, "Common_Start", "Public");
        Singleton<DataManager>.Instance.SetLanguageFont(this.Level_Interface_LevelS, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[2], 0.2f, "Level_Interface_Level", "Public");
        int index = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect[string.Empty + Singleton<LevelManager>.Instance.iLevelIndex]["type"].ToString());
        Singleton<DataManager>.Instance.SetLanguageFont(this.TextRemark, Singleton<DataManager>.Instance.LanguageColor[3], Singleton<DataManager>.Instance.LanguageColor[3], 0f, "Level_Type_" + index, "Public");
        string text = Singleton<DataManager>.Instance.dDataLanguage["Level_Type_" + index][DataManager.Language];
        if (index <= 4 || index == 7 || index == 9)
        {
            int num = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect[string.Empty + Singleton<LevelManager>.Instance.iLevelIndex]["iNumber"].ToString());
            text = text.Replace("%s", num + string.Empty);
        }
        if (index == 8)
        {
            int num2 = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect[string.Empty + Singleton<LevelManager>.Instance.iLevelIndex]["iNumber"].ToString());
            text = text.Replace("%s", num2 + string.Empty);
        }
        text = text.Replace("BR", "\n");
        this.TextRemark.text = text;
        string text2 = Singleton<DataManager>.Instance.dDataLanguage["Level_Interface_Level"][DataManager.Language];
        text2 = text2.Replace("%s", Singleton<LevelManager>.Instance.iLevelIndex + string.Empty);
        Singleton<DataManager>.Instance.AutoSetFont(this.Level_Interface_LevelS);
        this.Level_Interface_LevelS.text = text2;
    }

    /// <summary>
    /// From level 20 upward this returns at once, leaving AdRewardBtn as the scene has it; below
    /// level 20 the button is hidden.
    /// </summary>
    public void adAwardShow(bool isshow)
	{
		if (Singleton<LevelManager>.Instance.iLevelIndex >= 20)
		{
			return;
		}
        this.AdRewardBtn.SetActive(false);
	}

    /// <summary>
    /// Both top-level branches, split on b_isGoolge, first test lives. If getPower is below
    /// iCutLove and getLoveInfinite is 0 or less, an offer panel opens and the game does not start.
    /// </summary>
    public override void OnStartButton()
    {
        if (Singleton<DataManager>.Instance.b_isGoolge)
        {
            if (Singleton<UserManager>.Instance.getPower() < Singleton<UserManager>.Instance.iCutLove && Singleton<UserManager>.Instance.getLoveInfinite() <= 0)
            {
                // With lives short on the Google build, a player who has passed level 26 gets
                // BuyOneHLibao. Otherwise, in China, SaleChina opens if today's count is below 4,
                // and BuyLives opens if not.
                if (Singleton<DataManager>.Instance.b_isGoolge && Singleton<UserManager>.Instance.iNowPassLevelID > 26)
                {
                    UI.Instance.OpenPanel(UIPanelType.BuyOneHLibao, null);
                }
                else if (InitGame.isChina && Singleton<DataManager>.Instance.GetDBKey("DB_OPenSaleKey4" + Util.GetNowTime_Day(), 0) < 4)
                {
                    // Reads today's counter again and saves it plus one, so stored values 0 to 3
                    // each allow one more opening. After the fourth opening the value is 4, and
                    // the test above fails for the rest of that day.
                    string nowTime_Day = Util.GetNowTime_Day();
                    int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_OPenSaleKey4" + nowTime_Day, 0);
                    Singleton<DataManager>.Instance.SaveDBKey("DB_OPenSaleKey4" + nowTime_Day, dBKey + 1);
                    Singleton<DataManager>.Instance.iSaleKey = 4;
                    UI.Instance.OpenPanel(UIPanelType.SaleChina, null);
                }
                else if (Singleton<DataManager>.Instance.b_isGoolge)
                {
                    UI.Instance.OpenPanel(UIPanelType.BuyLives, null);
                }
                else
                {
                    Debug.Log("Call_PlayGame ======  3");
                    UI.Instance.OpenPanel(UIPanelType.BuyLivesChina, null);
                }
            }
            else if (this.bDayPlayGame())
            {
                this.bDayPlayGame();
            }
            else
            {
                // When isLocalDataLeve is set, isNetLoadOver is cleared and the level data is
                // reloaded before the scene change.
                if (DataManager.isLocalDataLeve)
                {
                    LevelManager.isNetLoadOver = false;
                    Singleton<LevelManager>.Instance.LoadLevelData(false, string.Empty);
                }
                if (Singleton<DataManager>.Instance.b_isGoolge)
                {
                    // Starts the level directly when the passed level is 26 or below, when
                    // infinite lives are active, or when isLook is already set. Otherwise LoveSale
                    // opens and isLook is set. For example, with level 30 passed and no infinite
                    // lives, the first press shows LoveSale and the second press starts the game
                    // and clears isLook.
                    if (Singleton<UserManager>.Instance.iNowPassLevelID <= 26 || DataManager.isLook || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
                    {
                        this.inGame = false;
                        UI.Instance.ClosePanel(true, false);
                        DataManager.isLook = false;
                        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
                    }
                    else
                    {
                        UI.Instance.OpenPanel(UIPanelType.LoveSale, null);
                        DataManager.isLook = true;
                    }
                }
                else
                {
                    Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
                }
            }
        }
        else if (Singleton<UserManager>.Instance.getPower() < Singleton<UserManager>.Instance.iCutLove && Singleton<UserManager>.Instance.getLoveInfinite() <= 0)
        {
            if (InitGame.isChina && Singleton<DataManager>.Instance.GetDBKey("DB_OPenSaleKey4" + Util.GetNowTime_Day(), 0) < 4)
            {
                string nowTime_Day2 = Util.GetNowTime_Day();
                int dBKey2 = Singleton<DataManager>.Instance.GetDBKey("DB_OPenSaleKey4" + nowTime_Day2, 0);
                Singleton<DataManager>.Instance.SaveDBKey("DB_OPenSaleKey4" + nowTime_Day2, dBKey2 + 1);
                Singleton<DataManager>.Instance.iSaleKey = 4;
                UI.Instance.OpenPanel(UIPanelType.SaleChina, null);
            }
            else
            {
                Debug.Log("Call_PlayGame ======  3");
                UI.Instance.OpenPanel(UIPanelType.BuyLivesChina, null);
            }
        }
        else if (Singleton<DataManager>.Instance.InToCount == 3)
        {
            Singleton<DataManager>.Instance.InToCount = 0;
            this.bDayPlayGame();
        }
        else
        {
            if (DataManager.isLocalDataLeve)
            {
                LevelManager.isNetLoadOver = false;
                Singleton<LevelManager>.Instance.LoadLevelData(false, string.Empty);
            }
            if (Singleton<DataManager>.Instance.b_isGoolge)
            {
                if (Singleton<UserManager>.Instance.iNowPassLevelID <= 26 || DataManager.isLook || Singleton<UserManager>.Instance.getLoveInfinite() > 0)
                {
                    this.inGame = false;
                    UI.Instance.ClosePanel(true, false);
                    DataManager.isLook = false;
                    Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
                }
                else
                {
                    UI.Instance.OpenPanel(UIPanelType.LoveSale, null);
                    DataManager.isLook = true;
                }
            }
            else
            {
                Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
            }
        }
    }

    /// <summary>
    /// Returns false outside China or when the passed level is below 20. Otherwise it opens
    /// SaleChina, with iSaleKey 8 if any of the three play skills is selected and 6 if none is,
    /// sets OpenSaleChina and returns true.
    /// </summary>
    public bool bDayPlayGame()
    {
        bool result;
        if (!InitGame.isChina)
        {
            result = false;
        }
        else
        {
            if (Singleton<UserManager>.Instance.iNowPassLevelID < 20)
            {
                result = false;
            }
            else
            {
                if (Singleton<DataManager>.Instance.bSelectPlaySkill1 || Singleton<DataManager>.Instance.bSelectPlaySkill2 || Singleton<DataManager>.Instance.bSelectPlaySkill3)
                {
                    Singleton<DataManager>.Instance.OpenSaleChina = true;
                    Singleton<DataManager>.Instance.iSaleKey = 8;
                    UI.Instance.OpenPanel(UIPanelType.SaleChina, null);
                }
                else
                {
                    Singleton<DataManager>.Instance.OpenSaleChina = true;
                    Singleton<DataManager>.Instance.iSaleKey = 6;
                    UI.Instance.OpenPanel(UIPanelType.SaleChina, null);
                }
                Singleton<DataManager>.Instance.OpenSaleChina = true;
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// Returning to this panel rebuilds it completely: flags, stars, texts and boosters are set
    /// again, and the show animation plays again.
    /// </summary>
    public override void OnResume()
    {
        InitUI();
    }

    /// <summary>
    /// Loads the game scene on exit only when inGame is true. The start path clears it before
    /// closing, so the scene is not changed twice.
    /// </summary>
    public override void OnExit()
    {
        if (inGame)
        {
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
        }
    }
}
