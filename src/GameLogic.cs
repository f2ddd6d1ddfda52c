/*
 * Sets up a puzzle board, turns swipes into swaps between neighbouring pieces, and reports removed
 * pieces for targets and challenges. Start loads level data if needed, then builds the grid, tops,
 * candies, corners and effects in order, and raises GameReday last. Each frame, Update reads input
 * only while no visible piece is moving, waiting, being removed or shaking. At most every 0.05 s
 * it then runs DropController's drop-and-spawn followed by RemoveControlle's removal check.
 * CandySelecter keeps Pointer, Selected and ishold across frames for the whole press, and an
 * accepted swap spends one move.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class GameLogic : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake; the last instance to wake wins, and CandySelecter reads its own
    /// mGameState back through it.
    /// </summary>
    public static GameLogic action;
    /// <summary>
    /// Set to true when a swap passes RuleChecker; nothing in this class sets it back.
    /// </summary>
    public bool isUserMove = false;
    public bool GameReday = false;
    /// <summary>
    /// Latches once Resolution.resolution exists, so setScale runs only once.
    /// </summary>
    public bool isSetScale = false;

    /// <summary>
    /// Set after an accepted swap so further dragging in the same press cannot pick another
    /// neighbour; cleared only on release.
    /// </summary>
    private bool ishold = false;

    /// <summary>
    /// This class only reads isTouch and isChange: input needs isTouch true and isChange false.
    /// </summary>
    public bool isTouch;
    public bool isChange;

    /// <summary>
    /// 目標點
    /// </summary>
    private GameObject Pointer;
    /// <summary>
    /// 點選到的
    /// </summary>
    private GameObject Selected;

    public Component mainCameraS;
    public GameState mGameState;

    void Awake()
    {
        action = this;
    }

    private System.Collections.IEnumerator Start()
    {
        GameController.Instance.IsEditor = false;
        if (!DataManager.isLocalDataLeve)
        {
            // isNetLoadOver is cleared before the load is requested, and the frame wait below runs
            // either way.
            LevelManager.isNetLoadOver = false;
            Singleton<LevelManager>.Instance.LoadLevelData(false, string.Empty);
        }
        yield return new WaitForEndOfFrame();

        Singleton<SceneManager>.Instance.InitSceneInfo();
        GribSpawner.spawn.GribInit();

        // CandyInit is called again while it returns true, at most 1000 times, so a spawner that
        // keeps asking for another pass cannot stall Start.
        int iCreateCount = 1000;
        TopSpawner.spawn.TopInit();
        while (CandySpawner.spawn.CandyInit() && iCreateCount > 0)
        {
            iCreateCount--;
        }
        // Corners are built only after the grid, the tops and the candies exist.
        GribSpawner.spawn.CornerInit();

        EffectSpawner.spawn.EffectInit();

        // Raised only after every spawner has initialised.
        GameReday = true;
    }

    void Update()
    {
        if (Resolution.resolution != null && !isSetScale)
        {
            isSetScale = true;
            Resolution.resolution.setScale();
        }

        // The array is indexed [row, column], so j runs over height and i over width. A single
        // busy cell, or an active wolf skill with any candy on the board, blocks input for the
        // whole frame.
        bool checkCandy = true;
        if (CandySpawner.spawn && CandySpawner.spawn.CandyObjArray != null)
        {
            for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
            {
                for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
                {
                    if (CandySpawner.spawn.CandyObjArray[j, i])
                    {
                        //轉場時
                        if (CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.MOVE
                            || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.MOVING
                            || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.REMOVING
                            || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.WAIT
                            || CandySpawner.spawn.CandyObjArray[j, i].candy.State == CandyState.WAITREMOVE
                            || CandySpawner.spawn.CandyObjArray[j, i].candyObjAnim.IsHighShaking
                            || CandySpawner.spawn.CandyObjArray[j, i].candyObjAnim.IsFouronShaking
                            || PassLevel.action.isWolfSkill)
                        {
                            checkCandy = false;
                        }
                    }
                }
            }
        }
        else
        {
            // With no spawner or no candy array there is no input this frame.
            checkCandy = false;
        }


        if (checkCandy)
        {
            CandySelecter();
        }

        if (PassLevel.action == null)
            return;
        if (PassLevel.action.isRestChange)
            return;

        // The throttle gates only drop and removal; input above is still read every frame.
        if (!DelayUpdata())
            return;

        if (DropController.Controlle && CandySpawner.spawn != null && CandySpawner.spawn.CandyObjArray != null)
        {
            // Drop and spawn run before the removal check in the same tick.
            DropController.Controlle.DropAndSpawn();
        }

        // In debug or panda mode pieces still drop, but CheckRemove is skipped.
        if (DataManager.isPlayDebug)
            return;
        if (DataManager.isPanda)
            return;
        if (PassLevel.action && PassLevel.action.isRestChange)
            return;

        if (RemoveControlle.Controlle && CandySpawner.spawn != null && CandySpawner.spawn.CandyObjArray != null)
        {
            RemoveControlle.Controlle.CheckRemove();
        }
    }

    private float checkTime = 0;
    /// <summary>
    /// Returns true at most once per 0.05 s of Time.time and moves checkTime forward each time it
    /// does. Example: checkTime 1.00 gives false at 1.03, and true at 1.06, which sets checkTime to
    /// 1.06. Every caller shares this one timer.
    /// </summary>
    public bool DelayUpdata()
    {
        if ((Time.time - checkTime) < 0.05f)
            return false;

        checkTime = Time.time;

        return true;
    }
    /// <summary>
    /// Finger positions are screen pixels from Input.mousePosition; the move distances are absolute
    /// per-axis differences.
    /// </summary>
    private Vector3 startFingerPos;
    private Vector3 nowFingerPos;
    private float xMoveDistance;
    private float yMoveDistance;
    /// <summary>
    /// 玩家選擇
    /// </summary>
    private void CandySelecter()
    {
        // Any open UI, an unstarted or won level, a running skill or transfer, a non-normal game
        // state or a failed CheckStartMove ends input for this frame without touching the press
        // state.
        if (UI.Instance.GetUICount() > 0)
            return;

        if (!PassLevel.isLevelStart)
            return;
        if (PassLevel.isWinFlag)
            return;
        if (Singleton<DataManager>.Instance.bplayGameSkill)
            return;
        if (DataManager.bSkillIng)
            return;
        if (!isTouch)
            return;
        if (isChange)
            return;
        if (!PassLevel.isLevelSwitch)
            return;
        if (SkillLevel.action.bskill_spoon_Switch)
            return;
        if (DropController.Controlle.isUserTransfer)
            return;
        if (Singleton<DataManager>.Instance.bGameingOpenUI)
            return;
        if (action.mGameState != GameState.GS_NORAMAL)
            return;

        if (PassLevel.action.isRestChange)
            return;
        if (DropController.Controlle.nowUserTransfer)
            return;
        if (!PassLevel.action.CheckStartMove())
            return;

        if (Input.GetMouseButton(0))
        {

            // Pointer is null at the start of a press, and again after a pick was rejected. The
            // pick is then retried every frame at the current finger position.
            if(Pointer == null)
            {
                //偷偷增加检测 
                for (int i = 0; i < Singleton<LevelManager>.Instance.GribVisibleSize.width; i++)
                {
                    for (int j = 0; j < Singleton<LevelManager>.Instance.GribVisibleSize.height; j++)
                    {
                        // A candy with isUseQP anywhere on the board blocks picking for the frame.
                        if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].isUseQP)
                        {
                            return; ;
                        }
                    }
                }
                Pointer = CandySpawner.spawn.CandyTouchChecker(Input.mousePosition);
                if (Pointer)
                {
                    CandyObj onHitBlock = Pointer.GetComponent<CandyObj>();

                    if (onHitBlock == null)
                    {
                        return;
                    }

                    // A pressed piece is kept only if its dDataGameObj "move" entry is "Y", its
                    // state is NORMAL, and any top on its cell has "downmove" set to "Y".
                    if (Singleton<DataManager>.Instance.dDataGameObj[onHitBlock.candy.Key]["move"] != "Y")
                    {
                        Pointer = null;
                    }

                    if (onHitBlock.candy.State != CandyState.NORMAL)
                    {
                        Pointer = null;
                    }

                    if (TopSpawner.spawn.TopObjArray[(int)onHitBlock.candy.Position.x, (int)onHitBlock.candy.Position.y])
                    {
                        TopObj _top = TopSpawner.spawn.TopObjArray[(int)onHitBlock.candy.Position.x, (int)onHitBlock.candy.Position.y];
                        if (Singleton<DataManager>.Instance.dDataGameTop[_top.top.Key]["downmove"] != "Y")
                        {
                            Pointer = null;
                        }
                    }
                }

                // Recorded on every frame with no Pointer, so swipe distance is measured from
                // where a valid pick finally happened.
                startFingerPos = Input.mousePosition;
            }
            if (Pointer != null && Selected == null && !ishold)
            {
                //開始拉找尋 週遭的 地點 放入 Selected
                nowFingerPos = Input.mousePosition;

                xMoveDistance = Mathf.Abs(nowFingerPos.x - startFingerPos.x);
                yMoveDistance = Mathf.Abs(nowFingerPos.y - startFingerPos.y);
                CandyObj onHitBlock = Pointer.GetComponent<CandyObj>();


                if (onHitBlock == null)
                {
                    return;
                }

                bool empty_down = false;
                bool empty_up = false;
                bool empty_left = false;
                bool empty_right = false;

                // The larger axis decides the direction, and it must exceed 40 px. Example: dx =
                // +50, dy = 20 picks right, so GetSelectObj(row 0, col +1). With dx = 30 nothing
                // is chosen yet. Up is row +1 because Position.x is the row and Position.y the
                // column.
                if (xMoveDistance > yMoveDistance)
                {
                    if (nowFingerPos.x - startFingerPos.x > 40f)//右
                    {
                        GetSelectObj(onHitBlock, 0, 1);
                        empty_right = true;
                    }
                    else if (nowFingerPos.x - startFingerPos.x < -40f)//左
                    {
                        GetSelectObj(onHitBlock, 0, -1);
                        empty_left = true;
                    }

                }
                else
                {
                    if (nowFingerPos.y - startFingerPos.y > 40f)//上
                    {
                        GetSelectObj(onHitBlock, 1, 0);
                        empty_up = true;
                    }
                    else if (nowFingerPos.y - startFingerPos.y < -40f)//下
                    {
                        GetSelectObj(onHitBlock, -1, 0);
                        empty_down = true;
                    }
                }

                if (Selected)
                {
                    // Selected gets the same move and downmove checks, but its state is not
                    // checked.
                    CandyObj _onHitBlock = Selected.GetComponent<CandyObj>();

                    if (_onHitBlock == null)
                    {
                        return;
                    }

                    if (Singleton<DataManager>.Instance.dDataGameObj[_onHitBlock.candy.Key]["move"] != "Y")
                    {
                        Selected = null;

                    }

                    if (TopSpawner.spawn.TopObjArray[(int)_onHitBlock.candy.Position.x, (int)_onHitBlock.candy.Position.y])
                    {
                        TopObj _top = TopSpawner.spawn.TopObjArray[(int)_onHitBlock.candy.Position.x, (int)_onHitBlock.candy.Position.y];
                        if (Singleton<DataManager>.Instance.dDataGameTop[_top.top.Key]["downmove"] != "Y")
                        {
                            Selected = null;
                        }
                    }

                    // Walls come in opposite pairs: top1 and top2, top3 and top4. A move is
                    // blocked by the wall on the source's leaving side or on the target's entering
                    // side. SetBackAnimation2 plays a bounce with code 1 up, 2 down, 3 left or 4
                    // right. Pointer and ishold are left as they are, so the drag can still pick
                    // again this press.
                    if (empty_up)
                    {
                        TopObj ff = TopSpawner.spawn.TopObjArray[(int)onHitBlock.candy.Position.x, (int)onHitBlock.candy.Position.y];
                        if (ff && ff.top1)
                        {
                            Selected = null;
                            onHitBlock.SetBackAnimation2(1);
                        }

                        TopObj _ff = TopSpawner.spawn.TopObjArray[(int)_onHitBlock.candy.Position.x, (int)_onHitBlock.candy.Position.y];
                        if (_ff && _ff.top2)
                        {
                            Selected = null;
                            onHitBlock.SetBackAnimation2(1);


                        }

                    }

                    if (empty_down)
                    {
                        TopObj ff = TopSpawner.spawn.TopObjArray[(int)onHitBlock.candy.Position.x, (int)onHitBlock.candy.Position.y];
                        if (ff && ff.top2)
                        {
                            Selected = null;
                            onHitBlock.SetBackAnimation2(2);


                        }

                        TopObj _ff = TopSpawner.spawn.TopObjArray[(int)_onHitBlock.candy.Position.x, (int)_onHitBlock.candy.Position.y];
                        if (_ff && _ff.top1)
                        {
                            Selected = null;
                            onHitBlock.SetBackAnimation2(2);

                        }

                    }

                    if (empty_left)
                    {
                        TopObj ff = TopSpawner.spawn.TopObjArray[(int)onHitBlock.candy.Position.x, (int)onHitBlock.candy.Position.y];
                        if (ff && ff.top3)
                        {
                            Selected = null;
                            onHitBlock.SetBackAnimation2(3);

                        }

                        TopObj _ff = TopSpawner.spawn.TopObjArray[(int)_onHitBlock.candy.Position.x, (int)_onHitBlock.candy.Position.y];
                        if (_ff && _ff.top4)
                        {
                            Selected = null;
                            onHitBlock.SetBackAnimation2(3);

                        }

                    }

                    if (empty_right)
                    {
                        TopObj ff = TopSpawner.spawn.TopObjArray[(int)onHitBlock.candy.Position.x, (int)onHitBlock.candy.Position.y];
                        if (ff && ff.top4)
                        {
                            Selected = null;
                            onHitBlock.SetBackAnimation2(4);

                        }

                        TopObj _ff = TopSpawner.spawn.TopObjArray[(int)_onHitBlock.candy.Position.x, (int)_onHitBlock.candy.Position.y];
                        if (_ff && _ff.top3)
                        {
                            Selected = null;
                            onHitBlock.SetBackAnimation2(4);

                        }

                    }

                }

                if (Selected)
                {
                    // While a guide is open, swaps are allowed only when isguideCandyContr is 1.
                    if (Guide.action.isguideCandyContr != 1 && Guide.action.isOpenGuide)
                    {
                        return;
                    }

                    if (Guide.action.isguideCandyContr == 1 && Guide.action.isOpenGuide)
                    {
                        CandyObj _onHitBlock = Pointer.GetComponent<CandyObj>();
                        CandyObj _NowCandy1 = Selected.GetComponent<CandyObj>();

                        // Both cells must hold a GuideObj entry that parses to 2. GuideIE starts
                        // before the distance and rule checks, so the guide step advances on any
                        // such drag.
                        if (int.Parse(Guide.action.GuideObj[(int)_onHitBlock.candy.Position.x, (int)_onHitBlock.candy.Position.y]) != 2)
                            return;
                        if (int.Parse(Guide.action.GuideObj[(int)_NowCandy1.candy.Position.x, (int)_NowCandy1.candy.Position.y]) != 2)
                            return;

                        GuideIE();
                    }

                    if (CandySpawner.spawn.DistanceChecker(Pointer, Selected))//計算兩個物件是否有再交換的距離裡面
                    {
                        // When no moves are left the count is clamped to 0 and the swap is
                        // dropped.
                        if (LevelManager.iNowMove <= 0)
                        {
                            LevelManager.iNowMove = 0;
                            return;
                        }

                        // The first swap in panda mode sets iPandaCount from 0 to 1. The next swap
                        // finds 1, sets it to 2, ends panda mode, closes the frozen background and
                        // resets the panda score. Once at 2 the count stays there.
                        if (DataManager.isPanda)
                        {
                            DataManager.NowPanda = false;
                            if (DataManager.iPandaCount == 1)
                            {
                                DataManager.iPandaCount = 2;
                                DataManager.isPanda = false;
                                GameUI.action.CloseBgFrozen(true);
                                pandaSkill.action.ResetScore();
                            }
                            if (DataManager.iPandaCount != 2)
                                DataManager.iPandaCount = 1;
                        }

                        CandyObj pointerBlock = Pointer.GetComponent<CandyObj>();
                        CandyObj onHitBlock1 = Selected.GetComponent<CandyObj>();
                        // Tips are hidden before RuleChecker runs, so they go even when the swap
                        // is rejected.
                        if (pointerBlock)
                            pointerBlock.HideTips();
                        if (onHitBlock1)
                            onHitBlock1.HideTips();

                        // Only a swap that RuleChecker accepts spends a move and counts toward
                        // iMoveCount.
                        bool _checkChang = CandySpawner.spawn.RuleChecker(Pointer, Selected);


                        if (_checkChang)
                        {
                            //當輪練處暫停檢測
                            PassLevel.action.ResetNowbCheckTipTime();

                            ishold = true;

                            LevelManager.iNowMove--;
                            GamePanelUI.action.SetMovesView(LevelManager.iNowMove, 0.68f);
                            if (Singleton<LevelManager>.Instance.bPowerFlag)
                            {
                                Singleton<LevelManager>.Instance.bPowerFlag = false;
                            }

                            PassLevel.iMoveCount++;

                            isUserMove = true;

                            // The sound level and CalcScore._iCombo go back to 1 at the start of
                            // each accepted move, so the combo chain restarts.
                            SoundController.iSonudLv = 1;
                            CalcScore._iCombo = 1;
                        }
                    }

                }
            }


        }
        else
        {
            // Releasing the button clears the whole press state, so the next press starts fresh.
            ishold = false;
            Pointer = null;
            Selected = null;

        }
    }

    public void GuideIE()
    {
        StartCoroutine(IEGuideIE());
    }

    /// <summary>
    /// Polls for Guide.action every 0.01 s and starts NextGuide once it is found. After 11 polls
    /// without it, the coroutine gives up.
    /// </summary>
    IEnumerator IEGuideIE()
    {
     
        yield return new WaitForSeconds(0.0001f);
        int IndexCount=0;
        bool It = true;
        while (It)
        {
            yield return new WaitForSeconds(0.01f);
            if (Guide.action)
            {
                StartCoroutine(Guide.action.NextGuide());
                It = false;
            }
            IndexCount++;
            if (IndexCount > 10)
                It = false;
        }
    }

    /// <summary>
    /// Targets the cell at row + row and column + col. The row must fall within height and the
    /// column within width. An off-board or empty target clears both Pointer and Selected, so the
    /// next frame re-picks under the finger. Example: a piece at row 0 dragged down gives row -1,
    /// and both are cleared.
    /// </summary>
    public void GetSelectObj(CandyObj _candy, int row, int col)
    {
        if (_candy.candy.Position.y + col < Singleton<LevelManager>.Instance.GribVisibleSize.width && _candy.candy.Position.y + col >= 0 &&
            //1代表上
            _candy.candy.Position.x + row < Singleton<LevelManager>.Instance.GribVisibleSize.height && _candy.candy.Position.x + row >= 0)
        {

            if (CandySpawner.spawn.CandyObjArray[(int)_candy.candy.Position.x + row, (int)_candy.candy.Position.y + col])
            {
                Selected = CandySpawner.spawn.CandyObjArray[(int)_candy.candy.Position.x + row, (int)_candy.candy.Position.y + col].gameObject;
            }
            else
            {
                Pointer = null;
                Selected = null;
            }

        }
        else
        {

            Pointer = null;
            Selected = null;
        }
    }

    /// <summary>
    /// play.
    /// 刪除遊戲中的物品
    /// </summary>
    public void removeObj(ObjType objType, GameObject gameObje, float dTime = 0, string key = "")
    {


        // Each case reports the piece's cell and key to PassLevel.RemoveTarget with a 0.1 f
        // argument; only candies pass a real position and object.
        switch (objType)
        {
            case ObjType.CANDY:
                Vector3 nowPos = gameObje.transform.localPosition;
                CandyObj candyclick = gameObje.GetComponent<CandyObj>();

                // isFly is set before reporting, so a candy is reported and counted once even if
                // removal is requested again.
                if (candyclick.isFly)
                    return;
                candyclick.isFly = true;



                // A non-empty key replaces the candy's key first, so RemoveTarget and killCandyLog
                // both see the new key.
                if (key != string.Empty)
                {
                    candyclick.candy.Key = key;

                }
                PassLevel.action.RemoveTarget(nowPos, (int)candyclick.candy.Position.x,
                    (int)candyclick.candy.Position.y, candyclick.candy.Key, gameObje, 0.1f);
                killCandyLog(candyclick.candy.Key, objType);

                break;

            case ObjType.BARRIER:
                BarrierObj repair = gameObje.GetComponent<BarrierObj>();

                if (repair.isFly)
                    return;



                // isFly is set, and killbg counted, only for key "CO1"; other barriers are
                // reported each time this is called.
                if (repair.barrier.Key == "CO1")
                {
                    repair.isFly = true;
                    Singleton<DataManager>.Instance.SetChallenge("killbg", 1);
                }

                Vector3 nowPos_1 = new Vector3(0, 0, 0);
                PassLevel.action.RemoveTarget(nowPos_1, (int)repair.barrier.Position.x,
                    (int)repair.barrier.Position.y, repair.barrier.Key, null, 0.1f);

                break;
            case ObjType.TOP:
                Vector3 nowPos_2 = new Vector3(0, 0, 0);
                // The Top component is read straight from the object, and a zero position is
                // passed.
                Top top_1 = gameObje.GetComponent<Top>();
                PassLevel.action.RemoveTarget(nowPos_2, (int)top_1.Position.x,
                    (int)top_1.Position.y, top_1.Key, null, 0.1f);
                break;

            case ObjType.ICE:
                if (gameObje == null)
                {
                }
                else
                {
                    IceCreamObj ice_repair = gameObje.GetComponent<IceCreamObj>();
                    Vector3 nowPos2 = new Vector3(ice_repair.ice.Position.x, ice_repair.ice.Position.y);
                    Vector3 nowPos3 = new Vector3(0, 0, 0);

                    // Position and key are read from the component; Unity's Destroy takes effect
                    // at the end of the frame, so the later ice_repair.ice.Key read still works.
                    Destroy(gameObje);
                    PassLevel.action.RemoveTarget(nowPos3, (int)nowPos2.x,
                        (int)nowPos2.y, ice_repair.ice.Key, null, 0.1f);
                    Singleton<DataManager>.Instance.SetChallenge("killxg", 1);
                }
                break;

        }

    }
    /// <summary>
    /// 獲得音樂計時  哦点就没有含秒  需要用到转化  
    /// </summary>
    /// <returns></returns>
    public static int GetAudioNowTime()
    {
        // Parses the 12-hour clock as an int: 02:15:30.250 gives "021530250", which is 21530250.
        // The largest value, 125959999, fits in Int32. The value falls back after 12:59:59.999 and
        // repeats every 12 hours.
        string _tString1 = System.DateTime.Now.ToString("hhmmssfff");
        int _tInt1 = System.Int32.Parse(_tString1);
        return _tInt1;
    }
    void killCandyLog(string key, ObjType ObjType_)
    {
        // Keys "D", "A" and "B" must match exactly, and each bumps its own challenge by 1. Any key
        // containing "CHO" anywhere bumps killqkl.
        if (key == "D")
        {
            Singleton<DataManager>.Instance.SetChallenge("killlv", 1);
        }

        if (key == "A")
        {

            Singleton<DataManager>.Instance.SetChallenge("killhong", 1);
        }

        if (key == "B")
        {

            Singleton<DataManager>.Instance.SetChallenge("killhuang", 1);
        }
        if (key.LastIndexOf("CHO") >= 0)
        {

            Singleton<DataManager>.Instance.SetChallenge("killqkl", 1);
        }



    }
}
