/*
 * Runs one level of a candy-matching board from setup to win or loss. It loads the level's goals,
 * walks goal figures onto the screen, counts goals down as pieces are cleared, reshuffles the
 * board when no move is left, and plays the win and lose sequences. Update waits for the level
 * data, calls LoadPassLevellData, then places the figures after a short delay; RemoveTarget is the
 * entry point for every cleared piece. On a win, Win, PrepareKillSkill, OverGameCalc and KillSkill
 * chain as coroutines that turn leftover moves into special pieces, set them off, save stars and
 * score, and open the result screens. Static flags isWinFlag and isLoseFlag and the static
 * instance action are shared with other components.
 */
using DG.Tweening;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PassLevel : MonoBehaviour
{
    /// <summary>
    /// Index of the next AllTarget entry to copy into NowTarget. It also starts as the number of
    /// goals shown at once: 1 for a single-goal or TIGER level, otherwise 3.
    /// </summary>
    private int LeveNum = 3;

    /// <summary>
    /// Upper bound on how many unfinished goals TargetRemaining keeps in view before it adds the
    /// next one from AllTarget.
    /// </summary>
    private int LeveNumOnline = 3;

    /// <summary>
    /// Assigned in Awake to the running instance; this class and other components reach the level
    /// through it.
    /// </summary>
    public static PassLevel action;

    /// <summary>
    /// Latched to true by CheckStartMove the first time every goal figure reports isMoveing, so
    /// later calls return true without rescanning.
    /// </summary>
    private bool bStarMove;

    /// <summary>
    /// Set at the end of SpriteInRoom; until then CheckStartMove returns false.
    /// </summary>
    private bool bSpriteInRoom;

    /// <summary>
    /// Holds the wolf health UI instance created in LoadPassLevellData.
    /// </summary>
    private GameObject SpriteTmpBox;

    public GameObject[] RoleSprite;

    public GameObject[] RoleBossSprite;

    public GameObject Level_Parent;

    public GameObject TopParent;

    /// <summary>
    /// Goal figures on screen in COMMON levels, one per shown goal; ClearCommon removes a figure
    /// when its goal reaches zero.
    /// </summary>
    public List<Sprite_cow> lSprite_cow;

    /// <summary>
    /// The single figure used by TIGER and WOLF levels, created from the first goal in
    /// SpriteInRoom.
    /// </summary>
    public Sprite_cow Sprite_boss;

    /// <summary>
    /// Every goal of the level, in order. For WOLF it holds the keys whose clearing damages the
    /// wolf, with the damage as value.
    /// </summary>
    public List<LevelManager.LevelObject> AllTarget;

    /// <summary>
    /// Goals being counted now. For COMMON and TIGER it is a window onto AllTarget; for WOLF it is
    /// the skill list whose values set how many icons each wolf skill throws.
    /// </summary>
    public List<LevelManager.LevelObject> NowTarget;

    /// <summary>
    /// Remaining wolf health, reduced in ClearWolf; wolfHpAll keeps the starting value so the bar
    /// can show a ratio.
    /// </summary>
    private float wolfHp;

    private float wolfHpAll;

    /// <summary>
    /// Period, in moves, of the wolf skill cycle used by WolfSkill.
    /// </summary>
    private int wolfbout;

    /// <summary>
    /// Number of goals not yet finished; it drops by one when a goal hits zero, and reaching 0
    /// starts Win.
    /// </summary>
    public int iAllTarget;

    public int _ShowiAllTarget;

    public static bool isWinFlag;

    public static bool isLoseFlag;

    public static float fSpriteY = 7.3f;

    public GameObject player_panda;

    public GameObject parUI_ribbon;

    public static bool isLevelSwitch = true;

    public static bool isLevelStart;

    public GameObject wolfUI;

    public WolfUI wolfui;

    public GameObject CenterBG;

    public GameObject GCandyIco;

    public GameObject CandyParent;

    /// <summary>
    /// Moves counted in this level, reset to 0 in LoadPassLevellData and compared against wolfbout
    /// in WolfSkill.
    /// </summary>
    public static int iMoveCount;

    /// <summary>
    /// Move counts at which the wolf skill has already fired, so _WolfSkill fires at most once per
    /// count.
    /// </summary>
    public List<int> SkillList;

    /// <summary>
    /// Next index into ObjTargetPeople; CreateSprite advances it for each COMMON figure so each
    /// goal gets its own figure prefab.
    /// </summary>
    private int RoleIndex;

    private static bool bReadyWinUI;

    /// <summary>
    /// Idle timer in 0.1 second ticks, advanced by CandyTipUpdate and reset whenever the board is
    /// reshuffled.
    /// </summary>
    public int iNowbCheckTipTime;

    /// <summary>
    /// True while a reshuffle is being attempted; the tip timer backs off and the wolf skill waits
    /// while it is set.
    /// </summary>
    public bool isRestChange;

    public bool isStartGame;

    /// <summary>
    /// One-shot guard so the setup in Update runs only once.
    /// </summary>
    public bool isUpdate = true;

    public Sprite[] lSpecialSprite;

    public bool isWolfSkill;

    /// <summary>
    /// Grid cells, stored as (row, col), that CandyShuffle emptied and CandyDeal refills.
    /// </summary>
    private List<Vector2> ShuffleOldPos;

    private static TweenCallback ts;

    /// <summary>
    /// Spacing in seconds between leftover moves turning into special pieces; KillSkill's start
    /// delay is derived from it.
    /// </summary>
    private float winDelayTime = 0.2f;

    /// <summary>
    /// Tip threshold in ticks: 50 ticks of 0.1 seconds means a stalemate check after about five
    /// idle seconds.
    /// </summary>
    public int bCheckTipTime = 50;

    public Dictionary<string, int> dRemoveTime;

    public static bool isScenceSprite = true;

    public GameObject GameUIPanel;

    public GameObject ScreenPanel;

    public GameObject[] Star;

    public Text ScoreText;

    public GameObject Next_Btn;

    public GameObject _parUI_winStar;

    public GameObject ExitBtn;

    public GameObject Down;

    public Text ChinaAddText;

    public Text ChinaStarText;

    public GameObject Box;

    public GameObject startbg;

    public GameObject OpenBox;

    public GameObject GaveObj;

    public GameObject ScoreObj;

    public Text NextText;

    public Sprite win_letter_youwin_c;

    public Image YouWin;

    /// <summary>
    /// _ltmpMyPos, _ltmpMyPosTo and _ltmpMyPosIndex are parallel lists of screen slots freed by
    /// finished figures; TargetRemaining places the next figure in the first one.
    /// </summary>
    public List<Vector3> _ltmpMyPos;

    public List<Vector3> _ltmpMyPosTo;

    public List<int> _ltmpMyPosIndex;

    /// <summary>
    /// DealList holds the candies lifted off the board by CandyShuffle; DealListOver records the
    /// order picked in a trial deal so the final deal can replay it.
    /// </summary>
    private List<CandyObj> DealList = new List<CandyObj>();

    private List<CandyObj> DealListOver = new List<CandyObj>();

    /// <summary>
    /// Floor tiles still to clear: visible cells, minus cells holding the excluded keys, minus PDB
    /// barriers.
    /// </summary>
    public int olddibancount;

    private bool bChongfu;

    /// <summary>
    /// Current reward-box row id, read from ChinaBoxID in CheckLine and used to look up
    /// dDataWinStartReward.
    /// </summary>
    private int iGetBoxCount;

    /// <summary>
    /// iCount1_ is the star progress toward the current box and iCount2_ is the amount needed; both
    /// feed the two counting animations.
    /// </summary>
    private int iCount1_;

    private int iCount2_;

    private GameObject OpenBoxObj;

    /// <summary>
    /// Set on the first RewardChinaBox call so the box pays out only once, even if the animation
    /// event fires again.
    /// </summary>
    private bool bRewardChinaBox;

    /// <summary>
    /// Set when OpenBuySetupUI runs so a single loss opens the buy or lose flow only once.
    /// </summary>
    public bool bOpenBuySetupUI;

    private void Awake()
    {
        // Set in Awake so that other components' Start methods can already use the static
        // instance.
        PassLevel.action = this;
        this.dRemoveTime = new Dictionary<string, int>();
    }

    private void Start()
    {
        // Static fields keep their values from the previous level, so the win and lose flags are
        // reset here.
        PassLevel.isLoseFlag = false;
        this.isStartGame = false;
        PassLevel.isScenceSprite = true;
        this.isUpdate = true;
        PassLevel.isWinFlag = false;
        UI.Instance.OpenPanel(UIPanelType.ReadyGo, null);
        this.ResetNowbCheckTipTime();
        // CandyTipUpdate keeps running until the level is won or lost.
        base.StartCoroutine(this.CandyTipUpdate());
        // Reports the start of the selected level to analytics.
        Umeng.Analytics.Event("level_info", "Level" + DataManager.iSelectNowLv);
        Umeng.GA.StartLevel(DataManager.iSelectNowLv + string.Empty);
    }

    private void Update()
    {
        // Waits until the level data has loaded and the game panel exists. isUpdate is cleared
        // first so this block runs only once.
        if (this.isUpdate && LevelManager.isNetLoadOver && GamePanelUI.action != null)
        {
            this.isUpdate = false;
            GamePanelUI.action.SetMovesView(LevelManager.iNowMove, 0f);
            // Must run before SetSprite_Num, because it sets _ShowiAllTarget.
            this.LoadPassLevellData();
            if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
            {
                GamePanelUI.action.SetSprite_Num(this._ShowiAllTarget, 0f);
            }
            if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
            {
                GamePanelUI.action.SetSprite_Num(this._ShowiAllTarget, 0f);
            }
            GamePanelUI.action._Start();
            // _SpriteCreate waits 1.2 seconds before placing the goal figures and marking the game
            // as started.
            base.StartCoroutine(this._SpriteCreate());
        }
    }

    /// <summary>
    /// Handles one cleared piece. Once every goal is met, only the effect at the end runs.
    /// Otherwise WOLF levels damage the wolf, bDIBAN levels recount floor tiles, and all other
    /// levels count the key against the current goals.
    /// </summary>
    public void RemoveTarget(Vector3 pos, int row, int col, string key, GameObject _obj = null, float ftime = 0.1f)
    {
        if (this.NowTarget == null)
        {
            return;
        }
        // Empty branch: once CheckPass is true, no counting is done and only the special-piece
        // effect below still plays.
        if (this.CheckPass())
        {
        }
        else if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
        {
            this.ClearWolf(pos, row, col, key);
        }
        else if (Singleton<LevelManager>.Instance.bDIBAN)
        {
            // Floor mode recounts the whole board on each call instead of subtracting, so the
            // count always matches the board.
            int num = 0;
            for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.height; i++)
            {
                for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.width; j++)
                {
                    if (GribSpawner.spawn.CellObjArray[i, j] != null)
                    {
                        if (CandySpawner.spawn.CandyObjArray[i, j] && (CandySpawner.spawn.CandyObjArray[i, j].candy.Key == "FSQ" || CandySpawner.spawn.CandyObjArray[i, j].candy.Key == "GDFSQ" || CandySpawner.spawn.CandyObjArray[i, j].candy.Key == "FM" || CandySpawner.spawn.CandyObjArray[i, j].candy.Key == "JNFSQ1" || CandySpawner.spawn.CandyObjArray[i, j].candy.Key == "JNFSQ2" || CandySpawner.spawn.CandyObjArray[i, j].candy.Key == "JNFSQ3"))
                        {
                            continue;
                        }
                        num++;
                    }
                }
            }
            // Example: 40 cells with a grid object, 2 of them holding FSQ or FM, and 5 PDB
            // barriers give num 38, num2 5 and olddibancount 33.
            int num2 = 0;
            for (int k = 0; k < Singleton<LevelManager>.Instance.GribVisibleSize.height; k++)
            {
                for (int l = 0; l < Singleton<LevelManager>.Instance.GribVisibleSize.width; l++)
                {
                    if (GribSpawner.spawn.BarrierArray[k, l] && GribSpawner.spawn.BarrierArray[k, l].barrier.Key == "PDB")
                    {
                        num2++;
                    }
                }
            }
            this.olddibancount = num - num2;
            // Sets every unfinished GD goal and every figure bubble to the absolute remaining
            // count, not to a decrement.
            for (int m = 0; m < this.NowTarget.Count; m++)
            {
                LevelManager.LevelObject levelObject = this.NowTarget[m];
                if (levelObject.value > 0 && "GD" == levelObject.key)
                {
                    this.SetDeductNowTarget(m, num - num2);
                }
            }
            for (int n = 0; n < this.lSprite_cow.Count; n++)
            {
                Sprite_cow sprite_cow = this.lSprite_cow[n];
                if (sprite_cow != null)
                {
                    sprite_cow.SetBubbleNumber(num - num2);
                }
            }
            // The isWinFlag check makes sure Win starts only once, even though this runs on every
            // cleared piece.
            if (this.olddibancount == 0 && !PassLevel.isWinFlag)
            {
                Debug.Log("Win~~~");
                PassLevel.isWinFlag = true;
                base.StartCoroutine(this.Win());
                // In COMMON levels every figure is marked finished and sent off screen.
                if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
                {
                    for (int num3 = 0; num3 < this.lSprite_cow.Count; num3++)
                    {
                        Sprite_cow sprite_cow2 = this.lSprite_cow[num3];
                        sprite_cow2.isOverSprite = true;
                        sprite_cow2.SpriteMove_Out();
                    }
                }
            }
        }
        else
        {
            this.ClearCommonAndTarget(pos, row, col, key, _obj);
        }
        // The effect needs both an object and a key; an empty key skips it.
        if (_obj)
        {
            if (key == string.Empty)
            {
                return;
            }
            // A "special" value of Y plays the cake animation. A value of A plays the pie
            // animation, with the stripe type taken from "specialtype".
            string text = Singleton<DataManager>.Instance.dDataGameObj[key]["special"];
            if (text == "Y")
            {
                EffectSpawner.spawn.CakeAnimation(_obj, row, col);
            }
            if (text == "A")
            {
                int stripetype = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[key]["specialtype"]);
                EffectSpawner.spawn.PieAnimation(_obj, row, col, stripetype);
            }
        }
    }

    /// <summary>
    /// With moves left, a reshuffle attempt starts. With none left, the skill flag is cleared and
    /// the result screen opens instead.
    /// </summary>
    public void StartCheckStalemate(bool bauto = false)
    {
        if (LevelManager.iNowMove > 0)
        {
            this.isRestChange = true;
            base.StartCoroutine(this._StartCheckStalemate(bauto));
        }
        else
        {
            DataManager.bSkillIng = false;
            base.StartCoroutine(GamePanelUI.action.OpenResultUI());
        }
    }

    /// <summary>
    /// Returns true only after the figures are placed and every figure (or the boss, in TIGER and
    /// WOLF) is moving. Any figure not yet moving returns false.
    /// </summary>
    public bool CheckStartMove()
    {
        if (!this.bSpriteInRoom)
        {
            return false;
        }
        if (this.bStarMove)
        {
            return true;
        }
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER || Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
        {
            if (!this.Sprite_boss.isMoveing)
            {
                return false;
            }
        }
        else
        {
            for (int i = 0; i < this.lSprite_cow.Count; i++)
            {
                Sprite_cow sprite_cow = this.lSprite_cow[i];
                if (!sprite_cow.isMoveing)
                {
                    return false;
                }
            }
        }
        this.bStarMove = true;
        return true;
    }

    /// <summary>
    /// Reshuffles the board when no move is possible. It returns early while anything is still
    /// moving, dropping or being removed, clearing isRestChange so a later check can retry.
    /// </summary>
    public IEnumerator _StartCheckStalemate(bool bauto = false)
    {
        bool isuseskill = PassLevel.action.isCanUseSkill(true);
        if (!isuseskill)
        {
            this.isRestChange = false;
        }
        else
        {
            for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
            {
                for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
                {
                    if (TopSpawner.spawn.TopObjArray[j, i])
                    {
                        if (TopSpawner.spawn.TopObjArray[j, i].isJump)
                        {
                            this.isRestChange = false;
                            yield break;
                        }
                    }
                }
            }
            // Any candy still removing, moving, waiting or shaking means the board is not settled,
            // so the attempt ends.
            for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
            {
                for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
                {
                    if (CandySpawner.spawn.CandyObjArray[j, i])
                    {
                        if (CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.REMOVE || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.REMOVING || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.REMOVEEND || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.MOVE || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.MOVING || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.WAIT || CandySpawner.spawn.CandyObjArray[j, i].candy.isShake)
                        {
                            this.isRestChange = false;
                            yield break;
                        }
                    }
                }
            }
            // The automatic reshuffle and the one the player triggers play different sounds.
            if (bauto)
            {
                SoundController.Sound.playNow("candy_shuffling");
            }
            else
            {
                SoundController.Sound.playNow("candy_shuffle");
            }
            Debug.Log("   开始洗牌   " + DateTime.Now);
            if (!PassLevel.isWinFlag)
            {
                // Counts the plain candies (CandyType below 7) on the board, per key.
                Dictionary<string, int> candylist = new Dictionary<string, int>();
                for (int col = 0; col < Singleton<LevelManager>.Instance.GribVisibleSize.width; col++)
                {
                    for (int row = 0; row < Singleton<LevelManager>.Instance.GribVisibleSize.height; row++)
                    {
                        CandyObj candyObj = CandySpawner.spawn.CandyObjArray[row, col];
                        if (candyObj != null && candyObj.candy.CandyType < 7)
                        {
                            if (candylist.ContainsKey(candyObj.candy.Key))
                            {
                                candylist[candyObj.candy.Key]++;
                            }
                            else
                            {
                                candylist.Add(candyObj.candy.Key, 1);
                            }
                        }
                    }
                }
                // A match needs three of a kind, so if no key has more than two, no reshuffle can
                // help and the level is lost. For example {A:2, B:2} loses, while {A:3, B:1}
                // continues.
                bool isLose = true;
                foreach (int times in candylist.Values)
                {
                    if (times > 2)
                    {
                        isLose = false;
                    }
                }
                if (isLose)
                {
                    DataManager.bSkillIng = false;
                    Debug.Log("   死局 游戏结束   " + DateTime.Now);
                    UI.Instance.OpenPanel(UIPanelType.Lose, null);
                    yield break;
                }
                int maxX = Singleton<LevelManager>.Instance.GribVisibleSize.width;
                int maxY = Singleton<LevelManager>.Instance.GribVisibleSize.height;
                // Board center in local units at 0.76 per cell; a 9-wide board gives x = 8 * 0.76
                // / 2 = 3.04.
                Vector3 CenterPos = new Vector3(((float)maxX - 1f) * 0.76f / 2f, ((float)maxY - 1f) * 0.76f / 2f, 0f);
                // A player-triggered reshuffle shows the overlay at the board center and waits
                // until its candy_in flag is set before lifting the candies.
                if (!bauto)
                {
                    CandyShuffleParent.action.ShowImgShuffle();
                    CandyShuffleParent.action.UpdateImgPos(CenterPos);
                    while (!CandyShuffleParent.action.candy_in)
                    {
                        yield return new WaitForSeconds(0.001f);
                    }
                }
                // First pass: lifts every shufflable candy off the grid and flies it to the gather
                // point.
                this.CandyShuffle(true, bauto);
                // The automatic reshuffle clears candy_in itself and waits for it, so the gather
                // animation finishes before dealing.
                if (bauto)
                {
                    CandyShuffleParent.action.candy_in = false;
                    while (!CandyShuffleParent.action.candy_in)
                    {
                        yield return new WaitForSeconds(0.001f);
                    }
                }
                Debug.Log("   yc死局2  " + DateTime.Now);
                // Trial loop: each pass deals at random without animation, tests the layout, and
                // lifts the candies off again if it is rejected. After 20000 rejected tries the
                // lose panel opens.
                int i = 0;
                while (i < 80000)
                {
                    if (i >= 20000)
                    {
                        DataManager.bSkillIng = false;
                        Debug.Log("   死局 游戏结束   " + DateTime.Now);
                        UI.Instance.OpenPanel(UIPanelType.Lose, null);
                        break;
                    }
                    // Random placement that also records the chosen order in DealListOver.
                    this.CandyDeal(false, false);
                    if (this.ReadCandyDeal(i))
                    {
                        if (!bauto)
                        {
                            while (!CandyShuffleParent.action.candy_out)
                            {
                                yield return new WaitForSeconds(0.01f);
                            }
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.2f);
                        }
                        // Lifts the trial layout off again without animation, then deals
                        // DealListOver back in the same order with the fly-out animation, so the
                        // animated result matches the accepted trial.
                        this.CandyShuffle(false, bauto);
                        this.CandyDeal(true, bauto);
                        break;
                    }
                    // Rejected layout: the candies are lifted back into DealList for another try.
                    this.CandyShuffle(false, bauto);
                    i++;
                }
            }
            // ResisRestChange clears isRestChange after 1.5 seconds and opens the result screen if
            // no moves remain.
            yield return new WaitForSeconds(0.1f);
            base.StartCoroutine(this.ResisRestChange());
        }
        yield break;
    }

    /// <summary>
    /// Lifts candies off the grid into DealList. A candy is skipped if it has a skill, is locked in
    /// place, is not marked "shuffle" = "Y" in its data, or has a CandyType above 6.
    /// </summary>
    public void CandyShuffle(bool bFly = true, bool bauto = false)
    {
        this.ShuffleOldPos = new List<Vector2>();
        int width = Singleton<LevelManager>.Instance.GribVisibleSize.width;
        int height = Singleton<LevelManager>.Instance.GribVisibleSize.height;
        float z = -0.96f;
        // Gather point for the lifted candies: the horizontal center of the board at y -0.96.
        Vector3 mTo2 = new Vector3(((float)width - 1f) * 0.76f / 2f, z, 0f);
        this.ResetNowbCheckTipTime();
        this.DealList = new List<CandyObj>();
        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                CandyObj candyObj = CandySpawner.spawn.CandyObjArray[j, i];
                if (candyObj)
                {
                    if (candyObj.candy.skillType != SkillType.NO_SKILL)
                    {
                        continue;
                    }
                    if (RemoveControlle.Controlle.isLockMove(j, i))
                    {
                        continue;
                    }
                    if (Singleton<DataManager>.Instance.dDataGameObj[candyObj.candy.Key]["shuffle"] != "Y")
                    {
                        continue;
                    }
                    if (candyObj.candy.CandyType <= 6)
                    {
                        this.DealList.Add(candyObj);
                        // Cells are stored as (row, col), matching CandyObjArray's [row, col]
                        // indexing; CandyDeal reads them back the same way.
                        this.ShuffleOldPos.Add(new Vector2((float)j, (float)i));
                        // Set to true here and back to false in CandyMoveDealEnd once the dealt
                        // candy has landed.
                        CandySpawner.spawn.CandyObjArray[j, i].ChangeCandySwitchHigh(true, 10);
                        // Emptying the cell is what lets CandyDeal find it as a free slot.
                        CandySpawner.spawn.CandyObjArray[j, i] = null;
                        if (bFly)
                        {
                            BaseUIAnimation.action.CandyShuffle(candyObj.gameObject, mTo2, 0.67f, j, i, bauto);
                        }
                    }
                }
            }
        }
        this.ResetNowbCheckTipTime();
    }

    /// <summary>
    /// Rejects a trial layout that already contains a three-in-a-row, but only during the first
    /// 1000 tries; after that, only the stalemate result counts. It also rejects when
    /// CheckStalemate returns null or a map with exactly one entry.
    /// </summary>
    public bool ReadCandyDeal(int i)
    {
        if (i < 1000 && RemoveControlle.Controlle.CheckThreeRemove())
        {
            return false;
        }
        Dictionary<Vector2, OrientationType> lMovie2 = RemoveControlle.Controlle.CheckStalemate(false, false, false);
        if (lMovie2 == null || lMovie2.Count == 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Fills every emptied cell in ShuffleOldPos that still has a grid object. In a trial (bFly
    /// false) it picks candies at random and records them in DealListOver. In the replay (bFly
    /// true) DealList becomes that same list and index 0 is always taken, so candies go back in the
    /// recorded order.
    /// </summary>
    public void CandyDeal(bool bFly = false, bool bauto = false)
    {
        if (bFly)
        {
            this.DealList = this.DealListOver;
        }
        else
        {
            this.DealListOver = new List<CandyObj>();
        }
        this.ResetNowbCheckTipTime();
        for (int i = 0; i < this.ShuffleOldPos.Count; i++)
        {
            int num = (int)this.ShuffleOldPos[i].x;
            int num2 = (int)this.ShuffleOldPos[i].y;
            CandyObj candyObj = CandySpawner.spawn.CandyObjArray[num, num2];
            if (candyObj == null)
            {
                if (GribSpawner.spawn.CellObjArray[num, num2] == null)
                {
                    continue;
                }
                if (this.DealList.Count == 0)
                {
                    continue;
                }
                // The replay always takes the first element; since DealList is the DealListOver
                // list itself, RemoveAt below also empties the recording.
                int index = 0;
                CandyObj candyObj2;
                if (bFly)
                {
                    candyObj2 = this.DealList[index];
                }
                else
                {
                    index = UnityEngine.Random.Range(0, this.DealList.Count - 1);
                    this.DealListOver.Add(this.DealList[index]);
                    candyObj2 = this.DealList[index];
                }
                // Writes the candy into the cell and updates its logical position to (row, col).
                CandySpawner.spawn.CandyObjArray[num, num2] = candyObj2;
                CandySpawner.spawn.CandyObjArray[num, num2].candy.Position.x = (float)num;
                CandySpawner.spawn.CandyObjArray[num, num2].candy.Position.y = (float)num2;
                // Local target of the fly-out: column * 0.76 on x and row * 0.76 on y, keeping the
                // candy's z.
                Vector3 mTo2 = new Vector3((float)num2 * 0.76f, (float)num * 0.76f, candyObj2.transform.localPosition.z);
                CandyObj candyObj3 = CandySpawner.spawn.CandyObjArray[num, num2];
                if (candyObj3)
                {
                    if (bFly)
                    {
                        BaseUIAnimation.action.CandyShuffleOut(candyObj3.gameObject, mTo2, 0.67f, num, num2, bauto);
                        // IECandyMoveDealEnd waits 1.58 seconds, then resets the candy's raised
                        // state and clears DataManager.bSkillIng.
                        base.StartCoroutine(this.IECandyMoveDealEnd(candyObj3));
                    }
                    this.DealList.RemoveAt(index);
                }
            }
        }
    }

    /// <summary>
    /// The 1.5 second wait covers the deal animation before isRestChange is cleared. If the
    /// reshuffle used up the last move, the result screen opens.
    /// </summary>
    public IEnumerator ResisRestChange()
    {
        yield return new WaitForSeconds(1.5f);
        this.isRestChange = false;
        if (LevelManager.iNowMove == 0)
        {
            DataManager.bSkillIng = false;
            base.StartCoroutine(GamePanelUI.action.OpenResultUI());
        }
        yield break;
    }

    public IEnumerator IECandyMoveDealEnd(CandyObj Obj)
    {
        yield return new WaitForSeconds(1.58f);
        this.CandyMoveDealEnd(Obj);
        yield break;
    }

    public void CandyMoveDealEnd(CandyObj Obj)
    {
        if (Obj)
        {
            Obj.ChangeCandySwitchHigh(false, 10);
            DataManager.bSkillIng = false;
        }
    }

    /// <summary>
    /// Runs a stalemate check each time the idle counter reaches bCheckTipTime, ticking every 0.1
    /// seconds until the level is won or lost.
    /// </summary>
    public IEnumerator CandyTipUpdate()
    {
        while (true)
        {
            if (PassLevel.isWinFlag)
            {
                break;
            }
            if (PassLevel.isLoseFlag)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
            this.iNowbCheckTipTime++;
            if (this.iNowbCheckTipTime > this.bCheckTipTime)
            {
                // Values past the threshold wrap back to 0, so the equality test below is hit
                // again later.
                this.iNowbCheckTipTime = 0;
            }
            if (this.iNowbCheckTipTime == this.bCheckTipTime)
            {
                // During a reshuffle the counter is pushed back 20 ticks (two seconds). For
                // example, with a threshold of 50 it drops to 30 and the check comes 20 ticks
                // later.
                if (PassLevel.action.isRestChange)
                {
                    this.iNowbCheckTipTime -= 20;
                }
                else
                {
                    RemoveControlle.Controlle.CheckStalemateGoIEnumerator(false);
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Restarts the idle countdown; called at start and around each reshuffle so a tip does not
    /// appear right after the board changes.
    /// </summary>
    public void ResetNowbCheckTipTime()
    {
        this.iNowbCheckTipTime = 0;
    }

    public IEnumerator _SpriteCreate()
    {
        yield return new WaitForSeconds(1.2f);
        this.SpriteInRoom();
        this.isStartGame = true;
        yield break;
    }

    /// <summary>
    /// Copies the goals from LevelManager according to the level type. COMMON and TIGER build
    /// NowTarget as a window of the first LeveNum goals; WOLF also sets up health, the skill period
    /// and the wolf UI.
    /// </summary>
    public void LoadPassLevellData()
    {
        PassLevel.iMoveCount = 0;
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
        {
            this.AllTarget = Singleton<LevelManager>.Instance.ObjTarget;
            // A single goal is shown alone; otherwise three goals are shown at once.
            if (this.AllTarget.Count == 1)
            {
                this.LeveNum = 1;
                this.LeveNumOnline = 1;
            }
            else
            {
                this.LeveNum = 3;
                this.LeveNumOnline = 3;
            }
            this.iAllTarget = Singleton<LevelManager>.Instance.iAllTarget;
            this._ShowiAllTarget = this.iAllTarget;
        }
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
        {
            this.AllTarget = Singleton<LevelManager>.Instance.ObjTarget;
            this.iAllTarget = this.AllTarget.Count;
            this._ShowiAllTarget = this.iAllTarget;
            this.LeveNum = 1;
            this.LeveNumOnline = 1;
        }
        // WOLF: NowTarget is the skill list, and the wolf UI is created under CenterBG at a fixed
        // local position.
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
        {
            this.AllTarget = Singleton<LevelManager>.Instance.ObjWolfTarget;
            this.NowTarget = Singleton<LevelManager>.Instance.ObjWolfSkill;
            this.SkillList = new List<int>();
            this.wolfHp = Singleton<LevelManager>.Instance.wolfHp;
            this.wolfHpAll = this.wolfHp;
            this.wolfbout = Singleton<LevelManager>.Instance.wolfbout;
            this.SpriteTmpBox = UnityEngine.Object.Instantiate<GameObject>(this.wolfUI);
            this.SpriteTmpBox.transform.SetParent(this.CenterBG.transform, false);
            this.SpriteTmpBox.transform.localPosition = new Vector3(198f, 74.6f, 0f);
            this.wolfui = this.SpriteTmpBox.GetComponent<WolfUI>();
            int num = 0;
            // Puts each target's icon into the next wolf UI slot; sprites wider than 80 pixels are
            // scaled to 30.
            for (int i = 0; i < this.AllTarget.Count; i++)
            {
                LevelManager.LevelObject levelObject = this.AllTarget[i];
                Sprite newSprite = this.getNewSprite(levelObject.key);
                this.wolfui.lWolf[num].gameObject.GetComponent<SpriteRenderer>().sprite = newSprite;
                if (newSprite.rect.width > 80f)
                {
                    this.wolfui.lWolf[num].gameObject.transform.localScale = new Vector3(30f, 30f, 0f);
                }
                num++;
            }
        }
        else
        {
            // DeductNowTarget replaces entries rather than changing them, so AllTarget keeps the
            // original counts.
            this.NowTarget = new List<LevelManager.LevelObject>();
            for (int j = 0; j < this.LeveNum; j++)
            {
                this.NowTarget.Add(this.AllTarget[j]);
            }
        }
    }

    /// <summary>
    /// Candy types above 6 are never goals. COMMON and TIGER compare only unfinished NowTarget
    /// goals; other level types compare every AllTarget key. Only keys from the game-object table
    /// are compared, through their "type" value.
    /// </summary>
    public bool isTargetCandy(int iCandyType)
    {
        if (iCandyType > 6)
        {
            return false;
        }
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON || Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
        {
            for (int i = 0; i < this.NowTarget.Count; i++)
            {
                LevelManager.LevelObject levelObject = this.NowTarget[i];
                if (levelObject.value > 0)
                {
                    dDataType dDataType = (dDataType)((int)Singleton<DataManager>.Instance.htDataCache[levelObject.key]);
                    if (dDataType != dDataType.dDataGameObj)
                    {
                        continue;
                    }
                    if (int.Parse(Singleton<DataManager>.Instance.dDataGameObj[levelObject.key]["type"]) == iCandyType)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        for (int j = 0; j < this.AllTarget.Count; j++)
        {
            LevelManager.LevelObject levelObject2 = this.AllTarget[j];
            dDataType dDataType2 = (dDataType)((int)Singleton<DataManager>.Instance.htDataCache[levelObject2.key]);
            if (dDataType2 != dDataType.dDataGameObj)
            {
                continue;
            }
            if (int.Parse(Singleton<DataManager>.Instance.dDataGameObj[levelObject2.key]["type"]) == iCandyType)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Records the slot of a finished figure so TargetRemaining can place the next goal there.
    /// </summary>
    public void SetTargetRemaining(Sprite_cow sprite_cow)
    {
        this._ltmpMyPos.Add(sprite_cow.MyPos);
        this._ltmpMyPosTo.Add(sprite_cow.MyPosToCreate);
        this._ltmpMyPosIndex.Add(sprite_cow.iIndexLocal);
    }

    /// <summary>
    /// Adds the next goal from AllTarget when fewer than LeveNumOnline goals are unfinished and
    /// unused goals remain. Example: three shown, five in total, one finished: 2 &lt; 3 and 3 &lt;
    /// 5, so AllTarget[3] is added and LeveNum becomes 4.
    /// </summary>
    public void TargetRemaining()
    {
        List<LevelManager.LevelObject> list = new List<LevelManager.LevelObject>();
        for (int i = 0; i < this.NowTarget.Count; i++)
        {
            LevelManager.LevelObject levelObject = this.NowTarget[i];
            if (levelObject.value > 0)
            {
                list.Add(levelObject);
            }
        }
        if (list.Count < this.LeveNumOnline && this.NowTarget.Count < this.AllTarget.Count)
        {
            list.Add(this.AllTarget[this.LeveNum]);
            this.NowTarget.Add(this.AllTarget[this.LeveNum]);
            if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
            {
                // In COMMON a new figure is created at the first free slot with the new goal's
                // count; in TIGER the boss's box and bubble change instead.
                Sprite_cow sprite_cow = this.CreateSprite(this._ltmpMyPos[0], this._ltmpMyPosTo[0], this.AllTarget[this.LeveNum].key, 0f, this.AllTarget[this.LeveNum].value, this._ltmpMyPosIndex[0]);
                this._ltmpMyPos.Remove(this._ltmpMyPos[0]);
                this._ltmpMyPosTo.Remove(this._ltmpMyPosTo[0]);
                this.lSprite_cow.Add(sprite_cow);
            }
            else if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
            {
                this.SetBox_Bubble(this.AllTarget[this.LeveNum].key, this.AllTarget[this.LeveNum].value);
            }
            this.LeveNum++;
        }
    }

    /// <summary>
    /// Every 0.01 seconds, drives drops and match checks until the board is idle. It then waits for
    /// any reshuffle to end, runs the wolf step unless the level is won, and sets isLevelSwitch.
    /// </summary>
    public IEnumerator IEWolfSkill(int row, int col, string key)
    {
        yield return new WaitForSeconds(0.01f);
        while (true)
        {
            yield return new WaitForSeconds(0.01f);
            DropController.Controlle._DropAndSpawn();
            RemoveControlle.Controlle._CheckRemove();
            bool isuseskill = PassLevel.action.isCanUseSkill(true);
            if (isuseskill)
            {
                if (!PassLevel.isWinFlag)
                {
                    while (PassLevel.action.isRestChange)
                    {
                        yield return new WaitForSeconds(0.01f);
                    }
                    this.WolfSkill(row, col, key);
                }
                yield return new WaitForSeconds(0.1f);
                PassLevel.isLevelSwitch = true;
                yield break;
            }
        }
    }

    /// <summary>
    /// Runs the skill when the move count is a multiple of wolfbout and plays the ready animation
    /// one move before. With wolfbout 3: move 2 is ready, move 3 is skill, move 5 is ready, move 6
    /// is skill.
    /// </summary>
    public void WolfSkill(int row, int col, string key)
    {
        if (PassLevel.iMoveCount % this.wolfbout == 0 && PassLevel.iMoveCount >= 2)
        {
            this._WolfSkill(row, col, key);
        }
        else if ((PassLevel.iMoveCount + 1) % this.wolfbout == 0 && PassLevel.iMoveCount >= 2)
        {
            this.Sprite_boss.PlayAnimationForReady_Wolf();
        }
    }

    /// <summary>
    /// Returns true for cells the wolf skill must not target: no candy, no grid object, or a candy
    /// keyed G or PIE1 to PIE4.
    /// </summary>
    private bool bCheckLangSkill(int x, int y)
    {
        if (CandySpawner.spawn.CandyObjArray[x, y] == null)
        {
            return true;
        }
        if (GribSpawner.spawn.CellObjArray[x, y] == null)
        {
            return true;
        }
        string key = CandySpawner.spawn.CandyObjArray[x, y].candy.Key;
        return key == "G" || key == "PIE2" || key == "PIE3" || key == "PIE4" || key == "PIE1";
    }

    /// <summary>
    /// Throws icons from the wolf onto random board cells. Candidate cells have no top object, hold
    /// a candy with a grid object, and are not keyed FM or QP. Each NowTarget entry throws as many
    /// icons as its value.
    /// </summary>
    public void _WolfSkill(int row, int col, string key)
    {
        bool flag = true;
        // SkillList prevents the skill from firing twice for the same move count.
        for (int i = 0; i < this.SkillList.Count; i++)
        {
            int num = this.SkillList[i];
            if (PassLevel.iMoveCount == num)
            {
                flag = false;
            }
        }
        if (flag)
        {
            this.isWolfSkill = true;
            this.Sprite_boss.PlayAnimationForSkill_Wolf();
            base.StartCoroutine(this.Sprite_boss.LangSkill());
            this.SkillList.Add(PassLevel.iMoveCount);
            List<Vector2> list = new List<Vector2>();
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
            {
                for (int k = 0; k < Singleton<LevelManager>.Instance.GribVisibleSize.width; k++)
                {
                    if (!TopSpawner.spawn.TopObjArray[j, k])
                    {
                        if (CandySpawner.spawn.CandyObjArray[j, k])
                        {
                            if (GribSpawner.spawn.CellObjArray[j, k])
                            {
                                string key2 = CandySpawner.spawn.CandyObjArray[j, k].candy.Key;
                                if (key2 != "FM")
                                {
                                    if (key2 != "QP")
                                    {
                                        Vector2 item = new Vector2((float)j, (float)k);
                                        list.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Vector2 pos;
            for (int i = 0; i < this.NowTarget.Count; i++)
            {
                int value = this.NowTarget[i].value;
                string targetKey = this.NowTarget[i].key;
                for (int l = 0; l < value; l++)
                {
                    // Draws random cells until one passes bCheckLangSkill, then removes it from
                    // the list so two icons never land on the same cell.
                    pos = list[UnityEngine.Random.Range(0, list.Count)];
                    while (this.bCheckLangSkill(int.Parse(pos.x.ToString()), int.Parse(pos.y.ToString())))
                    {
                        pos = list[UnityEngine.Random.Range(0, list.Count)];
                    }
                    list.Remove(pos);
                    Sprite newSprite = this.getNewSprite(targetKey);
                    GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.GCandyIco);
                    gameObject.SetActive(false);
                    CandyIco component = gameObject.GetComponent<CandyIco>();
                    component.SetSprite(newSprite);
                    gameObject.transform.SetParent(this.CandyParent.transform, false);
                    // Icons start 2 units right of and 1.2 units above the boss's target position,
                    // at z -2, hidden until DotweenSkill runs.
                    float x = this.Sprite_boss.MyPosTo.x + 2f;
                    float y = this.Sprite_boss.MyPosTo.y;
                    Vector3 mTo2 = new Vector3(x, y + 1.2f, -2f);
                    gameObject.transform.localPosition = mTo2;
                    base.StartCoroutine(component.DotweenSkill(gameObject, pos, targetKey));
                }
            }
        }
    }

    /// <summary>
    /// Starts the wolf step coroutine for every cleared piece. If the key is a target, an icon
    /// flies to the wolf and health drops by that entry's value: with 30 health and a value of 2,
    /// the bar shows 28 and 28/30. Reaching 0 or below starts Win. It returns false in both paths.
    /// </summary>
    public bool ClearWolf(Vector3 pos, int row, int col, string key)
    {
        base.StartCoroutine(this.IEWolfSkill(row, col, key));
        for (int i = 0; i < this.AllTarget.Count; i++)
        {
            LevelManager.LevelObject levelObject = this.AllTarget[i];
            if (key == levelObject.key)
            {
                this.ClearCreateFly(pos, row, col, key, this.Sprite_boss, false);
                this.wolfHp -= (float)levelObject.value;
                if (this.wolfHp > 0f)
                {
                    this.wolfui.SetBlood((int)this.wolfHp, this.wolfHp / this.wolfHpAll);
                }
                if (this.wolfHp <= 0f)
                {
                    this.wolfui.SetBlood((int)this.wolfHp, 0f);
                    PassLevel.isWinFlag = true;
                    base.StartCoroutine(this.Win());
                }
                return false;
            }
        }
        return false;
    }

    public void UpdateBlood()
    {
        this.wolfui.UpdateBlood();
    }

    public void Sprite_boss_finishSpriteNumberLang()
    {
        this.Sprite_boss.finishSpriteNumberLang(0f);
    }

    /// <summary>
    /// Counts a cleared piece toward goal _index on the first figure whose box key matches, either
    /// directly, as any ice, or as a gathering cookie. If any figure met before the match is not
    /// yet moving, nothing is counted and it returns false.
    /// </summary>
    public bool ClearCommon(Vector3 pos, int _index, int row, int col, string key, GameObject _obj = null)
    {
        bool result = false;
        for (int i = 0; i < this.lSprite_cow.Count; i++)
        {
            Sprite_cow sprite_cow = this.lSprite_cow[i];
            if (!sprite_cow.isMoveing)
            {
                return false;
            }
            if (key == sprite_cow.sBoxKey || this.IsICESprite(sprite_cow.sBoxKey, key) || this.IsCookieSprite(sprite_cow.sBoxKey, key))
            {
                result = true;
                sprite_cow.ResetTheTimer();
                bool flag = false;
                this.DeductNowTarget(_index);
                Sprite_cow sprite_cow2 = null;
                // A goal that reaches zero removes its figure and frees its slot for the next
                // goal; when it was the last goal, Win starts instead.
                if (this.NowTarget[_index].value <= 0)
                {
                    flag = true;
                    this.iAllTarget--;
                    sprite_cow2 = sprite_cow;
                    if (this.iAllTarget == 0)
                    {
                        PassLevel.isWinFlag = true;
                        sprite_cow.isOverSprite = true;
                        base.StartCoroutine(this.Win());
                    }
                    this.lSprite_cow.Remove(sprite_cow2);
                    if (this.iAllTarget > 0)
                    {
                        this.SetTargetRemaining(sprite_cow2);
                    }
                }
                else
                {
                    flag = false;
                }
                // Only a passed object plays the add effect; effect-only removals pass null.
                if (_obj != null)
                {
                    _obj.GetComponent<CandyObj>().PlayMachineAdd();
                }
                // flag tells the flying icon whether it is the final piece for this figure.
                this.ClearCreateFly(pos, row, col, key, sprite_cow, flag);
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Replaces the entry with one whose value is one lower. The count can go below zero; callers
    /// compare with &lt;= 0 or == 0.
    /// </summary>
    public void DeductNowTarget(int _index)
    {
        this.NowTarget[_index] = new LevelManager.LevelObject
        {
            key = this.NowTarget[_index].key,
            value = this.NowTarget[_index].value - 1
        };
        // checkAddDangao runs after every goal change, for both decrements and absolute sets.
        base.StartCoroutine(RemoveControlle.Controlle.checkAddDangao());
    }

    public void SetDeductNowTarget(int _index, int _V)
    {
        this.NowTarget[_index] = new LevelManager.LevelObject
        {
            key = this.NowTarget[_index].key,
            value = _V
        };
        base.StartCoroutine(RemoveControlle.Controlle.checkAddDangao());
    }

    /// <summary>
    /// TIGER counterpart of ClearCommon, using the boss figure. Only an exact key match lowers
    /// iAllTarget and stops the boss; ice or cookie matches still count toward the goal.
    /// </summary>
    public bool ClearTarget(Vector3 pos, int _index, int row, int col, string key)
    {
        bool result = false;
        if (key == this.Sprite_boss.sBoxKey || this.IsICESprite(this.Sprite_boss.sBoxKey, key) || this.IsCookieSprite(this.Sprite_boss.sBoxKey, key))
        {
            result = true;
            this.DeductNowTarget(_index);
            bool flag = false;
            if (this.NowTarget[_index].value == 0)
            {
                flag = true;
                if (key == this.Sprite_boss.sBoxKey)
                {
                    this.iAllTarget--;
                    this.Sprite_boss.isMoveing = false;
                    if (this.iAllTarget == 0)
                    {
                        PassLevel.isWinFlag = true;
                        base.StartCoroutine(this.Win());
                    }
                }
            }
            this.ClearCreateFly(pos, row, col, key, this.Sprite_boss, flag);
        }
        return result;
    }

    /// <summary>
    /// Finds the first unfinished goal that matches the key and passes it to ClearCommon or
    /// ClearTarget, stopping as soon as one accepts it. If ClearCommon refuses because a figure is
    /// not moving, later goals are still tried.
    /// </summary>
    public void ClearCommonAndTarget(Vector3 pos, int row, int col, string key, GameObject _obj = null)
    {
        for (int i = 0; i < this.NowTarget.Count; i++)
        {
            LevelManager.LevelObject levelObject = this.NowTarget[i];
            if (levelObject.value > 0)
            {
                // All CHO_ colour variants count as the single goal key CHO; the reassigned key
                // stays in effect for the rest of the loop.
                if (key == "CHO_ZI" || key == "CHO_LV" || key == "CHO_LAN" || key == "CHO_HUANG" || key == "CHO_HONG" || key == "CHO_CHENG")
                {
                    key = "CHO";
                }
                if (key == levelObject.key || this.IsICESprite(levelObject.key, key) || this.IsCookieSprite(levelObject.key, key))
                {
                    bool flag = true;
                    if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
                    {
                        flag = this.ClearCommon(pos, i, row, col, key, _obj);
                        if (flag)
                        {
                            break;
                        }
                    }
                    if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
                    {
                        flag = this.ClearTarget(pos, i, row, col, key);
                        if (flag)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Exact key match against NowTarget, including goals whose count is already zero.
    /// </summary>
    public bool isTarget(string key)
    {
        for (int i = 0; i < this.NowTarget.Count; i++)
        {
            LevelManager.LevelObject levelObject = this.NowTarget[i];
            if (key == levelObject.key)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts the grid cells that have a cell object.
    /// </summary>
    public int GetGridNumber()
    {
        int num = 0;
        int width = Singleton<LevelManager>.Instance.GribVisibleSize.width;
        int height = Singleton<LevelManager>.Instance.GribVisibleSize.height;
        for (int i = 0; i < width; i++)
        {
            for (int j = 0; j < height; j++)
            {
                if (GribSpawner.spawn.CellObjArray != null && GribSpawner.spawn.CellObjArray[j, i] != null)
                {
                    num++;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Chooses the special piece for a leftover move. Boards with more than 50 cells give a row or
    /// column piece when fewer than 5 moves remain and the score is at most levelMasteryScore1, and
    /// C_5_SKILL otherwise. Smaller boards reverse this, using levelMasteryScore2.
    /// </summary>
    public SkillType GetRemainSkill(int iScore, int iMove)
    {
        if (this.GetGridNumber() > 50)
        {
            if (iMove < 5 && iScore <= Singleton<LevelManager>.Instance.levelMasteryScore1)
            {
                return this.GetRandomHV();
            }
            return SkillType.C_5_SKILL;
        }
        else
        {
            if (iMove < 5 && iScore <= Singleton<LevelManager>.Instance.levelMasteryScore2)
            {
                return SkillType.C_5_SKILL;
            }
            return this.GetRandomHV();
        }
    }

    /// <summary>
    /// 0 to 49 gives V_SKILL and 50 to 99 gives H_SKILL, so each has an even chance.
    /// </summary>
    public SkillType GetRandomHV()
    {
        int num = UnityEngine.Random.Range(0, 100);
        if (num < 50)
        {
            return SkillType.V_SKILL;
        }
        return SkillType.H_SKILL;
    }

    /// <summary>
    /// Creates a flying icon for a key. A zero position places it on the grid cell (col and row
    /// times CandySzie, plus the key's offset); any other position is used as given. z is always
    /// -2.
    /// </summary>
    public GameObject _RCandylInstantiate(Vector3 pos, int row, int col, string key)
    {
        Sprite newSprite = this.getNewSprite(key);
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.GCandyIco);
        CandyIco component = gameObject.GetComponent<CandyIco>();
        component.SetSprite(newSprite);
        Vector3 pos2 = component.GetPos(key);
        gameObject.transform.SetParent(this.CandyParent.transform, false);
        if (pos.x == 0f && pos.y == 0f && pos.z == 0f)
        {
            gameObject.transform.localPosition = new Vector3((float)col * DataManager.CandySzie, (float)row * DataManager.CandySzie, -2f) + pos2;
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(pos.x, pos.y, -2f);
        }
        return gameObject;
    }

    /// <summary>
    /// Starts the icon's fly coroutine toward the figure's target position with bLeft set to true.
    /// </summary>
    public void Fly(GameObject gameObj, Vector3 pos, int row, int col, string key, Sprite_cow sprite_cow, bool flagOut, bool isCandy = true)
    {
        float x = sprite_cow.MyPosTo.x;
        float y = sprite_cow.MyPosTo.y;
        Vector3 Pos = new Vector3(x, y, -2f);
        CandyIco component = gameObj.GetComponent<CandyIco>();
        base.StartCoroutine(component.ClearRemoveDotween(true, Pos, sprite_cow, flagOut, isCandy, string.Empty, 0.001f));
    }

    /// <summary>
    /// Creates and animates the icon for a cleared piece according to the level type. bLeft is set
    /// for columns right of the middle; with a width of 9, 9 / 2 is 4, so columns 5 to 8 are true.
    /// </summary>
    public void ClearCreateFly(Vector3 pos, int row, int col, string key, Sprite_cow sprite_cow, bool flagOut)
    {
        bool bLeft = false;
        GameObject gameObject = this._RCandylInstantiate(pos, row, col, key);
        if (col > Singleton<LevelManager>.Instance.GribVisibleSize.width / 2)
        {
            bLeft = true;
        }
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
        {
            // Ice goals enable the icon's inner sprite, play a sound and use the ice gather
            // animation.
            dDataType dDataType = (dDataType)((int)Singleton<DataManager>.Instance.htDataCache[key]);
            if (dDataType == dDataType.dDataIce)
            {
                if (gameObject.GetComponent<CandyIco>())
                {
                    gameObject.GetComponent<CandyIco>().ico.GetComponent<SpriteRenderer>().enabled = true;
                }
                SoundController.Sound.play("obstacle_appear", 300);
                BaseUIAnimation.action.GatherIceAnimation(gameObject, pos, row, col, key, sprite_cow, flagOut);
            }
            else
            {
                // Only game-object keys are looked up for "specialfly"; other keys keep an empty
                // string and take the plain fly path.
                bool flag = this.IsCandySprite(key);
                string a = string.Empty;
                if (flag)
                {
                    a = Singleton<DataManager>.Instance.dDataGameObj[key]["specialfly"];
                }
                if (a == "Y")
                {
                    EffectSpawner.spawn.GatherCakeAnimation(gameObject, row, col);
                    BaseUIAnimation.action.GatherCakeAnimation(gameObject, pos, row, col, key, sprite_cow, flagOut);
                }
                else
                {
                    float x = sprite_cow.MyPosTo.x;
                    float y = sprite_cow.MyPosTo.y;
                    Vector3 Pos = new Vector3(x, y, -2f);
                    CandyIco component = gameObject.GetComponent<CandyIco>();
                    base.StartCoroutine(component.ClearRemoveDotween(bLeft, Pos, sprite_cow, flagOut, true, key, 0.001f));
                }
            }
        }
        else if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
        {
            // WOLF icons aim 1.2 units above the boss target and pass an empty key to the fly
            // coroutine.
            float x2 = this.Sprite_boss.MyPosTo.x;
            float y2 = this.Sprite_boss.MyPosTo.y;
            Vector3 Pos2 = new Vector3(x2, y2 + 1.2f, -2f);
            CandyIco component2 = gameObject.GetComponent<CandyIco>();
            base.StartCoroutine(component2.ClearRemoveDotween(bLeft, Pos2, sprite_cow, flagOut, true, string.Empty, 0.001f));
        }
        else if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
        {
            // TIGER matches the COMMON candy path but always flies to the boss position and has no
            // ice branch.
            bool flag2 = this.IsCandySprite(key);
            string a2 = string.Empty;
            if (flag2)
            {
                a2 = Singleton<DataManager>.Instance.dDataGameObj[key]["specialfly"];
            }
            if (a2 == "Y")
            {
                EffectSpawner.spawn.GatherCakeAnimation(gameObject, row, col);
                BaseUIAnimation.action.GatherCakeAnimation(gameObject, pos, row, col, key, sprite_cow, flagOut);
            }
            else
            {
                float x3 = this.Sprite_boss.MyPosTo.x;
                float y3 = this.Sprite_boss.MyPosTo.y;
                Vector3 Pos3 = new Vector3(x3, y3, -2f);
                CandyIco component3 = gameObject.GetComponent<CandyIco>();
                base.StartCoroutine(component3.ClearRemoveDotween(bLeft, Pos3, sprite_cow, flagOut, true, string.Empty, 0.001f));
            }
        }
    }

    /// <summary>
    /// Sets every unfinished GD goal, and the bubble of every GD figure, to the absolute count num.
    /// </summary>
    public void refreshTarget(int num)
    {
        for (int i = 0; i < this.NowTarget.Count; i++)
        {
            LevelManager.LevelObject levelObject = this.NowTarget[i];
            if (levelObject.value > 0 && "GD" == levelObject.key)
            {
                this.SetDeductNowTarget(i, num);
            }
        }
        for (int j = 0; j < this.lSprite_cow.Count; j++)
        {
            Sprite_cow sprite_cow = this.lSprite_cow[j];
            if (sprite_cow.sBoxKey == "GD")
            {
                sprite_cow.SetBubbleNumber(num);
            }
        }
    }

    /// <summary>
    /// Maps a key to its sprite by its data table. "type" is a 1-based index into the matching
    /// GameController sprite array; special candies use "specialtype" in lSpecialSprite. Keys in
    /// any other table give null.
    /// </summary>
    public Sprite getNewSprite(string key)
    {
        dDataType dDataType = (dDataType)((int)Singleton<DataManager>.Instance.htDataCache[key]);
        if (dDataType == dDataType.dDataGameObj)
        {
            string a = Singleton<DataManager>.Instance.dDataGameObj[key]["special"];
            int num = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[key]["type"]);
            if (a == "Y")
            {
                num = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[key]["specialtype"]);
                return this.lSpecialSprite[num - 1];
            }
            return GameController.Instance.CandySprite[num - 1];
        }
        else if (dDataType == dDataType.dDataGameBarrier)
        {
            int num2 = int.Parse(Singleton<DataManager>.Instance.dDataGameBarrier[key]["type"]);
            return GameController.Instance.BarrierSprite[num2 - 1];
        }
        else if (dDataType == dDataType.dDataIce)
        {
            int num3 = int.Parse(Singleton<DataManager>.Instance.dDataIce[key]["resType"]);
            return GameController.Instance.IceSprite[num3 - 1];
        }
        else
        {
            if (dDataType != dDataType.dDataGameTop)
            {
                return null;
            }
            int num4 = int.Parse(Singleton<DataManager>.Instance.dDataGameTop[key]["type"]);
            return GameController.Instance.TopSprite[num4 - 1];
        }
    }

    /// <summary>
    /// True only when both keys come from the ice table, so any ice piece counts toward any ice
    /// goal.
    /// </summary>
    public bool IsICESprite(string key, string _key)
    {
        dDataType dDataType = (dDataType)((int)Singleton<DataManager>.Instance.htDataCache[key]);
        if (dDataType != dDataType.dDataIce)
        {
            return false;
        }
        dDataType = (dDataType)((int)Singleton<DataManager>.Instance.htDataCache[_key]);
        if (dDataType != dDataType.dDataIce)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// True only when both keys are barriers marked "gather" = "Y" and the cleared key is exactly
    /// CO1.
    /// </summary>
    public bool IsCookieSprite(string key, string _key)
    {
        dDataType dDataType = (dDataType)((int)Singleton<DataManager>.Instance.htDataCache[key]);
        if (dDataType != dDataType.dDataGameBarrier)
        {
            return false;
        }
        dDataType = (dDataType)((int)Singleton<DataManager>.Instance.htDataCache[_key]);
        if (dDataType != dDataType.dDataGameBarrier)
        {
            return false;
        }
        string a = Singleton<DataManager>.Instance.dDataGameBarrier[key]["gather"];
        if (a != "Y")
        {
            return false;
        }
        a = Singleton<DataManager>.Instance.dDataGameBarrier[_key]["gather"];
        return a == "Y" && _key == "CO1";
    }

    public bool IsCandySprite(string key)
    {
        dDataType dDataType = (dDataType)((int)Singleton<DataManager>.Instance.htDataCache[key]);
        return dDataType == dDataType.dDataGameObj;
    }

    /// <summary>
    /// Sets off special pieces until the board is idle and none remain. It then clears bReadyWinUI,
    /// waits until TipWinUI.action is gone, plays the win props and starts OverGameCalc.
    /// </summary>
    public IEnumerator PrepareKillSkill()
    {
        bool bWhileBreak = true;
        while (bWhileBreak)
        {
            bWhileBreak = true;
            DropController.Controlle._DropAndSpawn();
            RemoveControlle.Controlle._CheckRemove();
            bool isuseskill = PassLevel.action.isCanUseSkill(true);
            bool ishaveskill = this.haveSkill();
            if (isuseskill && ishaveskill)
            {
                base.StartCoroutine(this.Fase_detonate());
                yield return new WaitForSeconds(0.1f);
            }
            else if (ishaveskill)
            {
                yield return new WaitForSeconds(0.1f);
            }
            else if (isuseskill)
            {
                // When the board is idle with no specials, this recheck ends the loop.
                ishaveskill = this.haveSkill();
                if (!ishaveskill)
                {
                    bWhileBreak = false;
                }
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
        PassLevel.bReadyWinUI = false;
        while (TipWinUI.action)
        {
            yield return new WaitForSeconds(0.1f);
        }
        this.PlayAnimationWin1();
        base.StartCoroutine(this.OverGameCalc());
        yield break;
    }

    /// <summary>
    /// Destroys every special except C_SKILL pieces, 0.8 seconds apart, resetting the combo and
    /// sound level before each so they score as separate removals.
    /// </summary>
    public IEnumerator Fase_detonate_()
    {
        yield return new WaitForSeconds(0.001f);
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.skillType != SkillType.NO_SKILL && CandySpawner.spawn.CandyObjArray[j, i].candy.skillType != SkillType.C_SKILL)
                {
                    CalcScore._iCombo = 1;
                    SoundController.iSonudLv = 1;
                    CandySpawner.spawn.CandyObjArray[j, i].Destroy();
                    yield return new WaitForSeconds(0.8f);
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Destroys every special piece, 0.2 seconds apart, resetting the combo and sound level before
    /// each.
    /// </summary>
    public IEnumerator Fase_detonate()
    {
        yield return new WaitForSeconds(0.001f);
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.skillType != SkillType.NO_SKILL)
                {
                    CalcScore._iCombo = 1;
                    SoundController.iSonudLv = 1;
                    CandySpawner.spawn.CandyObjArray[j, i].Destroy();
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Counts the special pieces on the board, not counting C_SKILL.
    /// </summary>
    public int Get_DetonateCount_()
    {
        int num = 0;
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.skillType != SkillType.NO_SKILL && CandySpawner.spawn.CandyObjArray[j, i].candy.skillType != SkillType.C_SKILL)
                {
                    num++;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Counts every special piece on the board.
    /// </summary>
    public int Get_DetonateCount()
    {
        int num = 0;
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.skillType != SkillType.NO_SKILL)
                {
                    num++;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// True only when no candy is removing, moving, waiting, high-shaking, in a remove move or
    /// untouchable, and no top object is jumping or dropping. isCheckShake also rejects shaking
    /// candies. The whole board is scanned without an early exit.
    /// </summary>
    public bool isCanUseSkill(bool isCheckShake = false)
    {
        bool result = true;
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i])
                {
                    if (CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.REMOVE || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.REMOVING || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.MOVE || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.MOVING || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.WAIT || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.WAITREMOVE || CandySpawner.spawn.CandyObjArray[j, i].candyObjAnim.IsHighShaking || CandySpawner.spawn.CandyObjArray[j, i].candy.isRemoveMove || !CandySpawner.spawn.CandyObjArray[j, i].candy.isCanTouchMove)
                    {
                        result = false;
                    }
                    else if (isCheckShake)
                    {
                        if (CandySpawner.spawn.CandyObjArray[j, i].candy.isShake)
                        {
                            result = false;
                        }
                    }
                }
            }
        }
        for (int k = 0; k < Singleton<LevelManager>.Instance.GribVisibleSize.width; k++)
        {
            for (int l = 0; l < Singleton<LevelManager>.Instance.GribVisibleSize.height; l++)
            {
                if (TopSpawner.spawn.TopObjArray[l, k])
                {
                    if (TopSpawner.spawn.TopObjArray[l, k].isJump)
                    {
                        result = false;
                    }
                    if (TopSpawner.spawn.TopObjArray[l, k].isDrop)
                    {
                        result = false;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// True if any candy on the board is currently shooting.
    /// </summary>
    public bool isFsqShooting()
    {
        bool result = false;
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].isFSQShooting)
                {
                    result = true;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Marks only the first special found, scanning column by column, for removal, then stops.
    /// </summary>
    public void _KillSkill()
    {
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.skillType != SkillType.NO_SKILL)
                {
                    CalcScore._iCombo = 1;
                    SoundController.iSonudLv = 1;
                    CandySpawner.spawn.CandyObjArray[j, i].candy.State = CandyState.REMOVE;
                    return;
                }
            }
        }
    }

    public bool haveSkill()
    {
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.skillType != SkillType.NO_SKILL)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// After the given delay, repeatedly destroys all specials not already being removed, numbering
    /// them 1, 2, 3 in scan order through RemoveIndex. It ends when the board is idle and no
    /// specials remain, then saves stars and score and shows the unlock panel or the win animation.
    /// </summary>
    public IEnumerator KillSkill(float time)
    {
        yield return new WaitForSeconds(time);
        bool bWhileBreak = true;
        while (bWhileBreak)
        {
            bWhileBreak = true;
            DropController.Controlle._DropAndSpawn();
            RemoveControlle.Controlle._CheckRemove();
            bool isuseskill = PassLevel.action.isCanUseSkill(true);
            bool ishaveskill = this.haveSkill();
            if (isuseskill && ishaveskill)
            {
                int index = 0;
                for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
                {
                    for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
                    {
                        if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.skillType != SkillType.NO_SKILL)
                        {
                            if (CandySpawner.spawn.CandyObjArray[j, i].candy.State != CandyState.REMOVE)
                            {
                                if (CandySpawner.spawn.CandyObjArray[j, i].candy.State != CandyState.REMOVING)
                                {
                                    index++;
                                    CalcScore._iCombo = 1;
                                    SoundController.iSonudLv = 1;
                                    CandySpawner.spawn.CandyObjArray[j, i].candy.RemoveIndex = index;
                                    CandySpawner.spawn.CandyObjArray[j, i].Destroy();
                                }
                            }
                        }
                    }
                }
                yield return new WaitForSeconds(0.1f);
            }
            else if (ishaveskill)
            {
                yield return new WaitForSeconds(0.1f);
            }
            else if (isuseskill)
            {
                bWhileBreak = false;
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
        // Stars and score are stored only after all leftover specials have resolved, so the saved
        // score includes them.
        Singleton<UserManager>.Instance.SetLevelStarAndScore(Singleton<LevelManager>.Instance.iLevelIndex, Singleton<LevelManager>.Instance.iStarResult, Singleton<LevelManager>.Instance.GetScore());
        yield return new WaitForSeconds(0.01f);
        if (this.open_skill())
        {
            UI.Instance.OpenPanel(UIPanelType.Unlook, null);
        }
        else if (InitGame.isChina)
        {
            this.PlayWinAnim();
        }
        else
        {
            this.PlayWinAnim();
        }
        yield break;
    }

    /// <summary>
    /// Hides the game panel through its animator and slides in the win screen; the isChina build
    /// also changes the win panel and awards coins.
    /// </summary>
    public void PlayWinAnim()
    {
        if (InitGame.isChina)
        {
            this.ShowChinaWinPanel();
        }
        Animator component = GamePanelUI.action.GetComponent<Animator>();
        component.SetTrigger("hide");
        base.StartCoroutine(this.MoveWin());
    }

    /// <summary>
    /// Swaps in the alternate win title and button label, shows the reward group instead of the
    /// score, and pays out star coins.
    /// </summary>
    private void ShowChinaWinPanel()
    {
        this.YouWin.sprite = this.win_letter_youwin_c;
        this.YouWin.SetNativeSize();
        this.Next_Btn.GetComponentInChildren<Text>().text = "下一关";
        this.GaveObj.SetActive(true);
        this.ScoreObj.SetActive(false);
        this.RewardGBForWin();
    }

    /// <summary>
    /// After the win sound and 0.6 seconds, shows the win UI and slides the top, game and screen
    /// panels to y -14 over 0.6 seconds before the stars appear.
    /// </summary>
    public IEnumerator MoveWin()
    {
        SoundController.Sound.playNow("ui_win");
        yield return new WaitForSeconds(0.6f);
        Animator component = GameUI.action.GetComponent<Animator>();
        component.SetTrigger("show");
        Transform transform = GameObject.Find("TopParent1").transform;
        ShortcutExtensions.DOMoveY(transform, -14f, 0.6f, false);
        Transform transform2 = this.GameUIPanel.transform;
        ShortcutExtensions.DOMoveY(transform2, -14f, 0.6f, false);
        Transform transform3 = this.ScreenPanel.transform;
        ShortcutExtensions.DOMoveY(transform3, -14f, 0.6f, false);
        this.ScoreText.text = Singleton<LevelManager>.Instance.GetScore() + string.Empty;
        base.StartCoroutine(this.WinStar());
        yield break;
    }

    /// <summary>
    /// After 1.1 seconds, reveals one star per earned star, 0.8 seconds apart. Each fades in while
    /// scaling from 5 to 0.9, then 1.1, then 1; with three stars the delays are 0, 0.8 and 1.6.
    /// With no stars the Next button opens at once.
    /// </summary>
    public IEnumerator WinStar()
    {
        yield return new WaitForSeconds(1.1f);
        this.ExitBtn.SetActive(true);
        int iStar2 = Singleton<LevelManager>.Instance.iStarResult;
        float delay = 0f;
        for (int i = 0; i < iStar2; i++)
        {
            GameObject s = this.Star[i];
            s.SetActive(true);
            TweenSettingsExtensions.SetDelay<Tweener>(TweenSettingsExtensions.From<Tweener>(ShortcutExtensions46.DOFade(s.GetComponent<Image>(), 0f, 0.7f)), delay);
            s.transform.localScale = new Vector3(5f, 5f, 5f);
            TweenSettingsExtensions.SetDelay<Tweener>(TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScale(s.transform, new Vector2(0.9f, 0.9f), 0.2f), Ease.InOutSine), delay);
            TweenSettingsExtensions.SetDelay<Tweener>(TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScale(s.transform, new Vector2(1.1f, 1.1f), 0.06f), Ease.OutSine), delay + 0.2f);
            TweenSettingsExtensions.SetDelay<Tweener>(TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScale(s.transform, new Vector2(1f, 1f), 0.05f), Ease.OutSine), delay + 0.26f);
            base.StartCoroutine(this.PlayStar(s, i, iStar2));
            delay += 0.8f;
        }
        if (iStar2 == 0)
        {
            this.OpenNextBtn();
        }
        yield break;
    }

    /// <summary>
    /// The wait of 0.16 + index * 0.8 lines the sound and particles up with that star's scale-in.
    /// The last star opens the Next button.
    /// </summary>
    public IEnumerator PlayStar(GameObject obj, int index, int index2)
    {
        yield return new WaitForSeconds(0.16f + (float)index * 0.8f);
        SoundController.Sound.playNow("ui_winStar_" + (index + 1));
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this._parUI_winStar);
        gameObject.transform.SetParent(obj.transform, false);
        if (index == index2 - 1)
        {
            this.OpenNextBtn();
        }
        yield break;
    }

    /// <summary>
    /// Shows the Next button; the isChina build also starts the star-box progress, and an
    /// interstitial check follows after 0.5 seconds.
    /// </summary>
    public void OpenNextBtn()
    {
        this.Next_Btn.SetActive(true);
        Singleton<DataManager>.Instance.AutoSetFont(this.NextText);
        if (InitGame.isChina)
        {
            this.CheckLine();
            this.Down.SetActive(true);
        }
        base.StartCoroutine(this.showInterstitial());
    }

    /// <summary>
    /// Pays 2000 coins for each star tier from 1 up to the stars earned that has not been paid
    /// before for this level. Example: a level first won with 1 star and now with 3 pays tiers 2
    /// and 3, shows x4000 and stores both keys. If the current tier is already stored, nothing is
    /// paid or shown.
    /// </summary>
    public void RewardGBForWin()
    {
        int dBKey = Singleton<DataManager>.Instance.GetDBKey(string.Concat(new object[]
        {
            "DB_RewardGBForWin",
            Singleton<LevelManager>.Instance.iLevelIndex,
            "Start_",
            Singleton<LevelManager>.Instance.iStarResult
        }), 0);
        if (dBKey == 0 && Singleton<LevelManager>.Instance.iStarResult >= 1)
        {
            int num = 0;
            for (int i = 1; i <= Singleton<LevelManager>.Instance.iStarResult; i++)
            {
                dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_RewardGBForWin" + Singleton<LevelManager>.Instance.iLevelIndex + "Start_" + i, 0);
                if (dBKey == 0)
                {
                    num += 2000;
                    Singleton<UserManager>.Instance.AddcnGb(2000);
                    Singleton<DataManager>.Instance.SaveDBKey("DB_RewardGBForWin" + Singleton<LevelManager>.Instance.iLevelIndex + "Start_" + i, 1);
                }
            }
            this.ChinaAddText.text = "x" + num;
            this.ChinaAddText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Totals all stars earned and stores the total; bChongfu marks that it is unchanged since last
    /// time. Progress toward the current box is the total minus the row's "istartcount", and the
    /// box opens when progress reaches "istart". Example: need 20, baseline 40, total 63 gives
    /// progress 23, so the box opens.
    /// </summary>
    public void CheckLine()
    {
        int nowStart = this.GetNowStart();
        if (nowStart == Singleton<DataManager>.Instance.GetDBKey("DB_LevelStar_AllCount", 0))
        {
            this.bChongfu = true;
        }
        Singleton<DataManager>.Instance.SaveDBKey("DB_LevelStar_AllCount", nowStart);
        this.iGetBoxCount = this.GetBoxCount();
        int num = int.Parse(Singleton<DataManager>.Instance.dDataWinStartReward[this.iGetBoxCount.ToString()]["istart"]);
        int num2 = int.Parse(Singleton<DataManager>.Instance.dDataWinStartReward[this.iGetBoxCount.ToString()]["istartcount"]);
        int num3 = nowStart - num2;
        bool bpassBox = false;
        if (num3 >= num)
        {
            bpassBox = true;
        }
        this.ChinaStarText.text = 0 + "/" + num;
        this.iCount1_ = num3;
        this.iCount2_ = num;
        base.StartCoroutine(this.AutoNumberRise(bpassBox));
    }

    /// <summary>
    /// Counts the label up from 0, one step per 0.05 seconds, to the smaller of progress and need.
    /// If the box is due, it squashes, grows and moves, then boxShow opens it.
    /// </summary>
    private IEnumerator AutoNumberRise(bool bpassBox)
    {
        yield return new WaitForSeconds(0.1f);
        bool flag = true;
        int i = 0;
        while (flag)
        {
            if (i <= this.iCount1_ && i <= this.iCount2_)
            {
                this.ChinaStarText.text = string.Concat(new object[]
                {
                    i,
                    "/",
                    this.iCount2_
                });
                i++;
                yield return new WaitForSeconds(0.05f);
            }
            else
            {
                flag = false;
            }
        }
        if (bpassBox)
        {
            Sequence ts = DOTween.Sequence();
            TweenSettingsExtensions.OnComplete<Sequence>(TweenSettingsExtensions.SetEase<Sequence>(TweenSettingsExtensions.Join(TweenSettingsExtensions.Append(TweenSettingsExtensions.Append(ts, ShortcutExtensions.DOScaleY(this.Box.transform, 0.8f, 0.2f)), ShortcutExtensions.DOScale(this.Box.transform, 1.5f, 0.2f)), ShortcutExtensions.DOLocalMove(this.Box.transform, new Vector3(4f, 22f, 0f), 0.6f, false)), Ease.InSine), delegate
            {
                this.boxShow(this.Box);
            });
        }
        yield break;
    }

    /// <summary>
    /// Replaces the box with the opening animation under Down, plays "add" once and listens for its
    /// "use" event, which grants the reward.
    /// </summary>
    private void boxShow(GameObject Box)
    {
        Box.SetActive(false);
        this.OpenBoxObj = UnityEngine.Object.Instantiate<GameObject>(this.OpenBox);
        this.OpenBoxObj.transform.SetParent(this.Down.transform, false);
        this.OpenBoxObj.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.OpenBoxObj.transform.localScale = new Vector3(100f, 100f, 100f);
        SkeletonAnimation component = this.OpenBoxObj.GetComponent<SkeletonAnimation>();
        component.state.SetAnimation(0, "add", false);
        component.state.Event += new Spine.AnimationState.EventDelegate(this.state_Event);
        int num = int.Parse(Singleton<DataManager>.Instance.dDataWinStartReward[(this.iGetBoxCount + 1).ToString()]["istart"]);
        base.StartCoroutine(this.AutoNumberRise2());
    }

    /// <summary>
    /// Five seconds after the box opens, continues the counter from the needed amount up to the
    /// full progress. For example, with need 20 and progress 23 it shows 20/20 through 23/20.
    /// </summary>
    private IEnumerator AutoNumberRise2()
    {
        yield return new WaitForSeconds(5f);
        bool flag = true;
        int i = this.iCount2_;
        while (flag)
        {
            if (i <= this.iCount1_)
            {
                this.ChinaStarText.text = string.Concat(new object[]
                {
                    i,
                    "/",
                    this.iCount2_
                });
                i++;
                yield return new WaitForSeconds(0.05f);
            }
            else
            {
                flag = false;
            }
        }
        yield break;
    }

    private void state_Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if (e.Data.Name == "use")
        {
            this.RewardChinaBox();
            return;
        }
    }

    /// <summary>
    /// Grants up to three rewards from the box row's reward1 to reward3 columns, each written as
    /// "id|count" (for example "5|2" grants id 5 with count 2). Empty or "0" entries are skipped.
    /// The granted items are shown, and the next box row is selected.
    /// </summary>
    public void RewardChinaBox()
    {
        if (this.bRewardChinaBox)
        {
            return;
        }
        this.bRewardChinaBox = true;
        List<int> list = new List<int>();
        List<int> list2 = new List<int>();
        for (int i = 1; i <= 3; i++)
        {
            string text = Singleton<DataManager>.Instance.dDataWinStartReward[this.iGetBoxCount.ToString()]["reward" + i];
            if (!(text == string.Empty) && !(text == "0"))
            {
                int num = int.Parse(text.Split(new char[]
                {
                    '|'
                })[0]);
                int num2 = int.Parse(text.Split(new char[]
                {
                    '|'
                })[1]);
                PayManager.pay.buyForIDSendRewardNoShow(num, num2);
                list.Add(num);
                list2.Add(num2);
            }
        }
        BaseUIAnimation.action.ShowProp(list, list2, null);
        this.NextBoxCount();
    }

    /// <summary>
    /// Advances the stored box id so the next CheckLine reads the following reward row.
    /// </summary>
    public void NextBoxCount()
    {
        int dBKey = Singleton<DataManager>.Instance.GetDBKey("ChinaBoxID", 0);
        Singleton<DataManager>.Instance.SaveDBKey("ChinaBoxID", dBKey + 1);
    }

    /// <summary>
    /// Sums DB_LevelStar_1, DB_LevelStar_2 and so on until the first key that is zero or below, so
    /// a level without stars ends the total.
    /// </summary>
    public int GetNowStart()
    {
        int num = 0;
        for (int i = 1; i < 100000; i++)
        {
            int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_LevelStar_" + i, 0);
            if (dBKey <= 0)
            {
                break;
            }
            num += dBKey;
        }
        return num;
    }

    /// <summary>
    /// A stored 0 means no box has been set yet, so it becomes and returns 1.
    /// </summary>
    public int GetBoxCount()
    {
        int dBKey = Singleton<DataManager>.Instance.GetDBKey("ChinaBoxID", 0);
        if (dBKey == 0)
        {
            Singleton<DataManager>.Instance.SaveDBKey("ChinaBoxID", 1);
            return 1;
        }
        return dBKey;
    }

    /// <summary>
    /// Outside the isChina build, a win on level index 2 or lower loads the next level's game scene
    /// directly; everything else returns to the level scene. Clearing isNetLoadOver makes the next
    /// scene's Update wait for new level data.
    /// </summary>
    public void NextBtnCallBack()
    {
        PassLevel.action.overlevelGame();
        SoundController.Sound.playNow("button");
        UserManager.NowOverLevelOpenUI = 1;
        DataManager.iSelectNowLv = Singleton<LevelManager>.Instance.iLevelIndex;
        LevelManager.isNetLoadOver = false;
        if (DataManager.iSelectNowLv <= 2 && !InitGame.isChina)
        {
            DataManager.iSelectNowLv++;
            Singleton<LevelManager>.Instance.iLevelIndex = DataManager.iSelectNowLv;
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
        }
        else
        {
            Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);
        }
    }

    public void OnWinUIClose()
    {
        Singleton<LevelManager>.Instance.bOpenNewLevel = false;
        Singleton<DataManager>.Instance.GAEvent("WinUI:W_Exit:Level_" + DataManager.iSelectNowLv);
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.LevelScene);
    }

    /// <summary>
    /// After 0.5 seconds, resets the loss counters and stores today's play day. Without the ad-free
    /// key, the win is counted, and on Android with b_isGoolge an interstitial is shown only above
    /// level 23 and on every second win, or every fifth win once db_BuyOneUp is set. Example: level
    /// 30 without the purchase shows one at winCount 4 but not at 5.
    /// </summary>
    public IEnumerator showInterstitial()
    {
        yield return new WaitForSeconds(0.5f);
        Singleton<DataManager>.Instance.levelLoseCount = 0;
        Singleton<DataManager>.Instance.lastLoginTime = 0;
        Singleton<DataManager>.Instance.SaveDBKey("DB_PlayGame", Util.GetNowTime_Day());
        if (Singleton<DataManager>.Instance.GetDBKey("db_ADFree", 0) == 0)
        {
            Singleton<DataManager>.Instance.winCount++;
            if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
            {
                bool isOK = true;
                if (DataManager.iSelectNowLv <= 23)
                {
                    isOK = false;
                }
                int isBuy = Singleton<DataManager>.Instance.GetDBKey("db_BuyOneUp", 0);
                if (isBuy != 0)
                {
                    if (Singleton<DataManager>.Instance.winCount % 5 != 0)
                    {
                        isOK = false;
                    }
                }
                else if (Singleton<DataManager>.Instance.winCount % 2 != 0)
                {
                    isOK = false;
                }
                if (isOK)
                {
                    // Calls showInterstitial on the current Android activity through UnityPlayer.
                    AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = unity.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("showInterstitial", new object[]
                    {
                        "success"
                    });
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Maps specific passed level ids to skill numbers (3→1, 5→4, 8→3, 11→2, 14→5, 7→9, 13→10,
    /// 17→11); numbers above 5 return false. If DB_SkillOpen_n is 1, the flag is cleared and
    /// FreeDropsID is set, with 2 and 4 swapped. For example, level 5 reads DB_SkillOpen_4 and sets
    /// FreeDropsID to 2.
    /// </summary>
    public bool open_skill()
    {
        int iNowPassLevelID = Singleton<UserManager>.Instance.iNowPassLevelID;
        if (iNowPassLevelID != 3 && iNowPassLevelID != 5 && iNowPassLevelID != 8 && iNowPassLevelID != 11 && iNowPassLevelID != 14 && iNowPassLevelID != 7 && iNowPassLevelID != 13 && iNowPassLevelID != 17)
        {
            return false;
        }
        int num = 1;
        if (iNowPassLevelID == 3)
        {
            num = 1;
        }
        if (iNowPassLevelID == 5)
        {
            num = 4;
        }
        if (iNowPassLevelID == 8)
        {
            num = 3;
        }
        if (iNowPassLevelID == 11)
        {
            num = 2;
        }
        if (iNowPassLevelID == 14)
        {
            num = 5;
        }
        if (iNowPassLevelID == 7)
        {
            num = 9;
        }
        if (iNowPassLevelID == 13)
        {
            num = 10;
        }
        if (iNowPassLevelID == 17)
        {
            num = 11;
        }
        if (num > 5)
        {
            return false;
        }
        int dBKey = Singleton<DataManager>.Instance.GetDBKey("DB_SkillOpen_" + num, 0);
        if (dBKey != 1)
        {
            return false;
        }
        Singleton<DataManager>.Instance.SaveDBKey("DB_SkillOpen_" + num, 0);
        if (num == 4)
        {
            num = 2;
        }
        else if (num == 2)
        {
            num = 4;
        }
        Singleton<DataManager>.Instance.FreeDropsID = num;
        return true;
    }

    public void PlayAnimationWin()
    {
    }

    /// <summary>
    /// Spawns the panda prop under Level_Parent at fSpriteYResolution, scaled 0.8, and the ribbon
    /// effect under TopParent1.
    /// </summary>
    public void PlayAnimationWin1()
    {
        GamePanelUI.action.DescMoves_Img();
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.player_panda);
        gameObject.transform.SetParent(this.Level_Parent.transform, false);
        gameObject.transform.localPosition = new Vector3(0.2f, DataManager.fSpriteYResolution, 0f);
        gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.parUI_ribbon);
        gameObject2.transform.SetParent(GameObject.Find("TopParent1").transform, false);
        gameObject2.transform.localPosition = new Vector3(0f, 0f, 0f);
        gameObject2.SetActive(true);
    }

    /// <summary>
    /// Polls every 0.1 seconds until LevelManager reports isPlayTipWinUI, then starts clearing the
    /// specials before the results.
    /// </summary>
    public IEnumerator Win()
    {
        yield return new WaitForSeconds(0.1f);
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            if (Singleton<LevelManager>.Instance.isPlayTipWinUI)
            {
                break;
            }
        }
        base.StartCoroutine(this.PrepareKillSkill());
        yield break;
    }

    public void SetbReadyWinUI()
    {
        PassLevel.bReadyWinUI = true;
    }

    /// <summary>
    /// Cells, as (row, col), holding a plain candy (no skill, type 6 or below) with no top object
    /// over it; OverGameCalc turns these into specials. Every candy key is looked up in
    /// dDataGameObj.
    /// </summary>
    public List<Vector2> GetSwitchSkillPos_White_List()
    {
        List<Vector2> list = new List<Vector2>();
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.height; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.width; j++)
            {
                if (!(CandySpawner.spawn.CandyObjArray[i, j] == null))
                {
                    if (CandySpawner.spawn.CandyObjArray[i, j].candy.skillType == SkillType.NO_SKILL)
                    {
                        if (!TopSpawner.spawn.TopObjArray[i, j])
                        {
                            string key = CandySpawner.spawn.CandyObjArray[i, j].candy.Key;
                            int num = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[key]["type"]);
                            if (num <= 6)
                            {
                                list.Add(new Vector2((float)i, (float)j));
                            }
                        }
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Like the first list but ignores top objects, skips key B and skips candies marked issuoding.
    /// </summary>
    public List<Vector2> GetSwitchSkillPos_White_List2()
    {
        List<Vector2> list = new List<Vector2>();
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.height; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.width; j++)
            {
                if (!(CandySpawner.spawn.CandyObjArray[i, j] == null))
                {
                    if (CandySpawner.spawn.CandyObjArray[i, j].candy.skillType == SkillType.NO_SKILL)
                    {
                        string key = CandySpawner.spawn.CandyObjArray[i, j].candy.Key;
                        if (key != "B")
                        {
                            int num = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[key]["type"]);
                            if (num <= 6)
                            {
                                if (!CandySpawner.spawn.CandyObjArray[i, j].issuoding)
                                {
                                    list.Add(new Vector2((float)i, (float)j));
                                }
                            }
                        }
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Same as the second list but keeps candies keyed B.
    /// </summary>
    public List<Vector2> GetSwitchSkillPos_White_List3()
    {
        List<Vector2> list = new List<Vector2>();
        for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.height; i++)
        {
            for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.width; j++)
            {
                if (!(CandySpawner.spawn.CandyObjArray[i, j] == null))
                {
                    if (CandySpawner.spawn.CandyObjArray[i, j].candy.skillType == SkillType.NO_SKILL)
                    {
                        string key = CandySpawner.spawn.CandyObjArray[i, j].candy.Key;
                        int num = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[key]["type"]);
                        if (num <= 6)
                        {
                            if (!CandySpawner.spawn.CandyObjArray[i, j].issuoding)
                            {
                                list.Add(new Vector2((float)i, (float)j));
                            }
                        }
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// After 0.5 seconds, turns each remaining move into a special piece on a random plain candy,
    /// stopping early if none are left, and counts the move display down 0.2 seconds apart.
    /// KillSkill waits moves * 0.2 + 0.5 seconds; with 6 moves that is 1.7 seconds, after the last
    /// change at 1.0 seconds.
    /// </summary>
    public IEnumerator OverGameCalc()
    {
        yield return new WaitForSeconds(0.5f);
        int iSwitch_iScore = Singleton<LevelManager>.Instance.GetScore();
        int iSwitch_Move = LevelManager.iNowMove;
        List<Vector2> lWhite_List = this.GetSwitchSkillPos_White_List();
        for (int i = 0; i < LevelManager.iNowMove; i++)
        {
            GamePanelUI.action.SetMovesView(LevelManager.iNowMove - (i + 1), 0.2f * (float)i);
            if (lWhite_List.Count == 0)
            {
                break;
            }
            int index = UnityEngine.Random.Range(0, lWhite_List.Count - 1);
            Vector2 mPos = lWhite_List[index];
            lWhite_List.Remove(mPos);
            // The score and move count are read before the loop, so every change uses the same
            // inputs.
            SkillType mRemain_Skill = this.GetRemainSkill(iSwitch_iScore, iSwitch_Move);
            base.StartCoroutine(this.WinChangeToSkill((int)mPos.x, (int)mPos.y, mRemain_Skill, i));
        }
        base.StartCoroutine(this.KillSkill((float)LevelManager.iNowMove * this.winDelayTime + 0.5f));
        yield break;
    }

    /// <summary>
    /// Delayed by index * winDelayTime so the changes appear one after another; a cell emptied in
    /// the meantime is skipped.
    /// </summary>
    public IEnumerator WinChangeToSkill(int row, int col, SkillType skill, int index)
    {
        yield return new WaitForSeconds((float)index * this.winDelayTime);
        if (CandySpawner.spawn.CandyObjArray[row, col] != null)
        {
            CandySpawner.spawn.CandyObjArray[row, col].ChangeToSkill(skill, false, true, true);
        }
        yield break;
    }

    public void overlevelGame()
    {
    }

    /// <summary>
    /// WOLF passes when health is 0 or below. Other types pass when no NowTarget value is above
    /// zero, which includes an empty list.
    /// </summary>
    public bool CheckPass()
    {
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
        {
            if (this.wolfHp <= 0f)
            {
                return true;
            }
            return false;
        }
        else
        {
            for (int i = 0; i < this.NowTarget.Count; i++)
            {
                if (this.NowTarget[i].value > 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public void OutSprite()
    {
    }

    /// <summary>
    /// COMMON places up to three figures at x -num, 0 and num, where num is 1.8 on narrow screens
    /// (width/height ≤ 0.7, e.g. 1080/1920 = 0.5625) and 2.2 otherwise. A single goal uses the
    /// middle slot with index 2. Figures enter from x 5.5, delayed by their order in seconds. TIGER
    /// and WOLF place one boss at the center from the first goal.
    /// </summary>
    private void SpriteInRoom()
    {
        this.lSprite_cow = new List<Sprite_cow>();
        List<Vector3> list = new List<Vector3>();
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
        {
            float num = 2.2f;
            if ((float)Screen.width / (float)Screen.height <= 0.7f)
            {
                num = 1.8f;
            }
            else
            {
                num = 2.2f;
            }
            list.Add(new Vector3(-num, 0f, 0f));
            list.Add(new Vector3(0f, 0f, 0f));
            list.Add(new Vector3(num, 0f, 0f));
            if (this.AllTarget.Count == 1)
            {
                Vector3 pos = new Vector3(5.5f, 0f, 2f);
                Sprite_cow sprite_cow = this.CreateSprite(pos, list[1], this.AllTarget[0].key, 1f, this.AllTarget[0].value, 2);
                this.lSprite_cow.Add(sprite_cow);
            }
            else
            {
                for (int i = 0; i < this.AllTarget.Count; i++)
                {
                    if (i > 2)
                    {
                        break;
                    }
                    Vector3 pos2 = new Vector3(5.5f, 0f, 2f);
                    Sprite_cow sprite_cow2 = this.CreateSprite(pos2, list[i], this.AllTarget[i].key, (float)i, this.AllTarget[i].value, i + 1);
                    this.lSprite_cow.Add(sprite_cow2);
                }
            }
        }
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER || Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
        {
            list.Add(new Vector3(0f, 0f, 0f));
            for (int j = 0; j < this.AllTarget.Count; j++)
            {
                if (j > 0)
                {
                    break;
                }
                LevelManager.LevelObject levelObject = this.AllTarget[j];
                Vector3 pos3 = new Vector3(5.5f, 0f, 2f);
                this.Sprite_boss = this.CreateSprite(pos3, list[j], levelObject.key, (float)j, levelObject.value, j + 1);
            }
        }
        this.bSpriteInRoom = true;
    }

    /// <summary>
    /// TIGER uses the first boss prefab; every other type uses the second.
    /// </summary>
    public GameObject GetBossGameObject()
    {
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
        {
            return this.RoleBossSprite[0];
        }
        return this.RoleBossSprite[1];
    }

    /// <summary>
    /// Instantiates a figure for a goal key and count, starts its walk from Pos to PosTo, and
    /// returns it with isMoveing false. MyPosTo converts the slot into icon space: y = (y -
    /// fSpriteYResolution_Y) / NowScale and x = 3.02 + (x - 0.5) / NowScale - fSpriteXResolution_X.
    /// With slot x 2.2, NowScale 1 and zero offsets, x is 4.72.
    /// </summary>
    public Sprite_cow CreateSprite(Vector3 Pos, Vector3 PosTo, string iBoxType, float idelay, int iSpriteNumber, int _iIndex = 1)
    {
        GameObject original = null;
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
        {
            // COMMON picks the prefab from the ObjTargetPeople entry for this figure, then
            // advances RoleIndex for the next one.
            original = this.RoleSprite[(int)Singleton<LevelManager>.Instance.ObjTargetPeople[this.RoleIndex].value];
            this.RoleIndex++;
        }
        else
        {
            original = this.GetBossGameObject();
        }
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(original);
        float num = 0.9f;
        gameObject.transform.localScale = new Vector3(num, num, num);
        Sprite_cow component = gameObject.GetComponent<Sprite_cow>();
        component.isOverSprite = false;
        component.sBoxKey = iBoxType;
        component.objType = this.getTargetObjType(iBoxType);
        // z is forced to 0 so the stored start position and the spawn position lie in the same
        // plane.
        Pos.z = 0f;
        component.MyPos = Pos;
        component.MyPosToCreate = PosTo;
        component.iIndexLocal = _iIndex;
        float num2 = PosTo.y;
        float num3 = PosTo.x;
        num2 = (num2 - DataManager.fSpriteYResolution_Y) / DataManager.NowScale;
        num3 = (num3 - 0.5f) / DataManager.NowScale;
        num3 = 3.02f + num3;
        component.MyPosTo = new Vector3(num3 - DataManager.fSpriteXResolution_X, num2, PosTo.z);
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON || Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
        {
            component.iSpriteNumber = iSpriteNumber;
            component.iSpriteNumberSum = iSpriteNumber;
        }
        gameObject.transform.SetParent(this.Level_Parent.transform, false);
        gameObject.transform.localPosition = Pos;
        this.SpriteMove(gameObject, PosTo, idelay);
        component.isMoveing = false;
        return component;
    }

    /// <summary>
    /// Maps a key to its object category by the data table it comes from; keys from other tables
    /// give NONE.
    /// </summary>
    public ObjType getTargetObjType(string key)
    {
        dDataType dDataType = (dDataType)((int)Singleton<DataManager>.Instance.htDataCache[key]);
        if (dDataType == dDataType.dDataGameObj)
        {
            return ObjType.CANDY;
        }
        if (dDataType == dDataType.dDataGameBarrier)
        {
            return ObjType.BARRIER;
        }
        if (dDataType == dDataType.dDataIce)
        {
            return ObjType.ICE;
        }
        if (dDataType == dDataType.dDataGameTop)
        {
            return ObjType.TOP;
        }
        return ObjType.NONE;
    }

    /// <summary>
    /// Resets the boss's count and total to the new goal's value and updates its box and bubble for
    /// the new key.
    /// </summary>
    public void SetBox_Bubble(string iBoxType, int iSpriteNumber)
    {
        this.Sprite_boss.iSpriteNumber = iSpriteNumber;
        this.Sprite_boss.iSpriteNumberSum = iSpriteNumber;
        base.StartCoroutine(this.Sprite_boss.UpdateBoxAndBubble(iBoxType, iSpriteNumber));
    }

    /// <summary>
    /// Walks a figure to posTo with iTween at speed 6 in COMMON, 3 in WOLF and 2 in TIGER. The walk
    /// animation loops while it moves, and SpriteCallMove is sent to the figure when the move ends.
    /// </summary>
    public void SpriteMove(GameObject game, Vector3 posTo, float idelay)
    {
        float num = 6f;
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
        {
            num = 3f;
        }
        if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
        {
            num = 2f;
        }
        Hashtable hashtable = new Hashtable();
        hashtable.Add("speed", num);
        hashtable.Add("islocal", true);
        hashtable.Add("delay", idelay);
        hashtable.Add("position", posTo);
        hashtable.Add("oncomplete", "SpriteCallMove");
        hashtable.Add("EaseType", "linear");
        SkeletonAnimation component = game.GetComponent<SkeletonAnimation>();
        component.Initialize(true);
        component.state.SetAnimation(0, "walk", true);
        iTween.MoveTo(game, hashtable);
        float duration = 0.01f;
        Tweener t = ShortcutExtensions.DOScale(game.transform, game.transform.localScale, duration);
        TweenSettingsExtensions.SetDelay<Tweener>(t, idelay);
        TweenSettingsExtensions.OnComplete<Tweener>(t, delegate
        {
        });
    }

    /// <summary>
    /// The lose sequence only starts when no moves are left; bOpenBuySetupUI is cleared so this
    /// loss can open the buy or lose flow.
    /// </summary>
    public void PlayLoseAn(bool bcontinue = false)
    {
        if (LevelManager.iNowMove > 0)
        {
            return;
        }
        Debug.Log(" PlayLoseAn   " + bcontinue + "    " + DateTime.Now);
        this.bOpenBuySetupUI = false;
        base.StartCoroutine(this.IEPlayLoseAn(bcontinue));
    }

    /// <summary>
    /// Every 0.01 seconds, waits for the figures to settle before the loss is shown. It stops if
    /// moves come back, or if icons are still flying and the level is won. COMMON waits for every
    /// figure to show "static"; TIGER needs "static" and WOLF accepts "happy", "ready" or "static".
    /// With bcontinue the lose animation plays at once.
    /// </summary>
    private IEnumerator IEPlayLoseAn(bool bcontinue = false)
    {
        yield return new WaitForSeconds(0.01f);
        bool flag = true;
        while (flag)
        {
            yield return new WaitForSeconds(0.01f);
            if (LevelManager.iNowMove > 0)
            {
                yield break;
            }
            if (BaseUIAnimation.action.flyCount > 0)
            {
                if (PassLevel.isWinFlag)
                {
                    yield break;
                }
            }
            else if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
            {
                bool bstatic = true;
                for (int i = 0; i < this.lSprite_cow.Count; i++)
                {
                    Sprite_cow sprite_cow = this.lSprite_cow[i];
                    if (!bcontinue)
                    {
                        SkeletonAnimation skeletonAnimation = sprite_cow.GetComponent<SkeletonAnimation>();
                        if (skeletonAnimation.AnimationName != "static")
                        {
                            bstatic = false;
                        }
                    }
                    else
                    {
                        sprite_cow.PlayLoseAn(bcontinue);
                        flag = false;
                    }
                }
                if (!bcontinue && bstatic)
                {
                    flag = false;
                    this.OpenBuySetupUI();
                    for (int i = 0; i < this.lSprite_cow.Count; i++)
                    {
                        Sprite_cow sprite_cow = this.lSprite_cow[i];
                        sprite_cow.PlayLoseAn(bcontinue);
                    }
                }
            }
            else if (!bcontinue)
            {
                SkeletonAnimation skeletonAnimation2 = this.Sprite_boss.GetComponent<SkeletonAnimation>();
                if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER && skeletonAnimation2.AnimationName == "static")
                {
                    this.OpenBuySetupUI();
                    this.Sprite_boss.PlayLoseAn(bcontinue);
                    flag = false;
                }
                if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.WOLF)
                {
                    if (skeletonAnimation2.AnimationName == "happy" || skeletonAnimation2.AnimationName == "ready" || skeletonAnimation2.AnimationName == "static")
                    {
                        this.OpenBuySetupUI();
                        this.Sprite_boss.PlayLoseAn(bcontinue);
                        flag = false;
                    }
                }
            }
            else
            {
                this.Sprite_boss.PlayLoseAn(bcontinue);
                flag = false;
            }
        }
        yield break;
    }

    /// <summary>
    /// Runs once per loss and only with no moves left. If bBuySetup is set, it records the lose tip
    /// and stops the music; the isChina build clears bBuySetup, while others count it in
    /// bBuySetupOne. Otherwise it opens the Lose panel, and the isChina build first flags a sale if
    /// fewer than two losses are stored for the current date key.
    /// </summary>
    public void OpenBuySetupUI()
    {
        if (LevelManager.iNowMove > 0)
        {
            this.bOpenBuySetupUI = false;
            return;
        }
        if (this.bOpenBuySetupUI)
        {
            return;
        }
        this.bOpenBuySetupUI = true;
        if (Singleton<LevelManager>.Instance.bBuySetup)
        {
            if (InitGame.isChina)
            {
                Singleton<LevelManager>.Instance.bBuySetup = false;
            }
            else
            {
                Singleton<LevelManager>.Instance.bBuySetupOne++;
            }
            this.CheckLoseType();
            MusicController.Music.BG_Stop();
        }
        else if (InitGame.isChina)
        {
            string interNetTime = Util.getInterNetTime();
            if (Singleton<DataManager>.Instance.GetDBKey("ChinaLoseCount" + interNetTime, 0) < 2)
            {
                Singleton<DataManager>.Instance.bLoseOpenSale = true;
            }
            UI.Instance.OpenPanel(UIPanelType.Lose, null);
        }
        else
        {
            UI.Instance.OpenPanel(UIPanelType.Lose, null);
        }
    }

    /// <summary>
    /// Starts the lose animation check and opens the Lose panel one frame later.
    /// </summary>
    public void MoveLosePanel()
    {
        this.PlayLoseAn(false);
        base.StartCoroutine(this.IEMoveLosePanel());
    }

    private IEnumerator IEMoveLosePanel()
    {
        yield return null;
        UI.Instance.OpenPanel(UIPanelType.Lose, null);
    }

    /// <summary>
    /// Only with exactly one unfinished goal, and not in WOLF levels, stores that goal's remaining
    /// count and key for the lose tip, using the first unfinished NowTarget entry.
    /// </summary>
    public void CheckLoseType()
    {
        if (this.iAllTarget == 1 && Singleton<LevelManager>.Instance.levelTpye != LevelsType.WOLF)
        {
            Singleton<DataManager>.Instance.bLoseTip = true;
            for (int i = 0; i < this.NowTarget.Count; i++)
            {
                LevelManager.LevelObject levelObject = this.NowTarget[i];
                if (levelObject.value > 0)
                {
                    if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.COMMON)
                    {
                        Singleton<DataManager>.Instance.iLoseTipCount1 = levelObject.value;
                        Singleton<DataManager>.Instance.iLoseTipCount2 = levelObject.key;
                        return;
                    }
                    if (Singleton<LevelManager>.Instance.levelTpye == LevelsType.TIGER)
                    {
                        Singleton<DataManager>.Instance.iLoseTipCount1 = levelObject.value;
                        Singleton<DataManager>.Instance.iLoseTipCount2 = levelObject.key;
                        return;
                    }
                }
            }
        }
    }
}
