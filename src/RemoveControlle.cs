/*
 * Runs the board's match step and its move-hint search. _CheckRemove waits until no piece is busy
 * and no top is jumping or locked, then calls Check. Check runs three sweeps in order:
 * CheckCreateSkillAndRemove flood-fills each same-type group and marks members REMOVE or a single
 * winner CHANGE, Remove applies those marks, and shouji runs on every piece. Afterwards
 * CheckStalemateGoIEnumerator tries a chain of pattern searches, each returning a dictionary from
 * board cell to swipe direction, and requests a reshuffle when no swap makes a run. All methods
 * share the spawner grids, indexed [row, col] with row bounded by the visible height and column by
 * the width, and the per-pass piece flags isCheck and isProtect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class RemoveControlle : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake and used by the other methods through Controlle. A later Awake
    /// overwrites it, so the scene should hold one instance. Every method here also reaches the
    /// board through CandySpawner.spawn, TopSpawner.spawn and LevelManager.Instance, so those must
    /// exist first.
    /// </summary>
    public static RemoveControlle Controlle;
    /// <summary>
    /// Counter used by GetCandyType for cells that cannot match. Each call returns the current
    /// value and then increments it, so two such cells never compare equal. Example: three
    /// empty-cell lookups starting from 100 return 100, 101 and 102 and leave the counter at 103.
    /// It is never reset in this class.
    /// </summary>
    public static int CandyCoungIndex = 100;

    public float DELAY = 0.2f;

    public float time;
    /// <summary>
    /// When true, Check returns at once or stops scanning, and _CheckRemove skips both Check and
    /// the dead-board test. This class only reads it.
    /// </summary>
    public bool isChange;
    /// <summary>
    /// Gates every spreading step in _checkAction. With it false, that method still makes tops jump
    /// and calls ChangeColorCandy, but no GD, GD2 or GDFSQ piece acts.
    /// </summary>
    public bool isJelly;
    /// <summary>
    /// Reset to 0 by _CheckRemove whenever touch stays disabled after a pass.
    /// </summary>
    public static int CheckCheckStalemateGoIEnumerator;
    /// <summary>
    /// Output of checkAddDangao: 1 when the goal still needs DG pieces and none is on the board, 0
    /// when two or more are present, and unchanged otherwise.
    /// </summary>
    public int addDangao;

    public void Awake()
    {
        Controlle = this;
    }

    /// <summary>
    /// Runs one matching pass seeded from a single piece. Remove then applies every REMOVE or
    /// CHANGE mark on the whole board, not only this group. Nothing happens when
    /// DataManager.isPlayDebug or DataManager.isPanda is set.
    /// </summary>
    public void CheckObj(CandyObj mObj)
    {
        if (DataManager.isPlayDebug)
        {
            return;
        }
        if (DataManager.isPanda)
        {
            return;
        }
        // Resetting State and isCheck is required because CheckCreateSkillAndRemove returns at
        // once for a piece that is not NONE or is already marked as grouped.
        mObj.candy.State = CandyState.NONE;
        mObj.candy.isCheck = false;
        //如果有四边的消除 则先处理四边豆子的生成  如五子  田子
        CheckCreateSkillAndRemove(mObj);
        //要 先处理是被 消除技能碰撞帅碰撞后消除的问题
        for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
        {
            for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
            {
                // Board arrays are indexed [row, col]. row stays below the visible height and col
                // below the width, which is the same convention every bounds check in this class
                // uses.
                CandyObj mObjCheck = CandySpawner.spawn.CandyObjArray[row, col];
                if (!mObjCheck)
                {
                    continue;
                }
                // Remove acts only on CHANGE or REMOVE states, so sweeping the whole board leaves
                // idle pieces untouched and also applies marks left earlier.
                Remove(mObjCheck);
            }
        }
        for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
        {
            for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
            {

                TopObj objTop = TopSpawner.spawn.TopObjArray[row, col];
                if (objTop != null)
                {
                    // The isRemoveSZ flags and xzlock are cleared on every top after the pass,
                    // exactly as at the end of Check, so the next pass starts with them false.
                    objTop.isRemoveSZ = false;
                    objTop.isRemoveSZ2 = false;
                    objTop.isRemoveSZ3 = false;
                    objTop.isRemoveSZ4 = false;
                    objTop.isRemoveSZ5 = false;
                    objTop.xzlock = false;
                }
            }
        }
    }
    /// <summary>
    /// Looks for a move to hint. It tries searches from most to least valued and keeps the first
    /// non-empty result; each result maps cells to swipe directions, with NONE for cells that stay
    /// put. With bshuffle true it only decides whether the board is dead and requests a reshuffle,
    /// and it never shows tips. It returns silently after a win, when hints are off outside a shuffle test, while
    /// SkillLevel.action.bskill_spoon, DataManager.isPanda or PassLevel.action.isRestChange is set,
    /// or before the candy grid exists.
    /// </summary>
    public void CheckStalemateGoIEnumerator(bool bshuffle = false)
    {
       
        // Any top with isJump set, or in the next scan isRemove, ends the method before any
        // search, so neither a tip nor a reshuffle happens until those flags clear.
        for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
        {
            for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
            {
                if (TopSpawner.spawn.TopObjArray[row, col] && TopSpawner.spawn.TopObjArray[row, col].isJump == true)
                {
                    return;
                }
            }
        }
        for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
        {
            for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
            {
                if (TopSpawner.spawn.TopObjArray[row, col] && TopSpawner.spawn.TopObjArray[row, col].isRemove == true)
                {
                    return;
                }
            }
        }

        if (PassLevel.isWinFlag)
        {
            return;
        }
        if (Singleton<DataManager>.Instance.bRemindSwitch == false && bshuffle == false)
        {
            return;
        }
        if (SkillLevel.action.bskill_spoon || DataManager.isPanda)
        {
            return;
        }
        if (PassLevel.action.isRestChange)
        {
            return;
        }
        if (CandySpawner.spawn.CandyObjArray == null)
        {
            return;
        }
        // bResult starts empty, so if every search below fails the final loop shows no tips.
        Dictionary<Vector2, OrientationType> bResult = new Dictionary<Vector2, OrientationType>();
        //先判断是否有技能碰撞技能的提示
        Dictionary<Vector2, OrientationType> dResult_TipSkillToSkill = CheckStalemateTipSkillToSkill_Precedence();
        // Swapping two specials into each other ranks first. That search returns the pair with the
        // largest summed skill value, or null.
        if (dResult_TipSkillToSkill != null && dResult_TipSkillToSkill.Count >= 1)
        {
            bResult = dResult_TipSkillToSkill;
        }
        else
        {
            // Second in rank is swapping a piece whose skill value is 17 with any neighbour that
            // qualifies, from CheckSkillForCai.
            Dictionary<Vector2, OrientationType> dResult5 = CheckSkillForCai();
            if (dResult5 != null && dResult5.Count >= 1)
            {
                bResult = dResult5;
            }
            else
            {
                //更换规则前先判断以前方法里是否有可提示的
                dResult_TipSkillToSkill = CheckStalemate();
                // The plain CheckStalemate result serves as a liveness test: it holds three cells
                // when some swap makes a run and is null when none does. The loop counts how many
                // of those cells have specialtype 100.
                int nTargetCandyCount = 0;
                //是由条件清除的不一定必须需要提示二个技能 如果清除提示只有100的豆子
                if (dResult_TipSkillToSkill != null)
                {
                    for (int i = 0; i < dResult_TipSkillToSkill.Count; i++)
                    {
                        Vector2 target = dResult_TipSkillToSkill.Keys.ToArray()[i];
                        CandyObj mObj = CandySpawner.spawn.CandyObjArray[(int)target.x, (int)target.y];
                        // An empty specialtype is skipped before int.Parse, which would throw on
                        // it. The lookup indexes dDataGameObj by the piece key, so the cell at
                        // each hinted position must hold a piece.
                        if (Singleton<DataManager>.Instance.dDataGameObj[mObj.candy.Key]["specialtype"] != string.Empty)
                        {
                            int typeSpecial = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[mObj.candy.Key]["specialtype"]);
                            if (typeSpecial == 100)
                            {
                                nTargetCandyCount++;
                            }
                        }
                    }
                }
                // If every found cell has specialtype 100, the result is emptied. Example: three
                // cells all with value 100 give a count of 3, equal to Count 3, so Clear leaves
                // zero entries.
                if (dResult_TipSkillToSkill != null && dResult_TipSkillToSkill.Count == nTargetCandyCount)
                {
                    dResult_TipSkillToSkill.Clear();
                }
                // A reshuffle is requested on null, meaning no swap makes a run, or on exactly one
                // entry, which is the shape of the (0, 0) marker CheckStalemate returns after a
                // win. An emptied dictionary has Count 0 and goes on to the finer searches.
                if (dResult_TipSkillToSkill == null || dResult_TipSkillToSkill.Count == 1)
                {
                    //这里改为全局重算 就不用做任何提示了
                    if (Controlle.CheckShuffle())
                    {
                        // CheckShuffle always returns true, so this branch always calls
                        // PassLevel.action.StartCheckStalemate(true) and then returns without
                        // tips.
                        PassLevel.action.StartCheckStalemate(true);
                    }
                    return;
                }
                // The finer searches run only when tips will be shown. With bshuffle true the
                // liveness test was all that was needed.
                if (bshuffle == false)
                {
                    // Order from here is: a run that includes a special piece, then a move that
                    // builds a new special (five, T, L, four in a column, four in a row), then a
                    // run touching a lock, then one beside a hintRemove piece, then one whose
                    // mover is a goal piece, and finally any run.
                    Dictionary<Vector2, OrientationType> dResult_ReleaseSkill_Precedence = CheckStalemateTipReleaseSkill_Precedence();
                    if (dResult_ReleaseSkill_Precedence != null && dResult_ReleaseSkill_Precedence.Count >= 1)
                    {
                        bResult = dResult_ReleaseSkill_Precedence;
                    }
                    else
                    {
                        Dictionary<Vector2, OrientationType> dResult_CreateSkill_Precedence = CheckStalemateTipCreateSkill_Precedence();
                        if (dResult_CreateSkill_Precedence != null && dResult_CreateSkill_Precedence.Count >= 1)
                        {
                            bResult = dResult_CreateSkill_Precedence;
                        }
                        else
                        {
                            // isLock true keeps only pairs in which one cell has a lock top, so a
                            // run involving a lock is preferred over a plain one.
                            Dictionary<Vector2, OrientationType> dResult = CheckStalemate(true);
                            if (dResult != null && dResult.Count >= 1)
                            {
                                bResult = dResult;
                            }
                            else
                            {
                                // bBarrier keeps only runs where the landing cell or a pair member
                                // has an orthogonal neighbour whose data marks hintRemove.
                                Dictionary<Vector2, OrientationType> dResult3 = CheckStalemate(false, false, true);
                                if (dResult3 != null && dResult3.Count >= 1)
                                {
                                    bResult = dResult3;
                                }
                                else
                                {
                                    // isTask keeps only runs whose mover has CandyType 6 or lower
                                    // and counts toward PassLevel's targets.
                                    Dictionary<Vector2, OrientationType> dResult2 = CheckStalemate(false, true);
                                    if (dResult2 != null && dResult2.Count >= 1)
                                    {
                                        bResult = dResult2;
                                    }
                                    else
                                    {
                                        // This repeats the liveness call with no filter, so it
                                        // finds the first run in scan order.
                                        Dictionary<Vector2, OrientationType> dResult4 = CheckStalemate();
                                        if (dResult4 != null && dResult4.Count >= 1)
                                        {
                                            bResult = dResult4;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        if (Singleton<DataManager>.Instance.bRemindSwitch == false)
        {
            return;
        }
        if (bshuffle)
        {
            return;
        }
        // Every cell of the chosen hint is passed to EffectSpawner.spawn.CandyTip with its
        // direction, both the NONE cells and the one mover.
        for (int i = 0; i < bResult.Keys.Count; i++)
        {
            Vector2 pos = bResult.Keys.ToArray()[i];
            //判断bResult[target]的值是不是某个方向 
            Vector2 target = pos;
            OrientationType _OrientationType = bResult[pos];
            // Keys store (row, col) as floats in a Vector2. Casting back with (int) recovers the
            // whole-number indices.
            CandyObj mObj = CandySpawner.spawn.CandyObjArray[(int)target.x, (int)target.y];
            EffectSpawner.spawn.CandyTip(mObj, _OrientationType);
        }
    }
    /// <summary>
    /// Public entry that only forwards to _CheckRemove.
    /// </summary>
    public void CheckRemove()
    {
        _CheckRemove();
    }

    /// <summary>
    /// Runs one settle step of the board. A piece in MOVE, MOVING, REMOVING, WAIT or WAITREMOVE, a
    /// shaking piece, or an active wolf skill suppresses the dead-board check and disables touch. A
    /// top that is jumping or has LockTop set suppresses the whole step. When the step runs, it
    /// clears isCheck, matches the board through Check, tests for a dead board without tips, walks
    /// chains from topQ tops, and finally drops every isProtect flag.
    /// </summary>
    public void _CheckRemove()
    {
        // canCheck becomes true only when the candy grid exists, so a null grid skips everything
        // below.
        bool canCheck = false;
        bool bCheckStalemate = true;

        if (CandySpawner.spawn.CandyObjArray != null)
        {
            canCheck = true;
            for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
            {
                for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
                {
                    if (CandySpawner.spawn.CandyObjArray[row, col])
                    {
                        if (CandySpawner.spawn.CandyObjArray[row, col].candy.State == CandyState.MOVE
                        || CandySpawner.spawn.CandyObjArray[row, col].candy.State == CandyState.MOVING
                        || CandySpawner.spawn.CandyObjArray[row, col].candy.State == CandyState.REMOVING
                        || CandySpawner.spawn.CandyObjArray[row, col].candy.State == CandyState.WAIT
                        || CandySpawner.spawn.CandyObjArray[row,col].candy.State == CandyState.WAITREMOVE
                        || CandySpawner.spawn.CandyObjArray[row, col].candyObjAnim.IsHighShaking
                        || CandySpawner.spawn.CandyObjArray[row, col].candyObjAnim.IsFouronShaking
                        || PassLevel.action.isWolfSkill)
                        {
                            // One busy piece is enough to block the dead-board check. The scan
                            // still continues, so every busy piece hides its tip.
                            bCheckStalemate = false;
                            GameLogic.action.isTouch = false;
                            CandySpawner.spawn.CandyObjArray[row, col].NowHideTips();
                        }
                    }
                    // TopObjArray is indexed without checking the array itself, so the top grid
                    // must exist whenever the candy grid does.
                    if (TopSpawner.spawn.TopObjArray[row, col])
                    {
                        if (TopSpawner.spawn.TopObjArray[row, col].isJump || TopSpawner.spawn.TopObjArray[row,col].LockTop)
                        {
                            canCheck = false;
                            GameLogic.action.isTouch = false;
                        }
                    }
                }
            }
        }
        if (canCheck)
        {
            for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
            {
                for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
                {
                    if (CandySpawner.spawn.CandyObjArray[row, col])
                    {
                        // isCheck marks pieces already absorbed into a group by the flood fill.
                        // Clearing it lets Check regroup the whole board from scratch.
                        if (CandySpawner.spawn.CandyObjArray[row, col].candy.isCheck)
                        {
                            CandySpawner.spawn.CandyObjArray[row, col].candy.isCheck = false;
                        }
                    }
                }
            }
            // Touch is enabled before Check. If isTouch is false afterwards, something during the
            // pass turned it off, and then the counter resets instead of running the dead-board
            // test.
            GameLogic.action.isTouch = true;
            if (isChange == false)
            {
                Check();
            }
            if (GameLogic.action.isTouch == false)
            {
                CheckCheckStalemateGoIEnumerator = 0;
            }
            else if (bCheckStalemate)
            {
                if (isChange == false)
                {
                    // Called with true, so a dead board requests a reshuffle but no hint effect is
                    // spawned.
                    Controlle.CheckStalemateGoIEnumerator(true);
                }
            }
            // 判断是否有花
            for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
            {
                for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
                {
                    TopObj objTop = TopSpawner.spawn.TopObjArray[row, col];
                    if (objTop != null)
                    {
                        //判断消除
                        if (objTop.top.Key == "topQ")
                        {
                            // Every topQ top starts a chain walk in CheckHuaSuo, which may destroy
                            // the linked pieces.
                            CheckHuaSuo(row, col);
                        }
                    }
                }
            }
            for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
            {
                for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
                {
                    if (CandySpawner.spawn.CandyObjArray[row, col])
                    {
                        // isProtect is set on the piece chosen to become a special so that later
                        // grouping in the same pass skips it. Clearing it here means it lasts only
                        // until the end of this step.
                        if (CandySpawner.spawn.CandyObjArray[row, col].candy.isProtect == true)
                        {
                            CandySpawner.spawn.CandyObjArray[row, col].candy.isProtect = false;
                        }
                    }
                }
            }
        }

    }
   
    /// <summary>
    /// Matches the whole board in three separate sweeps: CheckCreateSkillAndRemove marks groups,
    /// Remove applies the marks, and shouji runs on every remaining piece. All marking finishes
    /// before any Remove, so each group is judged on the board as it stood at the start of the
    /// pass, because Remove destroys pieces or turns them into specials. A removal sound then plays
    /// with a flag saying whether anything changed, and the top flags are reset.
    /// </summary>
    public void Check()
    {
        if (isChange)
        {
            return;
        }
        //如果有四边的消除 则先处理四边豆子的生成  如五子  田子
        for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
        {
            for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
            {
                CandyObj mObj = CandySpawner.spawn.CandyObjArray[row, col];
                if (!mObj)
                {
                    continue;
                }
                // If isChange turns true mid-pass, break leaves only the row loop, so each
                // remaining column stops at its first piece and no further group is handled.
                if (isChange)
                {
                    break;
                }
                // Pieces already grouped carry isCheck and are rejected inside, so each group is
                // processed once, from its first member in scan order (column by column, rows
                // within each column).
                CheckCreateSkillAndRemove(mObj);
            }
        }

        bool bFlag = false;
        for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
        {
            for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
            {
                CandyObj mObj = CandySpawner.spawn.CandyObjArray[row, col];
                if (!mObj)
                {
                    continue;
                }
                if (isChange)
                {
                    break;
                }
                // Remove returns true when it destroyed a piece or turned one into a special.
                // bFlag records whether any such change happened.
                bool b= Remove(mObj);
                if (b != false)
                {
                    bFlag = true;
                }

            }
        }
        for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
        {
            for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
            {
                CandyObj mObj = CandySpawner.spawn.CandyObjArray[row, col];
                if (!mObj)
                {
                    continue;
                }
                if (isChange)
                {
                    break;
                }
                // shouji is called on each piece only after every Remove of this pass has run.
                mObj.shouji();

            }
        }

       
            // bFlag tells playRemove whether this pass removed or changed anything.
            SoundController.Sound.playRemove(bFlag);
      


        for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
        {
            for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
            {

                TopObj objTop = TopSpawner.spawn.TopObjArray[row, col];
                if (objTop != null)
                {
                    objTop.isRemoveSZ = false;
                    objTop.isRemoveSZ2 = false;
                    objTop.isRemoveSZ3 = false;
                    objTop.isRemoveSZ4 = false;
                    objTop.isRemoveSZ5 = false;
                    objTop.xzlock = false;
                }
            }
        }
    }
    
    /// <summary>
    /// Coroutine that waits 0.1 seconds, counts idle pieces keyed DG on the board, sums the DG
    /// amounts still listed in PassLevel.action.NowTarget, and then sets addDangao. Example: a goal
    /// of 3 with none on the board gives 1; two on the board gives 0; exactly one on the board
    /// leaves the field unchanged.
    /// </summary>
    public IEnumerator checkAddDangao()
    {
        yield return new WaitForSeconds(0.1f);
        
        int nowdanggao = 0;
        for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
        {
            for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
            {
                // Only pieces in state NONE are counted, so a DG that is moving or being removed
                // is left out.
                if (CandySpawner.spawn.CandyObjArray[row, col]
                    && CandySpawner.spawn.CandyObjArray[row, col].candy.State == CandyState.NONE
                    && CandySpawner.spawn.CandyObjArray[row, col].candy.Key == "DG")
                {
                    nowdanggao++;
                }
            }
        }
        int dangnum = 0;
        for (int i = 0; i < PassLevel.action.NowTarget.Count; i++)
        {
            if (PassLevel.action.NowTarget[i].key == "DG")
            {
                dangnum += PassLevel.action.NowTarget[i].value;
            }
        }
        // This test comes first, so with two or more DG on the board the field becomes 0 whatever
        // the goal is.
        if (nowdanggao >= 2)
        {
            addDangao = 0;
            yield break;
        }
        // Both terms together mean the goal still needs at least one DG and the board shows none.
        if (dangnum > nowdanggao && nowdanggao == 0)
        {
            addDangao = 1;
        }
    }
    /// <summary>
    /// Applies the board's growth step. Every top gets jump(). Then, if isJelly is set, jelly
    /// spreads from GD2 and GD pieces, and GDFSQ machines fire only when no uncovered GD or GD2
    /// remains. Finally every piece gets ChangeColorCandy. Pieces under an X1 or X2 top are never
    /// picked as a source.
    /// </summary>
    public void _checkAction()
    {
        SoundController.Sound.PlayDoubleSonudLv();
        List<TopObj> mListTop = new List<TopObj>();
        for (int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++)
        {
            for (int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++)
            {
                if (TopSpawner.spawn.TopObjArray[row, col])
                {
                    mListTop.Add(TopSpawner.spawn.TopObjArray[row, col]);
                }
            }
        }
        for (int i = 0; i < mListTop.Count; i++)
        {
            mListTop[i].jump();
        }
        if (Controlle.isJelly)
        {
            List<CandyObj> mListGD2 = new List<CandyObj>();
            // These loops use i for the column and j for the row and index [j, i], which matches
            // the [row, col] layout.
            for (int i = 0; i < LevelManager.Instance.GribVisibleSize.width; i++)
            {
                for (int j = 0; j < LevelManager.Instance.GribVisibleSize.height; j++)
                {
                    if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.Key == "GD2" && CandySpawner.spawn.CandyObjArray[j, i].getJellyCount().Count > 0)
                    {
                        TopObj tObj = TopSpawner.spawn.TopObjArray[j, i];
                        if (tObj&&(tObj.top.Key == "X1" || tObj.top.Key== "X2"))
                        {
                            continue;
                        }
                        mListGD2.Add(CandySpawner.spawn.CandyObjArray[j, i]);
                    }
                }
            }
            int tempMax = 0;
            int tempIndex = 0;
            if (mListGD2.Count > 0)
            {
                for (int i = 0; i < mListGD2.Count; i++)
                {
                    // Using <= sends ties to the later piece in scan order. Example: counts 2, 3,
                    // 3 pick index 2. Only that one GD2 calls UpJelly in this step.
                    if (tempMax <= mListGD2[i].getJellyCount().Count)
                    {
                        tempMax = mListGD2[i].getJellyCount().Count;
                        tempIndex = i;
                    }
                }
                mListGD2[tempIndex].UpJelly();
            }
        }
        List<CandyObj> mListGD = new List<CandyObj>();

        for (int i = 0; i < LevelManager.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < LevelManager.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.Key == "GD" && CandySpawner.spawn.CandyObjArray[j, i].getJelly().Count > 0)
                {
                    TopObj tObj = TopSpawner.spawn.TopObjArray[j, i];
                    if (tObj && (tObj.top.Key == "X1" || tObj.top.Key == "X2"))
                    {
                        continue;
                    }
                    mListGD.Add(CandySpawner.spawn.CandyObjArray[j, i]);
                }
            }
        }

        if (mListGD.Count > 0)
        {
            if (Controlle.isJelly)
            {
                // Unity's integer Random.Range excludes the upper bound, so index falls in 0 to
                // Count-1. One random GD with jelly targets spreads with Jelly(1).
                int index = UnityEngine.Random.Range(0, mListGD.Count);
                if (index == mListGD.Count)
                {
                    index = 0;
                }
                mListGD[index].Jelly(1);
            }
        }
        else if (Controlle.isJelly)
        {
            // Reached only when no uncovered GD has jelly targets. One random GD2, selected here
            // through getJelly rather than getJellyCount, spreads with Jelly(3) instead.
            List<CandyObj> mListGD2 = new List<CandyObj>();
            for (int i = 0; i < LevelManager.Instance.GribVisibleSize.width; i++)
            {
                for (int j = 0; j < LevelManager.Instance.GribVisibleSize.height; j++)
                {
                    if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.Key == "GD2" && CandySpawner.spawn.CandyObjArray[j, i].getJelly().Count > 0)
                    {
                        TopObj tObj = TopSpawner.spawn.TopObjArray[j, i];
                        if (tObj && (tObj.top.Key == "X1" || tObj.top.Key == "X2"))
                        {
                            continue;
                        }
                        mListGD2.Add(CandySpawner.spawn.CandyObjArray[j, i]);
                    }
                }
            }
            if (mListGD2.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, mListGD2.Count);
                if (index == mListGD2.Count)
                {
                    index = 0;
                }
                mListGD2[index].Jelly(3);
            }
        }



        List<CandyObj> mListGDFSQ = new List<CandyObj>();

        for (int i = 0; i < LevelManager.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < LevelManager.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i] && CandySpawner.spawn.CandyObjArray[j, i].candy.Key == "GDFSQ")
                {
                    mListGDFSQ.Add(CandySpawner.spawn.CandyObjArray[j, i]);
                }
            }
        }
        // Machines fire only when mListGD is empty and the scan below finds no uncovered GD or GD2
        // at all, whether or not those pieces have jelly targets.
        if (mListGDFSQ.Count > 0 && mListGD.Count == 0)
        {

            List<CandyObj> mListGD_2 = new List<CandyObj>();
            for (int i = 0; i < LevelManager.Instance.GribVisibleSize.width; i++)
            {
                for (int j = 0; j < LevelManager.Instance.GribVisibleSize.height; j++)
                {
                    if (CandySpawner.spawn.CandyObjArray[j, i])
                    {
                        if (CandySpawner.spawn.CandyObjArray[j, i].candy.Key == "GD" || CandySpawner.spawn.CandyObjArray[j, i].candy.Key == "GD2")
                        {
                            TopObj tObj = TopSpawner.spawn.TopObjArray[j, i];
                            if (tObj && (tObj.top.Key == "X1" || tObj.top.Key == "X2"))
                            {
                                continue;
                            }
                            mListGD_2.Add(CandySpawner.spawn.CandyObjArray[j, i]);
                        }
                    }
                }
            }
            if (Controlle.isJelly && mListGD_2.Count <= 0)
            {
                for (int i = 0; i < mListGDFSQ.Count; i++)
                {
                    mListGDFSQ[i].JellyMachine();
                }
            }
        }
        for (int i = 0; i < LevelManager.Instance.GribVisibleSize.width; i++)
        {
            for (int j = 0; j < LevelManager.Instance.GribVisibleSize.height; j++)
            {
                if (CandySpawner.spawn.CandyObjArray[j, i])
                {
                    // Every piece on the board gets ChangeColorCandy, including pieces that just
                    // received jelly.
                    CandySpawner.spawn.CandyObjArray[j, i].ChangeColorCandy();
                }
            }
        }
    }
    /// <summary>
    /// Walks a chain of linked pieces that starts at a cell holding a topQ top. Each bgs key names
    /// which neighbours its piece links to: bgs1 to bgs4, bgs9 and bgs10 link two (s and o), and
    /// bgs5 to bgs8 link one. The walk appends positions to candyHSVectorList while iterating over
    /// it, and it ends at a piece under a topZ top or when nothing new is added. If no cell on the
    /// chain has a bgdj1, bgdj2 or bgdj3 top, every piece on it is destroyed and its topQ or topZ
    /// entries are cleared.
    /// </summary>
    public void CheckHuaSuo(int row, int col)
    {
        CandyObj sCandyObj = null;
        CandyObj oCandyObj = null;
        // The start cell must hold a piece; an empty topQ cell does nothing.
        if (CandySpawner.spawn.CandyObjArray[row, col])
        {
            List<Vector2> candyHSVectorList = new List<Vector2>();
            candyHSVectorList.Add(new Vector2(row, col));
            // Count is re-read on every iteration, so positions added inside the loop are visited
            // in turn.
            for (int index = 0; index < candyHSVectorList.Count; index++)
            {
                Vector2 tempVector = candyHSVectorList[index];
                Int32 itempX = (Int32)tempVector.x;
                Int32 itempY = (Int32)tempVector.y;
                sCandyObj = null;
                oCandyObj = null;
                string tempCandyType = CandySpawner.spawn.CandyObjArray[itempX, itempY].candy.Key;
                // Neighbour offsets by key: bgs1 links row-1 and col+1; bgs2 links row-1 and
                // col-1; bgs3 links row+1 and col+1; bgs4 links row+1 and col-1; bgs9 links col-1
                // and col+1; bgs10 links row+1 and row-1. Neighbours are read without bounds
                // checks, so these keys must not sit at the board edge in a linked direction.
                if (tempCandyType == "bgs1")
                {
                    if (CandySpawner.spawn.CandyObjArray[itempX - 1, itempY])
                    {
                        sCandyObj = CandySpawner.spawn.CandyObjArray[itempX - 1, itempY];
                    }
                    if (CandySpawner.spawn.CandyObjArray[itempX, itempY + 1])
                    {
                        oCandyObj = CandySpawner.spawn.CandyObjArray[itempX, itempY + 1];
                    }
                }
                else if (tempCandyType == "bgs2")
                {
                    if (CandySpawner.spawn.CandyObjArray[itempX - 1, itempY])
                    {
                        sCandyObj = CandySpawner.spawn.CandyObjArray[itempX - 1, itempY];
                    }
                    if (CandySpawner.spawn.CandyObjArray[itempX, itempY - 1])
                    {
                        oCandyObj = CandySpawner.spawn.CandyObjArray[itempX, itempY - 1];
                    }
                }
                else if (tempCandyType == "bgs3")
                {
                    if (CandySpawner.spawn.CandyObjArray[itempX + 1, itempY])
                    {
                        sCandyObj = CandySpawner.spawn.CandyObjArray[itempX + 1, itempY];
                    }
                    if (CandySpawner.spawn.CandyObjArray[itempX, itempY + 1])
                    {
                        oCandyObj = CandySpawner.spawn.CandyObjArray[itempX, itempY + 1];
                    }
                }
                else if (tempCandyType == "bgs4")
                {
                    if (CandySpawner.spawn.CandyObjArray[itempX + 1, itempY])
                    {
                        sCandyObj = CandySpawner.spawn.CandyObjArray[itempX + 1, itempY];
                    }
                    if (CandySpawner.spawn.CandyObjArray[itempX, itempY - 1])
                    {
                        oCandyObj = CandySpawner.spawn.CandyObjArray[itempX, itempY - 1];
                    }
                }
                else if (tempCandyType == "bgs9")
                {
                    if (CandySpawner.spawn.CandyObjArray[itempX, itempY - 1])
                    {
                        sCandyObj = CandySpawner.spawn.CandyObjArray[itempX, itempY - 1];
                    }
                    if (CandySpawner.spawn.CandyObjArray[itempX, itempY + 1])
                    {
                        oCandyObj = CandySpawner.spawn.CandyObjArray[itempX, itempY + 1];
                    }
                }
                else if (tempCandyType == "bgs10")
                {
                    if (CandySpawner.spawn.CandyObjArray[itempX + 1, itempY])
                    {
                        sCandyObj = CandySpawner.spawn.CandyObjArray[itempX + 1, itempY];
                    }
                    if (CandySpawner.spawn.CandyObjArray[itempX - 1, itempY])
                    {
                        oCandyObj = CandySpawner.spawn.CandyObjArray[itempX - 1, itempY];
                    }
                }

                if (tempCandyType == "bgs1" || tempCandyType == "bgs2" || tempCandyType == "bgs3" || tempCandyType == "bgs4" || tempCandyType == "bgs9" || tempCandyType == "bgs10")
                {
                    // At the start cell the walk picks its direction: if s sits under a topZ top,
                    // the walk continues through o, and if o does, through s. Both s and o are
                    // dereferenced here, so the start piece needs both linked neighbours present.
                    if (index == 0)
                    {
                        if (sCandyObj != null)
                        {
                            TopObj tObj = TopSpawner.spawn.TopObjArray[
                                (int)sCandyObj.candy.Position.x,
                                (int)sCandyObj.candy.Position.y];
                            if (tObj != null)
                            {
                                if (tObj.top.Key == "topZ")
                                {

                                    candyHSVectorList.Add(new Vector2((int)oCandyObj.candy.Position.x, (int)oCandyObj.candy.Position.y));
                                }
                            }
                            tObj = TopSpawner.spawn.TopObjArray[
                                (int)oCandyObj.candy.Position.x,
                                (int)oCandyObj.candy.Position.y];
                            if (tObj != null)
                            {
                                if (tObj.top.Key == "topZ")
                                {
                                    candyHSVectorList.Add(new Vector2((int)sCandyObj.candy.Position.x, (int)sCandyObj.candy.Position.y));
                                }
                            }
                        }
                    }
                    else if (sCandyObj && !candyHSVectorList.Contains(new Vector2((int)sCandyObj.candy.Position.x, (int)sCandyObj.candy.Position.y)))
                    {
                        // At later cells the walk extends to whichever linked neighbour is not yet
                        // listed, trying s before o. Reaching a topZ cell adds it and ends the
                        // walk through break.
                        candyHSVectorList.Add(new Vector2((int)sCandyObj.candy.Position.x, (int)sCandyObj.candy.Position.y));
                        TopObj tObj = TopSpawner.spawn.TopObjArray[
                                (int)sCandyObj.candy.Position.x,
                                (int)sCandyObj.candy.Position.y];
                        if (tObj!=null)
                        {
                            if (tObj.top.Key == "topZ")
                            {
                                break;
                            }
                        }
                    }
                    else if (oCandyObj && !candyHSVectorList.Contains(new Vector2((int)oCandyObj.candy.Position.x, (int)oCandyObj.candy.Position.y)))
                    {
                        candyHSVectorList.Add(new Vector2((int)oCandyObj.candy.Position.x, (int)oCandyObj.candy.Position.y));
                        TopObj tObj = TopSpawner.spawn.TopObjArray[
                                (int)oCandyObj.candy.Position.x,
                                (int)oCandyObj.candy.Position.y];
                        if (tObj != null)
                        {
                            if (tObj.top.Key == "topZ")
                            {
                                break;
                            }
                        }
                    }

                }
                // bgs5 links col+1, bgs6 links col-1, bgs7 links row+1 and bgs8 links row-1. The
                // neighbour is appended only if it is new, so a piece pointing back into the chain
                // or at an empty cell ends the walk.
                if (tempCandyType == "bgs5")
                {
                    if (CandySpawner.spawn.CandyObjArray[itempX, itempY + 1])
                    {
                        sCandyObj = CandySpawner.spawn.CandyObjArray[itempX, itempY + 1];
                    }
                }
                else if (tempCandyType == "bgs6")
                {
                    if (CandySpawner.spawn.CandyObjArray[itempX, itempY - 1])
                    {
                        sCandyObj = CandySpawner.spawn.CandyObjArray[itempX, itempY - 1];
                    }
                }
                else if (tempCandyType == "bgs7")
                {
                    if (CandySpawner.spawn.CandyObjArray[itempX + 1, itempY])
                    {
                        sCandyObj = CandySpawner.spawn.CandyObjArray[itempX + 1, itempY];
                    }
                }
                else if (tempCandyType == "bgs8")
                {
                    if (CandySpawner.spawn.CandyObjArray[itempX - 1, itempY])
                    {
                        sCandyObj = CandySpawner.spawn.CandyObjArray[itempX - 1, itempY];
                    }
                }
                if (tempCandyType == "bgs5" || tempCandyType == "bgs6" || tempCandyType == "bgs7" || tempCandyType == "bgs8")
                {
                    if (sCandyObj != null && !candyHSVectorList.Contains(new Vector2((int)sCandyObj.candy.Position.x, (int)sCandyObj.candy.Position.y)))
                    {
                        candyHSVectorList.Add(new Vector2((int)sCandyObj.candy.Position.x, (int)sCandyObj.candy.Position.y));
                    }
                }
            }
            // nIndexJQ becomes 1 at the first chain cell with a bgdj top, and that single top
            // keeps the whole chain intact.
            int nIndexJQ = 0;
            for (int i = 0; i < candyHSVectorList.Count; i++)
            {
                Vector2 tempVector = candyHSVectorList[i];
                TopObj tObj = TopSpawner.spawn.TopObjArray[
                                (int)tempVector.x,
                                (int)tempVector.y];
                if (tObj != null)
                {
                    if (tObj.top.Key == "bgdj1" || tObj.top.Key == "bgdj2" || tObj.top.Key == "bgdj3")
                    {
                        nIndexJQ++;
                        break;
                    }
                }
            }
            if (nIndexJQ == 0)
            {
                for (int i = 0; i < candyHSVectorList.Count; i++)
                {
                    Vector2 tempVector = candyHSVectorList[i];
                    Int32 tempX = (Int32)tempVector.x;
                    Int32 tempY = (Int32)tempVector.y;
                    string strBossGround = LevelManager.Instance.obj[tempX, tempY];
                    if (CandySpawner.spawn.CandyObjArray[tempX, tempY])
                    {
                        // Each chain piece gets Destroy. The topQ and topZ entries are only nulled
                        // in the grid; nothing is called on the tops themselves.
                        CandySpawner.spawn.CandyObjArray[tempX, tempY].Destroy();
                    }
                    TopObj tObj = TopSpawner.spawn.TopObjArray[tempX, tempY];
                    if (tObj != null)
                    {
                        if (tObj.top.Key == "topQ" || tObj.top.Key == "topZ")
                        {
                            TopSpawner.spawn.TopObjArray[tempX, tempY] = null;
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// Applies the splash of a piece whose data has effectround Y to its four orthogonal
    /// neighbours, in the order row-1, row+1, col-1, col+1. A neighbour reacts by its data type
    /// only if it has removebyeffect Y, is not protected and is idle. Each neighbouring top then
    /// gets CheckByGroundRemove.
    /// </summary>
    public void CheckCandyGroundRemove(CandyObj obj)
    {
        if (Singleton<DataManager>.Instance.dDataGameObj[obj.candy.Key]["effectround"] != "Y")
        {
            return;
        }
        List<CandyObj> mList = new List<CandyObj>();
        Int32 itempX = (Int32)obj.candy.Position.x;
        Int32 itempY = (Int32)obj.candy.Position.y;
        // CheckCandyNull is true only for an on-board cell with a grid cell and a piece, so only
        // present neighbours are gathered.
        if (CheckCandyNull(itempX - 1, itempY))
        {
            mList.Add(CandySpawner.spawn.CandyObjArray[itempX - 1, itempY]);
        }
        if (CheckCandyNull(itempX + 1, itempY))
        {
            mList.Add(CandySpawner.spawn.CandyObjArray[itempX + 1, itempY]);
        }
        if (CheckCandyNull(itempX, itempY - 1))
        {
            mList.Add(CandySpawner.spawn.CandyObjArray[itempX, itempY - 1]);
        }
        if (CheckCandyNull(itempX, itempY + 1))
        {
            mList.Add(CandySpawner.spawn.CandyObjArray[itempX, itempY + 1]);
        }
        for (int i = 0; i < mList.Count; i++)
        {
            if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["removebyeffect"] == "Y")
            {
                if (!mList[i].candy.isProtect)
                {
                    if (mList[i].candy.State == CandyState.NONE)
                    {
                        // Types 46 and 41 head the same if-chain as type 43 below, so a type 46
                        // or 41 piece only gets qingPing(0) or AddCandyFM.
                        if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "46")
                        {
                            mList[i].qingPing(0);
                        }
                        else if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "41")
                        {
                            // The key of the piece that splashed is handed to AddCandyFM.
                            mList[i].AddCandyFM(obj.GetComponent<CandyObj>().candy.Key);
                        }
                        else if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "43")
                        {
                            mList[i].AddCandyFSQ();
                        }
                        else if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "55"
                            || Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "56"
                            || Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "57")
                        {
                            mList[i].AddJNFSQ();
                        }

                        else if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "13"
                        || Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "14"
                        || Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "15"
                        || Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "16"
                        || Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "17"
                        || Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "18")
                        {
                            // Types 13 to 18 break only against a matching source type: source 1
                            // or 47 breaks 14, 2 or 48 breaks 15, 3 or 49 breaks 16, 4 or 50
                            // breaks 17, 5 or 51 breaks 18, and 6 or 52 breaks 13. Any other
                            // source leaves them standing. Types 47 to 52 pair with 1 to 6 in the
                            // same way GetCandyType folds them by subtracting 46.
                            if (Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "1"
                                || Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "47")
                            {
                                if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "14")
                                {
                                    if (mList[i] != null)
                                        mList[i].Destroy();
                                }
                            }
                            else if (Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "2"|| Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "48")
                            {
                                if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "15")
                                {
                                    if (mList[i] != null)
                                        mList[i].Destroy();
                                }
                            }
                            else if (Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "3"|| Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "49")
                            {
                                if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "16")
                                {
                                    if (mList[i] != null)
                                        mList[i].Destroy();
                                }
                            }
                            else if (Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "4"|| Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "50")
                            {
                                if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "17")
                                {
                                    if (mList[i] != null)
                                        mList[i].Destroy();
                                }
                            }
                            else if (Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "5" || Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "51")
                            {
                                if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "18")
                                {
                                    if (mList[i] != null)
                                        mList[i].Destroy();
                                }
                            }
                            else if (Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "6"|| Singleton<DataManager>.Instance.dDataGameObj[obj.GetComponent<CandyObj>().candy.Key]["type"] == "52")
                            {
                                if (Singleton<DataManager>.Instance.dDataGameObj[mList[i].candy.Key]["type"] == "13")
                                {
                                    if (mList[i] != null)
                                        mList[i].Destroy();
                                }
                            }

                        }
                        else if (mList[i] != null)
                        {
                            
                                // Any other splashable type is destroyed outright.
                                mList[i].Destroy();
                            
                        }
                    }
                }
            }
        }
        // Tops are gathered with CheckTopNull, which is true only where a grid cell and a top both
        // exist.
        List<TopObj> mListTop = new List<TopObj>();
        if (CheckTopNull(itempX - 1, itempY))
        {
            mListTop.Add(TopSpawner.spawn.TopObjArray[itempX - 1, itempY]);
        }
        if (CheckTopNull(itempX + 1, itempY))
        {
            mListTop.Add(TopSpawner.spawn.TopObjArray[itempX + 1, itempY]);
        }
        if (CheckTopNull(itempX, itempY - 1))
        {
            mListTop.Add(TopSpawner.spawn.TopObjArray[itempX, itempY - 1]);
        }
        if (CheckTopNull(itempX, itempY + 1))
        {
            mListTop.Add(TopSpawner.spawn.TopObjArray[itempX, itempY + 1]);
        }
        for (int i = 0; i < mListTop.Count; i++)
        {
            mListTop[i].CheckByGroundRemove();
        }
    }

    /// <summary>
    /// Wraps the full release-skill search and turns an empty result into null, so callers need
    /// only test for null or count.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckStalemateTipReleaseSkill_Precedence()
    {
        Dictionary<Vector2, OrientationType> dResult = _CheckStalemateTipReleaseSkill_Precedence();
        if (dResult != null && dResult.Count >= 1)
        {
            return dResult;
        }
        return null;
    }
    /// <summary>
    /// Tries the special-building searches in a fixed order (five in a line, T, L, four in a
    /// column, four in a row) and returns the first hit. A hit holds the shape's cells with NONE
    /// plus the moving cell with its swipe direction.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckStalemateTipCreateSkill_Precedence()
    {
        Dictionary<Vector2, OrientationType> dResult = null;
        //同色的四个球
        dResult = CheckCreateSkillForCai();
        if (dResult != null && dResult.Count >= 1)
        {
            return dResult;
        }
        dResult = CheckCreateSkillForT();
        if (dResult != null && dResult.Count >= 1)
        {
            return dResult;
        }
        dResult = CheckCreateSkillForL();
        if (dResult != null && dResult.Count >= 1)
        {
            return dResult;
        }
        dResult = CheckCreateSkillForV();
        if (dResult != null && dResult.Count >= 1)
        {
            return dResult;
        }
        dResult = CheckCreateSkillForH();
        if (dResult != null && dResult.Count >= 1)
        {
            return dResult;
        }
        return null;
    }

    /// <summary>
    /// Scans every movable piece and returns the first 2x2 square its swipe can complete. tempRow
    /// holds the width and tempCol the height, so j (the row) stays below the height and i (the
    /// column) below the width, matching [row, col].
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckCreateSkillForSquare()
    {
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        Int32 tempRow = LevelManager.Instance.GribVisibleSize.width;
        Int32 tempCol = LevelManager.Instance.GribVisibleSize.height;
        for (int i = 0; i < tempRow; i++)
        {
            for (int j = 0; j < tempCol; j++)
            {
                // Empty cells and pieces that cannot move are skipped, and both checks also reject
                // off-board cells.
                if (!CheckCandyNull(j, i))
                {
                    continue;
                }
                if (isLockMove(j, i))
                {
                    continue;
                }
                dResult = _CheckCreateSkillForSquare(j, i);
                if (dResult != null)
                {
                    return dResult;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Tests eight layouts in which moving the piece at (x, y) one step fills the last cell of a
    /// 2x2 block of its type. Each layout lists three cells that must already match. The loop stops
    /// at the first mismatch, so a partial match leaves Count short and the layout fails. The swipe
    /// must also pass CheckOrientationMove, and the mover is added last with its direction.
    /// </summary>
    public Dictionary<Vector2, OrientationType> _CheckCreateSkillForSquare(int x, int y)
    {
        Dictionary<Vector2, OrientationType> dResult;
        int iThisType = GetCandyType(x, y);
        List<Vector2> bResult = new List<Vector2>();
        // Layout 1: cells (x+1,y+1), (x+1,y+2) and (x,y+2). Moving (x,y) Right to (x,y+1)
        // completes the square on rows x to x+1 and columns y+1 to y+2. Example from (3,3): the
        // square is (3,4), (3,5), (4,4), (4,5).
        bResult.Add(new Vector2(x + 1, y + 1));
        bResult.Add(new Vector2(x + 1, y + 2));
        bResult.Add(new Vector2(x, y + 2));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        // dResult is never null here, so only the Count comparison decides. A blocked swipe falls
        // through to the next layout instead of returning.
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Right) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Right);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 2: (x,y+2), (x-1,y+1) and (x-1,y+2) with the same Right move, so the square sits
        // on rows x-1 to x and columns y+1 to y+2.
        bResult.Add(new Vector2(x, y + 2));
        bResult.Add(new Vector2(x - 1, y + 1));
        bResult.Add(new Vector2(x - 1, y + 2));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Right) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Right);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 3: (x-1,y-1), (x-2,y) and (x-2,y-1). Moving Down to (x-1,y) fills the square on
        // rows x-2 to x-1 and columns y-1 to y.
        bResult.Add(new Vector2(x - 1, y - 1));
        bResult.Add(new Vector2(x - 2, y));
        bResult.Add(new Vector2(x - 2, y - 1));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Down) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Down);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 4: layout 3 mirrored to columns y to y+1, with the same Down move.
        bResult.Add(new Vector2(x - 1, y + 1));
        bResult.Add(new Vector2(x - 2, y));
        bResult.Add(new Vector2(x - 2, y + 1));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Down) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Down);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 5: (x+1,y-1), (x+1,y-2) and (x,y-2). Moving Left to (x,y-1) fills rows x to x+1
        // and columns y-2 to y-1.
        bResult.Add(new Vector2(x + 1, y - 1));
        bResult.Add(new Vector2(x + 1, y - 2));
        bResult.Add(new Vector2(x, y - 2));

        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Left) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Left);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 6: layout 5 mirrored to rows x-1 to x.
        bResult.Add(new Vector2(x - 1, y - 1));
        bResult.Add(new Vector2(x - 1, y - 2));
        bResult.Add(new Vector2(x, y - 2));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Left) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Left);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 7: (x+1,y+1), (x+2,y) and (x+2,y+1). Moving Up to (x+1,y) fills rows x+1 to x+2
        // and columns y to y+1.
        bResult.Add(new Vector2(x + 1, y + 1));
        bResult.Add(new Vector2(x + 2, y));
        bResult.Add(new Vector2(x + 2, y + 1));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Up) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Up);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 8: layout 7 mirrored to columns y-1 to y.
        bResult.Add(new Vector2(x + 1, y - 1));
        bResult.Add(new Vector2(x + 2, y));
        bResult.Add(new Vector2(x + 2, y - 1));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Up) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Up);
                return dResult;
            }
        }

        return null;
    }

    /// <summary>
    /// Same scan as the square search, returning the first T-shape one swipe can complete.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckCreateSkillForT()
    {
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        Int32 tempRow = LevelManager.Instance.GribVisibleSize.width;
        Int32 tempCol = LevelManager.Instance.GribVisibleSize.height;
        for (int i = 0; i < tempRow; i++)
        {
            for (int j = 0; j < tempCol; j++)
            {
                if (!CheckCandyNull(j, i))
                {
                    continue;
                }
                if (isLockMove(j, i))
                {
                    continue;
                }
                dResult = _CheckCreateSkillForT(j, i);
                if (dResult != null)
                {
                    return dResult;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan, returning the first L-shape one swipe can complete.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckCreateSkillForL()
    {
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        Int32 tempRow = LevelManager.Instance.GribVisibleSize.width;
        Int32 tempCol = LevelManager.Instance.GribVisibleSize.height;
        for (int i = 0; i < tempRow; i++)
        {
            for (int j = 0; j < tempCol; j++)
            {
                if (!CheckCandyNull(j, i))
                {
                    continue;
                }
                if (isLockMove(j, i))
                {
                    continue;
                }
                dResult = _CheckCreateSkillForL(j, i);
                if (dResult != null)
                {
                    return dResult;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan, returning the first four-in-a-column one swipe can complete.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckCreateSkillForV()
    {
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        Int32 tempRow = LevelManager.Instance.GribVisibleSize.width;
        Int32 tempCol = LevelManager.Instance.GribVisibleSize.height;
        for (int i = 0; i < tempRow; i++)
        {
            for (int j = 0; j < tempCol; j++)
            {
                if (!CheckCandyNull(j, i))
                {
                    continue;
                }
                if (isLockMove(j, i))
                {
                    continue;
                }
                dResult = _CheckCreateSkillForV(j, i);
                if (dResult != null)
                {
                    return dResult;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan, returning the first four-in-a-row one swipe can complete.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckCreateSkillForH()
    {
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        Int32 tempRow = LevelManager.Instance.GribVisibleSize.width;
        Int32 tempCol = LevelManager.Instance.GribVisibleSize.height;
        for (int i = 0; i < tempRow; i++)
        {
            for (int j = 0; j < tempCol; j++)
            {
                if (!CheckCandyNull(j, i))
                {
                    continue;
                }
                if (isLockMove(j, i))
                {
                    continue;
                }
                dResult = _CheckCreateSkillForH(j, i);
                if (dResult != null)
                {
                    return dResult;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Four layouts in which moving (x, y) sideways into column y+1 or y-1 completes four pieces of
    /// its type stacked in that column. Only the three cells other than the landing cell are
    /// tested.
    /// </summary>
    public Dictionary<Vector2, OrientationType> _CheckCreateSkillForV(int x, int y)
    {
        Dictionary<Vector2, OrientationType> dResult;
        int iThisType = GetCandyType(x, y);
        List<Vector2> bResult = new List<Vector2>();
        // Layout 1: column y+1 at rows x+1, x-1 and x-2. Moving Right to (x,y+1) gives rows x-2 to
        // x+1. Example from (4,2): cells (5,3), (3,3), (2,3) plus the mover landing at (4,3).
        bResult.Add(new Vector2(x + 1, y + 1));
        bResult.Add(new Vector2(x - 1, y + 1));
        bResult.Add(new Vector2(x - 2, y + 1));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Right) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Right);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 2: column y-1 at rows x-1, x+1 and x+2. Moving Left fills rows x-1 to x+2.
        bResult.Add(new Vector2(x - 1, y - 1));
        bResult.Add(new Vector2(x + 1, y - 1));
        bResult.Add(new Vector2(x + 2, y - 1));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Left) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Left);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 3: column y+1 at rows x-1, x+1 and x+2. Moving Right gives rows x-1 to x+2.
        bResult.Add(new Vector2(x - 1, y + 1));
        bResult.Add(new Vector2(x + 1, y + 1));
        bResult.Add(new Vector2(x + 2, y + 1));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Right) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Right);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 4: column y-1 at rows x+1, x-1 and x-2. Moving Left gives rows x-2 to x+1.
        bResult.Add(new Vector2(x + 1, y - 1));
        bResult.Add(new Vector2(x - 1, y - 1));
        bResult.Add(new Vector2(x - 2, y - 1));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Left) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Left);
                return dResult;
            }
        }
        return null;
    }

    /// <summary>
    /// Four layouts in which moving (x, y) Up or Down into row x+1 or x-1 completes four of its
    /// type side by side in that row.
    /// </summary>
    public Dictionary<Vector2, OrientationType> _CheckCreateSkillForH(int x, int y)
    {
        Dictionary<Vector2, OrientationType> dResult;
        int iThisType = GetCandyType(x, y);
        List<Vector2> bResult = new List<Vector2>();
        // Layout 1: row x+1 at columns y-1, y+1 and y+2. Moving Up to (x+1,y) gives columns y-1 to
        // y+2.
        bResult.Add(new Vector2(x + 1, y - 1));
        bResult.Add(new Vector2(x + 1, y + 1));
        bResult.Add(new Vector2(x + 1, y + 2));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Up) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Up);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 2: row x-1 at columns y-2, y-1 and y+1. Moving Down gives columns y-2 to y+1.
        bResult.Add(new Vector2(x - 1, y - 2));
        bResult.Add(new Vector2(x - 1, y - 1));
        bResult.Add(new Vector2(x - 1, y + 1));

        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Down) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Down);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 3: row x-1 at columns y-1, y+1 and y+2. Moving Down gives columns y-1 to y+2.
        bResult.Add(new Vector2(x - 1, y - 1));
        bResult.Add(new Vector2(x - 1, y + 1));
        bResult.Add(new Vector2(x - 1, y + 2));

        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Down) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Down);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 4: row x+1 at columns y-2, y-1 and y+1. Moving Up gives columns y-2 to y+1.
        bResult.Add(new Vector2(x + 1, y - 2));
        bResult.Add(new Vector2(x + 1, y - 1));
        bResult.Add(new Vector2(x + 1, y + 1));

        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Up) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Up);
                return dResult;
            }
        }
        return null;
    }

    /// <summary>
    /// Eight layouts in which one move places the piece at the shared corner of two runs of three,
    /// five cells in all. The four cells other than the corner must already match.
    /// </summary>
    public Dictionary<Vector2, OrientationType> _CheckCreateSkillForL(int x, int y)
    {
        Dictionary<Vector2, OrientationType> dResult;
        Int32 iThisType = GetCandyType(x, y);
        List<Vector2> bResult = new List<Vector2>();
        // Layout 1: (x+1,y-1), (x+2,y-1), (x,y-2) and (x,y-3). Moving Left puts the piece at
        // (x,y-1), the corner of column y-1 rows x to x+2 and row x columns y-3 to y-1.
        bResult.Add(new Vector2(x + 1, y - 1));
        bResult.Add(new Vector2(x + 2, y - 1));
        bResult.Add(new Vector2(x, y - 2));
        bResult.Add(new Vector2(x, y - 3));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Left) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Left);
                return dResult;
            }
        }
        bResult = new List<Vector2>();
        // Layout 2: (x+2,y), (x+3,y), (x+1,y-1) and (x+1,y-2). Moving Up to corner (x+1,y) joins
        // column y rows x+1 to x+3 with row x+1 columns y-2 to y.
        bResult.Add(new Vector2(x + 2, y));
        bResult.Add(new Vector2(x + 3, y));
        bResult.Add(new Vector2(x + 1, y - 1));
        bResult.Add(new Vector2(x + 1, y - 2));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Up) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Up);
                return dResult;
            }
        }

        bResult = new List<Vector2>();
        // Layout 3: (x+1,y+1), (x+2,y+1), (x,y+2) and (x,y+3). Moving Right to corner (x,y+1)
        // joins column y+1 rows x to x+2 with row x columns y+1 to y+3.
        bResult.Add(new Vector2(x + 1, y + 1));
        bResult.Add(new Vector2(x + 2, y + 1));
        bResult.Add(new Vector2(x, y + 2));
        bResult.Add(new Vector2(x, y + 3));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Right) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Right);
                return dResult;
            }
        }
        bResult = new List<Vector2>();
        // Layout 4: (x+2,y), (x+3,y), (x+1,y+1) and (x+1,y+2). Moving Up to corner (x+1,y) joins
        // column y rows x+1 to x+3 with row x+1 columns y to y+2.
        bResult.Add(new Vector2(x + 2, y));
        bResult.Add(new Vector2(x + 3, y));
        bResult.Add(new Vector2(x + 1, y + 1));
        bResult.Add(new Vector2(x + 1, y + 2));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Up) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Up);
                return dResult;
            }
        }
        bResult = new List<Vector2>();
        // Layout 5: (x-2,y), (x-3,y), (x-1,y+1) and (x-1,y+2). Moving Down to corner (x-1,y) joins
        // column y rows x-3 to x-1 with row x-1 columns y to y+2.
        bResult.Add(new Vector2(x - 2, y));
        bResult.Add(new Vector2(x - 3, y));
        bResult.Add(new Vector2(x - 1, y + 1));
        bResult.Add(new Vector2(x - 1, y + 2));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Down) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Down);
                return dResult;
            }
        }
        bResult = new List<Vector2>();
        // Layout 6: (x,y+2), (x,y+3), (x-1,y+1) and (x-2,y+1). Moving Right to corner (x,y+1)
        // joins row x columns y+1 to y+3 with column y+1 rows x-2 to x.
        bResult.Add(new Vector2(x, y + 2));
        bResult.Add(new Vector2(x, y + 3));
        bResult.Add(new Vector2(x - 1, y + 1));
        bResult.Add(new Vector2(x - 2, y + 1));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Right) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Right);
                return dResult;
            }
        }
        bResult = new List<Vector2>();
        // Layout 7: (x-1,y-1), (x-1,y-2), (x-2,y) and (x-3,y). Moving Down to corner (x-1,y) joins
        // row x-1 columns y-2 to y with column y rows x-3 to x-1.
        bResult.Add(new Vector2(x - 1, y - 1));
        bResult.Add(new Vector2(x - 1, y - 2));
        bResult.Add(new Vector2(x - 2, y));
        bResult.Add(new Vector2(x - 3, y));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Down) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Down);
                return dResult;
            }
        }
        bResult = new List<Vector2>();
        // Layout 8: (x,y-2), (x,y-3), (x-1,y-1) and (x-2,y-1). Moving Left to corner (x,y-1) joins
        // row x columns y-3 to y-1 with column y-1 rows x-2 to x.
        bResult.Add(new Vector2(x, y - 2));
        bResult.Add(new Vector2(x, y - 3));
        bResult.Add(new Vector2(x - 1, y - 1));
        bResult.Add(new Vector2(x - 2, y - 1));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Left) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Left);
                return dResult;
            }
        }
        return null;
    }

    /// <summary>
    /// Four layouts in which the mover lands at the centre of a three-cell bar whose centre also
    /// starts a three-cell stem at right angles to it.
    /// </summary>
    public Dictionary<Vector2, OrientationType> _CheckCreateSkillForT(int x, int y)
    {
        Dictionary<Vector2, OrientationType> dResult;
        Int32 iThisType = GetCandyType(x, y);
        List<Vector2> bResult = new List<Vector2>();
        // Layout 1: (x+1,y-1), (x+1,y+1), (x+2,y) and (x+3,y). Moving Up to (x+1,y) makes a bar on
        // row x+1 columns y-1 to y+1 and a stem on column y rows x+1 to x+3.
        bResult.Add(new Vector2(x + 1, y - 1));
        bResult.Add(new Vector2(x + 1, y + 1));
        bResult.Add(new Vector2(x + 2, y));
        bResult.Add(new Vector2(x + 3, y));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Up) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Up);
                return dResult;
            }
        }
        bResult = new List<Vector2>();
        // Layout 2: (x-1,y-1), (x-1,y+1), (x-2,y) and (x-3,y). Moving Down to (x-1,y) makes a bar
        // on row x-1 and a stem on rows x-3 to x-1.
        bResult.Add(new Vector2(x - 1, y - 1));
        bResult.Add(new Vector2(x - 1, y + 1));
        bResult.Add(new Vector2(x - 2, y));
        bResult.Add(new Vector2(x - 3, y));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Down) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Down);
                return dResult;
            }
        }


        bResult = new List<Vector2>();
        // Layout 3: (x+1,y+1), (x-1,y+1), (x,y+2) and (x,y+3). Moving Right to (x,y+1) makes a bar
        // on column y+1 rows x-1 to x+1 and a stem on row x columns y+1 to y+3.
        bResult.Add(new Vector2(x + 1, y + 1));
        bResult.Add(new Vector2(x - 1, y + 1));
        bResult.Add(new Vector2(x, y + 2));
        bResult.Add(new Vector2(x, y + 3));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Right) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Right);
                return dResult;
            }
        }
        bResult = new List<Vector2>();
        // Layout 4: (x-1,y-1), (x+1,y-1), (x,y-2) and (x,y-3). Moving Left to (x,y-1) makes a bar
        // on column y-1 and a stem on columns y-3 to y-1.
        bResult.Add(new Vector2(x - 1, y - 1));
        bResult.Add(new Vector2(x + 1, y - 1));
        bResult.Add(new Vector2(x, y - 2));
        bResult.Add(new Vector2(x, y - 3));
        dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < bResult.Count; i++)
        {
            Vector2 target = bResult[i];
            if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType)
            {
                dResult.Add(target, OrientationType.NONE);
            }
            else
            {
                break;
            }
        }
        if (dResult != null && dResult.Count == bResult.Count)
        {
            if (CheckOrientationMove(x, y, OrientationType.Left) == false)
            {
                dResult.Add(new Vector2(x, y), OrientationType.Left);
                return dResult;
            }
        }
        return null;
    }

    /// <summary>
    /// For each movable piece, tries every unblocked swipe in the order Left, Right, Down, Up, and
    /// returns the first that lines it up with four pieces of its type to make five.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckCreateSkillForCai()
    {
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        Int32 tempRow = LevelManager.Instance.GribVisibleSize.width;
        Int32 tempCol = LevelManager.Instance.GribVisibleSize.height;
        for (int i = 0; i < tempRow; i++)
        {
            for (int j = 0; j < tempCol; j++)
            {
                if (!CheckCandyNull(j, i))
                {
                    continue;
                }
                if (isLockMove(j, i))
                {
                    continue;
                }
                if (CheckOrientationMove(j, i, OrientationType.Left) == false)
                {
                    dResult = CheckCreateSkillForCai_ForH(j, i, OrientationType.Left);
                    if (dResult != null)
                    {
                        return dResult;
                    }
                }
                if (CheckOrientationMove(j, i, OrientationType.Right) == false)
                {
                    dResult = CheckCreateSkillForCai_ForH(j, i, OrientationType.Right);
                    if (dResult != null)
                    {
                        return dResult;
                    }
                }
                if (CheckOrientationMove(j, i, OrientationType.Down) == false)
                {
                    dResult = CheckCreateSkillForCai_ForV(j, i, OrientationType.Down);
                    if (dResult != null)
                    {
                        return dResult;
                    }
                }
                if (CheckOrientationMove(j, i, OrientationType.Up) == false)
                {
                    dResult = CheckCreateSkillForCai_ForV(j, i, OrientationType.Up);
                    if (dResult != null)
                    {
                        return dResult;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Tests the column the piece would enter when swiped sideways. _intY is +1 for Right and -1
    /// for Left, and rows x-2, x-1, x+1 and x+2 of that column must all match; row x is the landing
    /// cell and is skipped. Example: (4,3) swiped Left checks (2,2), (3,2), (5,2) and (6,2).
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckCreateSkillForCai_ForH(int x, int y, OrientationType _OrientationType)
    {
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        int i = -2;
        int _intY = 1;
        int iThisType = GetCandyType(x, y);
        if (_OrientationType == OrientationType.Left)
        {
            _intY = -1;
        }

        // i runs from -2 to 2 and skips 0. A mismatch breaks with i at most 2, so i > 2 only after
        // all four cells matched.
        while (i <= 2)
        {
            if (i == 0)
            {
                i++;
            }
            else
            {
                if (iThisType == GetCandyType(x + i, y + _intY))
                {
                    i++;
                    continue;
                }
                else
                {
                    break;
                }
            }
        }
        if (i > 2)
        {
            // The result holds the mover with its direction, then the four matching cells with
            // NONE.
            dResult.Add(new Vector2(x, y), _OrientationType);
            i = -2;
            while (i <= 2)
            {
                if (i == 0)
                {
                    i++;
                }
                else
                {
                    dResult.Add(new Vector2(x + i, y + _intY), OrientationType.NONE);
                    i++;
                }
            }
            return dResult;
        }

        return null;
    }

    /// <summary>
    /// The row version: _intY is -1 for Down and +1 for Up, and columns y-2, y-1, y+1 and y+2 of
    /// row x+_intY must match. Example: (4,3) swiped Up checks (5,1), (5,2), (5,4) and (5,5).
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckCreateSkillForCai_ForV(int x, int y, OrientationType _OrientationType)
    {
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        int i = -2;
        int _intY = 1;
        int iThisType = GetCandyType(x, y);
        if (_OrientationType == OrientationType.Down)
        {
            _intY = -1;
        }

        while (i <= 2)
        {
            if (i == 0)
            {
                i++;
            }
            else
            {
                if (iThisType == GetCandyType(x + _intY, y + i))
                {
                    i++;
                    continue;
                }
                else
                {
                    break;
                }
            }
        }
        if (i > 2)
        {
            dResult.Add(new Vector2(x, y), _OrientationType);
            i = -2;
            while (i <= 2)
            {
                if (i == 0)
                {
                    i++;
                }
                else
                {
                    dResult.Add(new Vector2(x + _intY, y + i), OrientationType.NONE);
                    i++;
                }
            }
            return dResult;
        }

        return null;
    }

    public Dictionary<Vector2, OrientationType> CheckCreateSkillForCai_ForHV(int x, int y, OrientationType _OrientationType)
    {
        return null;
    }

    /// <summary>
    /// Builds the three-cell hint (two cells that stay and one mover with its direction) and
    /// returns it only if its summed skill value beats iweight, the best value seen so far.
    /// Starting from 0, only candidates whose sum is above 0 qualify.
    /// </summary>
    public Dictionary<Vector2, OrientationType> _ReleaseSkill_Precedence(Vector2 pos1, Vector2 pos2, Vector2 pos3, OrientationType orientationType, int iweight)
    {
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        dResult.Add(pos1, OrientationType.NONE);
        dResult.Add(pos2, OrientationType.NONE);
        dResult.Add(pos3, orientationType);
        int iWeight = getWeightForData(dResult);
        if (iWeight > iweight)
        {
            return dResult;
        }
        else
        {
            return null;
        }
    }
    
    /// <summary>
    /// Uses the same pair-plus-mover patterns as CheckStalemate but scans the whole board and keeps
    /// the candidate whose three cells have the largest summed skillType. A later candidate
    /// replaces the kept one only when strictly heavier, so on a tie the earlier one stays.
    /// </summary>
    public Dictionary<Vector2, OrientationType> _CheckStalemateTipReleaseSkill_Precedence()
    {
        Dictionary<Vector2, OrientationType> dResult;
        Dictionary<Vector2, OrientationType> _dResult = new Dictionary<Vector2, OrientationType>();
        Int32 tempRow = LevelManager.Instance.GribVisibleSize.width;
        Int32 tempCol = LevelManager.Instance.GribVisibleSize.height;
        int iBigWeight = 0;
        for (int i = 0; i < tempRow; i++)
        {
            for (int j = 0; j < tempCol; j++)
            {
                if (!CheckCandyNull(j, i))
                {
                    continue;
                }
                int iThisType = GetCandyType(j, i);

                // A pair side by side on row j, columns i and i+1. Six cells can slide into column
                // i-1 or i+2 of that row to make three. Example: pair (3,4),(3,5) with a match at
                // (4,3) swiped Down lands on (3,3).
                if (iThisType == GetCandyType(j, i + 1))
                {

                    Dictionary<Vector2, OrientationType> _dDataOne = new Dictionary<Vector2, OrientationType>();
                    _dDataOne.Add(new Vector2(j + 1, i - 1), OrientationType.Down);
                    _dDataOne.Add(new Vector2(j, i - 2), OrientationType.Right);
                    _dDataOne.Add(new Vector2(j - 1, i - 1), OrientationType.Up);

                    _dDataOne.Add(new Vector2(j + 1, i + 2), OrientationType.Down);
                    _dDataOne.Add(new Vector2(j, i + 3), OrientationType.Left);
                    _dDataOne.Add(new Vector2(j - 1, i + 2), OrientationType.Up);
                    for (int dc = 0; dc < _dDataOne.Keys.Count; dc++)
                    {
                        Vector2 _target = _dDataOne.Keys.ToArray()[dc];
                        if (GetCandyType((Int32)_target.x, (Int32)_target.y) == iThisType)
                        {
                            // The mover must be movable itself, and its swipe must not be blocked
                            // by a wall flag, a lock or the board edge.
                            if (isLockMove((Int32)_target.x, (Int32)_target.y))
                            {
                                continue;
                            }
                            if (CheckOrientationMove((Int32)_target.x, (Int32)_target.y, _dDataOne[_target]))
                            {
                                continue;
                            }
                            dResult = _ReleaseSkill_Precedence(new Vector2(j, i), new Vector2(j, i + 1), _target, _dDataOne[_target], iBigWeight);
                            if (dResult != null)
                            {
                                _dResult = dResult;
                                iBigWeight = getWeightForData(dResult);
                            }

                        }
                    }

                }
                // A pair stacked in column i, rows j and j+1. Six cells can slide into row j-1 or
                // j+2 of that column.
                if (iThisType == GetCandyType(j + 1, i))
                {
                    Dictionary<Vector2, OrientationType> _dDataOne = new Dictionary<Vector2, OrientationType>();
                    _dDataOne.Add(new Vector2(j - 1, i - 1), OrientationType.Right);
                    _dDataOne.Add(new Vector2(j - 2, i), OrientationType.Up);
                    _dDataOne.Add(new Vector2(j - 1, i + 1), OrientationType.Left);

                    _dDataOne.Add(new Vector2(j + 2, i - 1), OrientationType.Right);
                    _dDataOne.Add(new Vector2(j + 2, i + 1), OrientationType.Left);
                    _dDataOne.Add(new Vector2(j + 3, i), OrientationType.Down);
                    for (int dc = 0; dc < _dDataOne.Keys.Count; dc++)
                    {
                        Vector2 _target = _dDataOne.Keys.ToArray()[dc];
                        if (GetCandyType((Int32)_target.x, (Int32)_target.y) == iThisType)
                        {
                            if (isLockMove((Int32)_target.x, (Int32)_target.y))
                            {
                                continue;
                            }
                            if (CheckOrientationMove((Int32)_target.x, (Int32)_target.y, _dDataOne[_target]))
                            {
                                continue;
                            }
                            dResult = _ReleaseSkill_Precedence(new Vector2(j, i), new Vector2(j + 1, i), _target, _dDataOne[_target], iBigWeight);
                            if (dResult != null)
                            {
                                _dResult = dResult;
                                iBigWeight = getWeightForData(dResult);
                            }
                        }
                    }
                }
                // Same type two rows apart with a gap at (j+1, i). Only the two side cells of the
                // gap can fill it.
                if (iThisType == GetCandyType(j + 2, i))
                {
                    Dictionary<Vector2, OrientationType> _dDataOne = new Dictionary<Vector2, OrientationType>();
                    _dDataOne.Add(new Vector2(j + 1, i - 1), OrientationType.Right);
                    _dDataOne.Add(new Vector2(j + 1, i + 1), OrientationType.Left);
                    for (int dc = 0; dc < _dDataOne.Keys.Count; dc++)
                    {
                        Vector2 _target = _dDataOne.Keys.ToArray()[dc];
                        if (GetCandyType((Int32)_target.x, (Int32)_target.y) == iThisType)
                        {
                            if (isLockMove((Int32)_target.x, (Int32)_target.y))
                            {
                                continue;
                            }
                            if (CheckOrientationMove((Int32)_target.x, (Int32)_target.y, _dDataOne[_target]))
                            {
                                continue;
                            }
                            dResult = _ReleaseSkill_Precedence(new Vector2(j, i), new Vector2(j + 2, i), _target, _dDataOne[_target], iBigWeight);
                            if (dResult != null)
                            {
                                _dResult = dResult;
                                iBigWeight = getWeightForData(dResult);
                            }
                        }
                    }
                }
                // Same type two columns apart with a gap at (j, i+1). The cells in the rows above
                // and below the gap can fill it.
                if (iThisType == GetCandyType(j, i + 2))
                {
                    Dictionary<Vector2, OrientationType> _dDataOne = new Dictionary<Vector2, OrientationType>();
                    _dDataOne.Add(new Vector2(j + 1, i + 1), OrientationType.Down);
                    _dDataOne.Add(new Vector2(j - 1, i + 1), OrientationType.Up);
                    for (int dc = 0; dc < _dDataOne.Keys.Count; dc++)
                    {
                        Vector2 _target = _dDataOne.Keys.ToArray()[dc];
                        if (GetCandyType((Int32)_target.x, (Int32)_target.y) == iThisType)
                        {
                            if (isLockMove((Int32)_target.x, (Int32)_target.y))
                            {
                                continue;
                            }
                            if (CheckOrientationMove((Int32)_target.x, (Int32)_target.y, _dDataOne[_target]))
                            {
                                continue;
                            }
                            dResult = _ReleaseSkill_Precedence(new Vector2(j, i), new Vector2(j, i + 2), _target, _dDataOne[_target], iBigWeight);
                            if (dResult != null)
                            {
                                _dResult = dResult;
                                iBigWeight = getWeightForData(dResult);
                            }
                        }
                    }
                }
            }
        }
        // An empty _dResult means no candidate beat weight 0, and null is returned.
        if (_dResult == null)
        {
            return null;
        }
        else
        {
            if (_dResult.Count >= 1)
            {
                return _dResult;
            }
            else
            {
                return null;
            }
        }
    }

    public bool CheckShuffle()
    {
        return true;
    }

    /// <summary>
    /// Finds the first movable piece whose skill value is 17 and pairs it with a neighbour it can
    /// be swiped onto, trying right, down, left, then up. The neighbour must hold a piece whose
    /// CandyType is not between 7 and 98 (CheckCandyNull with isCandy). The result holds the
    /// special with its direction plus the neighbour with NONE.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckSkillForCai()
    {
        int iCol = LevelManager.Instance.GribVisibleSize.width;
        int iRow = LevelManager.Instance.GribVisibleSize.height;
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < iCol; i++)
        {
            for (int j = 0; j < iRow; j++)
            {
                if (!CheckCandyNull(j, i))
                {
                    continue;
                }
                if (isLockMove(j, i))
                {
                    continue;
                }
                Vector2 target = new Vector2(j, i);
                // Example: a 17 at (2,5) with a plain piece at (2,6) and no wall between gives
                // {(2,5): Right, (2,6): NONE}.
                if (CheckSkill(target) == 17)
                {
                    if (CheckCandyNull(j, i + 1, true) && CheckOrientationMove((Int32)target.x, (Int32)target.y, OrientationType.Right) == false)
                    {
                        dResult.Add(target, OrientationType.Right);
                        dResult.Add(new Vector2(j, i + 1), OrientationType.NONE);
                        return dResult;
                    }
                    else if (CheckCandyNull(j - 1, i, true) && CheckOrientationMove((Int32)target.x, (Int32)target.y, OrientationType.Down) == false)
                    {
                        dResult.Add(target, OrientationType.Down);
                        dResult.Add(new Vector2(j - 1, i), OrientationType.NONE);
                        return dResult;
                    }
                    else if (CheckCandyNull(j, i - 1, true) && CheckOrientationMove((Int32)target.x, (Int32)target.y, OrientationType.Left) == false)
                    {
                        dResult.Add(target, OrientationType.Left);
                        dResult.Add(new Vector2(j, i - 1), OrientationType.NONE);
                        return dResult;
                    }
                    else if (CheckCandyNull(j + 1, i, true) && CheckOrientationMove((Int32)target.x, (Int32)target.y, OrientationType.Up) == false)
                    {
                        dResult.Add(target, OrientationType.Up);
                        dResult.Add(new Vector2(j + 1, i), OrientationType.NONE);
                        return dResult;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// For each movable special, CheckRoundSkill finds its best special neighbour that can swipe
    /// into it. The pair with the largest summed skill value wins, with only a strictly larger
    /// value replacing it. null means no two specials can meet.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckStalemateTipSkillToSkill_Precedence()
    {
        int iRow = LevelManager.Instance.GribVisibleSize.width;
        int iCol = LevelManager.Instance.GribVisibleSize.height;
        int iSkillValue = 0;
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        for (int i = 0; i < iRow; i++)
        {
            for (int j = 0; j < iCol; j++)
            {
                if (!CheckCandyNull(j, i))
                {
                    continue;
                }
                if (isLockMove(j, i))
                {
                    continue;
                }
                Dictionary<Vector2, OrientationType> dData = CheckRoundSkill(j, i);
                if (dData == null)
                {
                    continue;
                }
                int iWeight = getWeightForData(dData);
                if (iWeight > iSkillValue)
                {
                    iSkillValue = iWeight;
                    dResult = dData;
                }
            }
        }
        if (iSkillValue > 0)
        {
            return dResult;
        }
        return null;
    }

    /// <summary>
    /// Sums (int)skillType over every key, with empty or off-board cells adding 0; a null
    /// dictionary gives 0. Example: cells with values 0, 3 and 5 give 8. The SkillType numbering
    /// therefore sets the hint priorities.
    /// </summary>
    public int getWeightForData(Dictionary<Vector2, OrientationType> dResult)
    {
        if (dResult == null)
        {
            return 0;
        }
        int _intValue = 0;
        for (int j = 0; j < dResult.Keys.Count; j++)
        {
            Vector2 target = dResult.Keys.ToArray()[j];
            _intValue += CheckSkill(target);
        }
        return _intValue;
    }

    /// <summary>
    /// Returns true when the piece at (x, y) cannot be swiped in that direction. Blocking comes
    /// from a wall flag on its own top, the opposite flag on the neighbour's top, a neighbour off
    /// the board, or a neighbour failing isLockMove. Left pairs top3 with the neighbour's top4,
    /// Right pairs top4 with top3, Down pairs top2 with top1, and Up pairs top1 with top2. Left and
    /// Right change the column; Down and Up change the row.
    /// </summary>
    public bool CheckOrientationMove(int x, int y, OrientationType _OrientationType)
    {
        if (_OrientationType == OrientationType.Left)
        {
            // The cell's own top is read before any bounds test, so (x, y) must already be on the
            // board; only the neighbour is range-checked.
            TopObj topObj = TopSpawner.spawn.TopObjArray[x, y];
            if (topObj)
            {
                if (topObj.top3)
                {
                    return true;
                }
            }
            if (x >= Singleton<LevelManager>.Instance.GribVisibleSize.height || y - 1 >= Singleton<LevelManager>.Instance.GribVisibleSize.width)
            {
                return true;
            }
            if (x < 0 || y - 1 < 0)
            {
                return true;
            }
            TopObj topObj1 = TopSpawner.spawn.TopObjArray[x, y - 1];
            if (topObj1)
            {
                if (topObj1.top4)
                {
                    return true;
                }
            }
            // isLockMove also rejects empty cells and immovable types, so a swipe into a hole or
            // onto a fixed piece counts as blocked.
            if (isLockMove(x, y - 1))
            {
                return true;
            }

        }
        else if (_OrientationType == OrientationType.Right)
        {
            TopObj topObj = TopSpawner.spawn.TopObjArray[x, y];
            if (topObj)
            {
                if (topObj.top4)
                {
                    return true;
                }
            }
            if (x >= Singleton<LevelManager>.Instance.GribVisibleSize.height || y + 1 >= Singleton<LevelManager>.Instance.GribVisibleSize.width)
            {
                return true;
            }
            if (x < 0 || y + 1 < 0)
            {
                return true;
            }
            TopObj topObj1 = TopSpawner.spawn.TopObjArray[x, y + 1];
            if (topObj1)
            {
                if (topObj1.top3)
                {
                    return true;
                }
            }
            if (isLockMove(x, y + 1))
            {
                return true;
            }
        }
        else if (_OrientationType == OrientationType.Down)
        {
            TopObj topObj = TopSpawner.spawn.TopObjArray[x, y];
            if (topObj)
            {
                if (topObj.top2)
                {
                    return true;
                }
            }
            if (x - 1 >= Singleton<LevelManager>.Instance.GribVisibleSize.height || y >= Singleton<LevelManager>.Instance.GribVisibleSize.width)
            {
                return true;
            }
            if (x - 1 < 0 || y < 0)
            {
                return true;
            }
            TopObj topObj1 = TopSpawner.spawn.TopObjArray[x - 1, y];
            if (topObj1)
            {
                if (topObj1.top1)
                {
                    return true;
                }
            }
            if (isLockMove(x - 1, y))
            {
                return true;
            }
        }
        else
        {
            // Any value other than Left, Right or Down, NONE included, is handled as Up toward row
            // x+1.
            TopObj topObj = TopSpawner.spawn.TopObjArray[x, y];
            if (topObj)
            {
                if (topObj.top1)
                {
                    return true;
                }
            }
            if (x + 1 >= Singleton<LevelManager>.Instance.GribVisibleSize.height || y >= Singleton<LevelManager>.Instance.GribVisibleSize.width)
            {
                return true;
            }
            if (x + 1 < 0 || y < 0)
            {
                return true;
            }
            TopObj topObj1 = TopSpawner.spawn.TopObjArray[x + 1, y];
            if (topObj1)
            {
                if (topObj1.top2)
                {
                    return true;
                }
            }
            if (isLockMove(x + 1, y))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when any entry that carries a direction would move a locked or immovable piece, or move
    /// it into such a cell. NONE entries are ignored.
    /// </summary>
    public bool CheckDataMove(Dictionary<Vector2, OrientationType> dData)
    {
        for (int i = 0; i < dData.Keys.Count; i++)
        {
            Vector2 target = dData.Keys.ToArray()[i];
            OrientationType _OrientationControl = dData[target];
            if (_OrientationControl != OrientationType.NONE)
            {
                if (isLockMove((Int32)target.x, (Int32)target.y))
                {
                    return true;
                }
                if (_OrientationControl == OrientationType.Left)
                {
                    if (isLockMove((Int32)target.x, (Int32)target.y - 1))
                    {
                        return true;
                    }
                }
                else if (_OrientationControl == OrientationType.Right)
                {
                    if (isLockMove((Int32)target.x, (Int32)target.y + 1))
                    {
                        return true;
                    }
                }
                else if (_OrientationControl == OrientationType.Down)
                {
                    if (isLockMove((Int32)target.x - 1, (Int32)target.y))
                    {
                        return true;
                    }
                }
                else
                {
                    // Anything other than Left, Right or Down is treated as Up, toward row x+1.
                    if (isLockMove((Int32)target.x + 1, (Int32)target.y))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when the cell cannot take part in a move: it is off the board, under a lock
    /// (TopSpawner.spawn.CheckLock), empty, or holds a key whose data move field is not Y. With
    /// b_CandyObjArray set, the key comes from the string grid _CandyObjArray instead of the live
    /// pieces.
    /// </summary>
    public bool isLockMove(int x, int y)
    {
        if (x >= Singleton<LevelManager>.Instance.GribVisibleSize.height || y >= Singleton<LevelManager>.Instance.GribVisibleSize.width)
        {
            return true;
        }
        if (x < 0 || y < 0)
        {
            return true;
        }
        if (TopSpawner.spawn.CheckLock(x, y))
        {
            return true;
        }
        if (CandySpawner.spawn.b_CandyObjArray)
        {
            if (CandySpawner.spawn._CandyObjArray[x, y] == null)
            {
                return true;
            }
            else if (Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn._CandyObjArray[x, y]]["move"] != "Y")
            {
                return true;
            }
        }
        else
        {
            if (CandySpawner.spawn.CandyObjArray[x, y] == null)
            {
                return true;
            }
            else if (Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x, y].candy.Key]["move"] != "Y")
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// For a special at (x, y), looks at the four neighbours and keeps the one with the largest
    /// skill value that is a movable piece able to swipe onto (x, y). Row x+1 swipes Down, row x-1
    /// swipes Up, column y-1 swipes Right and column y+1 swipes Left. Returns the centre with NONE
    /// and that neighbour with its direction, or null when the centre is not special or no
    /// neighbour qualifies.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckRoundSkill(int x, int y)
    {
        List<Vector2> bData = new List<Vector2>();
        Vector2 target = new Vector2(x, y);
        if (!CheckCandyNull_ForVecotr(target))
        {
            return null;
        }
        if (CheckSkill(target) <= 0)
        {
            return null;
        }
        int iWeight = 0;
        OrientationType _OrientationType = OrientationType.NONE;
        target = new Vector2(x + 1, y);
        // Each test needs a strictly higher value than the last accepted one, so the last entry of
        // bData is the best neighbour. On a tie the earlier direction in the order Down, Up,
        // Right, Left is kept.
        if (CheckCandyNull_ForVecotr(target) && !isLockMove((Int32)target.x, (Int32)target.y) && !CheckOrientationMove((Int32)target.x, (Int32)target.y, OrientationType.Down) && CheckSkill(target) > iWeight)
        {
            iWeight = CheckSkill(target);
            bData.Add(target);
            _OrientationType = OrientationType.Down;
        }
        target = new Vector2(x - 1, y);
        if (CheckCandyNull_ForVecotr(target) && !isLockMove((Int32)target.x, (Int32)target.y) && !CheckOrientationMove((Int32)target.x, (Int32)target.y, OrientationType.Up) && CheckSkill(target) > iWeight)
        {
            iWeight = CheckSkill(target);
            bData.Add(target);
            _OrientationType = OrientationType.Up;
        }
        target = new Vector2(x, y - 1);
        if (CheckCandyNull_ForVecotr(target) && !isLockMove((Int32)target.x, (Int32)target.y) && !CheckOrientationMove((Int32)target.x, (Int32)target.y, OrientationType.Right) && CheckSkill(target) > iWeight)
        {
            iWeight = CheckSkill(target);
            bData.Add(target);
            _OrientationType = OrientationType.Right;
        }
        target = new Vector2(x, y + 1);
        if (CheckCandyNull_ForVecotr(target) && !isLockMove((Int32)target.x, (Int32)target.y) && !CheckOrientationMove((Int32)target.x, (Int32)target.y, OrientationType.Left) && CheckSkill(target) > iWeight)
        {
            iWeight = CheckSkill(target);
            bData.Add(target);
            _OrientationType = OrientationType.Left;
        }
        if (iWeight > 0)
        {
            target = new Vector2(x, y);
            Dictionary<Vector2, OrientationType> dResule = new Dictionary<Vector2, OrientationType>();
            dResule.Add(target, OrientationType.NONE);
            // _OrientationType was set together with the last accepted neighbour, so the pair
            // always matches.
            dResule.Add(bData[bData.Count - 1], _OrientationType);
            return dResule;
        }
        return null;
    }

    /// <summary>
    /// Returns the skill value of the piece at pos as an int, or 0 for an empty or off-board cell.
    /// A plain piece gives whatever SkillType.NONE converts to.
    /// </summary>
    public int CheckSkill(Vector2 pos)
    {
        int xl = (Int32)pos.x;
        int yl = (Int32)pos.y;
        if (CheckCandyNull(xl, yl))
        {
            CandyObj mObj = CandySpawner.spawn.CandyObjArray[xl, yl];
            return (int)mObj.candy.skillType;
        }
        return 0;
    }

    /// <summary>
    /// Only a CandyType of 6 or lower is checked against PassLevel's goals; higher types are never
    /// targets. A piece must exist at pos, because it is dereferenced without a check.
    /// </summary>
    public bool isTargetCandy(Vector2 pos)
    {
        CandyObj mObj = CandySpawner.spawn.CandyObjArray[(Int32)pos.x, (Int32)pos.y];
        int CandyType = mObj.candy.CandyType;
        if (CandyType <= 6)
        {
            return PassLevel.action.isTargetCandy(CandyType);
        }
        return false;
    }

    /// <summary>
    /// True when any orthogonal neighbour holds a piece whose data has hintRemove Y. Off-board
    /// neighbours count as absent.
    /// </summary>
    public bool CheckRoundisBarrier(Vector2 pos)
    {
        if (_CheckRoundisBarrier((Int32)pos.x + 1, (Int32)pos.y))
        {
            return true;
        }
        if (_CheckRoundisBarrier((Int32)pos.x - 1, (Int32)pos.y))
        {
            return true;
        }
        if (_CheckRoundisBarrier((Int32)pos.x, (Int32)pos.y - 1))
        {
            return true;
        }
        if (_CheckRoundisBarrier((Int32)pos.x, (Int32)pos.y + 1))
        {
            return true;
        }
        return false;
    }
    public bool _CheckRoundisBarrier(int x, int y)
    {
        if (CheckCandyNull(x, y))
        {
            CandyObj mObj = CandySpawner.spawn.CandyObjArray[x, y];
            if (Singleton<DataManager>.Instance.dDataGameObj[mObj.candy.Key]["hintRemove"] == "Y")
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Gives the cell a piece at (x, y) lands on after a swipe: Down is row x-1, Up is row x+1,
    /// Left is column y-1 and Right is column y+1. NONE or any other value gives (100, 100), which
    /// CheckCandyNull rejects on any board smaller than that.
    /// </summary>
    public Vector2 GetOrientationTypePos(int x, int y, OrientationType _OrientationType)
    {
        if (_OrientationType == OrientationType.Down)
        {
            return new Vector2(x - 1, y);
        }
        else if (_OrientationType == OrientationType.Up)
        {
            return new Vector2(x + 1, y);
        }
        else if (_OrientationType == OrientationType.Left)
        {
            return new Vector2(x, y - 1);
        }
        else if (_OrientationType == OrientationType.Right)
        {
            return new Vector2(x, y + 1);
        }
        else if (_OrientationType == OrientationType.NONE)
        {
            return new Vector2(100, 100);
        }
        return new Vector2(100, 100);
    }
    /// <summary>
    /// True as soon as some cell starts three of one type along its row (columns i to i+2) or its
    /// column (rows j to j+2), or forms the three-cell corner (j,i), (j+1,i), (j,i+1). 6666, the
    /// value for covered cells, is excluded as a start. Empty or unremovable cells each get a fresh
    /// number from GetCandyType, so they never complete a match.
    /// </summary>
    public bool CheckThreeRemove()
    {
        int iCol = Singleton<LevelManager>.Instance.GribVisibleSize.width;
        int iRow = Singleton<LevelManager>.Instance.GribVisibleSize.height;
        for (int i = 0; i < iCol; i++)
        {
            for (int j = 0; j < iRow; j++)
            {
                Vector2 vec_00;
                Vector2 vec_01;
                Vector2 vec_02;
                Vector2 vec_10;
                Vector2 vec_20;
                vec_00 = new Vector2(j, i);
                vec_01 = new Vector2(j, i + 1);
                vec_02 = new Vector2(j, i + 2);
                vec_10 = new Vector2(j + 1, i);
                vec_20 = new Vector2(j + 2, i);
                if (GetCandyType(j, i) != 6666 &&
                    GetCandyType((Int32)vec_00.x, (Int32)vec_00.y) == GetCandyType((Int32)vec_01.x, (Int32)vec_01.y) &&
                    GetCandyType((Int32)vec_00.x, (Int32)vec_00.y) == GetCandyType((Int32)vec_02.x, (Int32)vec_02.y))
                {
                    return true;
                }
                else if (GetCandyType(j, i) != 6666 && GetCandyType((Int32)vec_00.x, (Int32)vec_00.y) == GetCandyType((Int32)vec_10.x, (Int32)vec_10.y) &&
                    GetCandyType((Int32)vec_00.x, (Int32)vec_00.y) == GetCandyType((Int32)vec_20.x, (Int32)vec_20.y))
                {

                    return true;
                }
                else if (GetCandyType(j, i) != 6666 && GetCandyType((Int32)vec_00.x, (Int32)vec_00.y) == GetCandyType((Int32)vec_10.x, (Int32)vec_10.y) &&
                    GetCandyType((Int32)vec_00.x, (Int32)vec_00.y) == GetCandyType((Int32)vec_01.x, (Int32)vec_01.y) &&
                    GetCandyType((Int32)vec_10.x, (Int32)vec_10.y) == GetCandyType((Int32)vec_01.x, (Int32)vec_01.y))
                {

                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the first swap that makes a run of three, as three entries: the two matching cells
    /// with NONE and the mover with its direction. Each cell (j, i) is tested against four
    /// partners: the next column, the next row, and the cells two rows or two columns away. The
    /// options filter candidates: isLock requires a lock top in the pair, isTask requires a goal
    /// piece as mover, and bBarrier requires a hintRemove piece beside the landing cell or the
    /// pair. After a win it returns only a single (0, 0) marker.
    /// </summary>
    public Dictionary<Vector2, OrientationType> CheckStalemate(bool isLock = false, bool isTask = false, bool bBarrier = false)
    {
        Dictionary<Vector2, OrientationType> dResult = new Dictionary<Vector2, OrientationType>();
        if (PassLevel.isWinFlag)
        {
            dResult.Add(new Vector2(0, 0), OrientationType.NONE);
            return dResult;
        }
        int iCol = Singleton<LevelManager>.Instance.GribVisibleSize.width;
        int iRow = Singleton<LevelManager>.Instance.GribVisibleSize.height;
        for (int i = 0; i < iCol; i++)
        {
            for (int j = 0; j < iRow; j++)
            {
                if (!CheckCandyNull(j, i))
                {
                    continue;
                }
                Vector2 vec_00;
                Vector2 vec_01;
                Vector2 vec_02;
                Vector2 vec_10;
                Vector2 vec_20;
                vec_00 = new Vector2(j, i);
                vec_01 = new Vector2(j, i + 1);
                vec_02 = new Vector2(j, i + 2);
                vec_10 = new Vector2(j + 1, i);
                vec_20 = new Vector2(j + 2, i);
                // pdlock true allows the pair. Only with isLock set can it turn false, which
                // happens for pairs where neither cell has a lock top.
                bool pdlock = true;
                if (isLock)
                {
                    if (TopSpawner.spawn.CheckLock(j, i) || TopSpawner.spawn.CheckLock(j, i + 1))
                    {
                        pdlock = true;
                    }
                    else
                    {
                        pdlock = false;
                    }
                }
                // Pair on one row: (j,i) and (j,i+1). Example: pair (3,4),(3,5), a same-type piece
                // at (4,3) and nothing blocking give {(3,4): NONE, (3,5): NONE, (4,3): Down},
                // since Down lands it on (3,3).
                if (GetCandyType((Int32)vec_00.x, (Int32)vec_00.y) == GetCandyType((Int32)vec_01.x, (Int32)vec_01.y) && pdlock)
                {
                    Int32 iThisType = GetCandyType((Int32)vec_00.x, (Int32)vec_00.y);
                    Dictionary<Vector2, OrientationType> _dDataOne = new Dictionary<Vector2, OrientationType>();
                    _dDataOne.Add(new Vector2(j + 1, i - 1), OrientationType.Down);
                    _dDataOne.Add(new Vector2(j, i - 2), OrientationType.Right);
                    _dDataOne.Add(new Vector2(j - 1, i - 1), OrientationType.Up);

                    _dDataOne.Add(new Vector2(j + 1, i + 2), OrientationType.Down);
                    _dDataOne.Add(new Vector2(j, i + 3), OrientationType.Left);
                    _dDataOne.Add(new Vector2(j - 1, i + 2), OrientationType.Up);
                    for (int dc = 0; dc < _dDataOne.Keys.Count; dc++)
                    {
                        Vector2 target = _dDataOne.Keys.ToArray()[dc];

                        // All covered cells share 6666, so that value is excluded here. The fresh
                        // numbers given to other unmatched cells need no such test.
                        if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType && iThisType != 6666)
                        {
                            if (isLockMove((Int32)target.x, (Int32)target.y))
                            {
                                continue;
                            }
                            if (CheckOrientationMove((Int32)target.x, (Int32)target.y, _dDataOne[target]))
                            {
                                continue;
                            }
                            if (isTask)
                            {
                                if (isTargetCandy(target) == false)
                                {
                                    continue;
                                }
                            }
                            if (bBarrier)
                            {
                                // The empty if-body keeps the candidate. continue rejects it only
                                // when none of the three places touches a hintRemove piece.
                                if (CheckRoundisBarrier(GetOrientationTypePos((Int32)target.x, (Int32)target.y, _dDataOne[target]))
                                    || CheckRoundisBarrier(vec_00) || CheckRoundisBarrier(new Vector2(j, i + 1)))
                                {

                                }
                                else
                                {
                                    continue;
                                }
                            }
                            dResult.Add(vec_00, OrientationType.NONE);
                            dResult.Add(new Vector2(j, i + 1), OrientationType.NONE);
                            dResult.Add(target, _dDataOne[target]);
                            return dResult;
                        }
                    }
                }
                pdlock = true;
                if (isLock)
                {
                    if (TopSpawner.spawn.CheckLock(j, i) || TopSpawner.spawn.CheckLock(j + 1, i))
                    {
                        pdlock = true;
                    }
                    else
                    {
                        pdlock = false;
                    }
                }
                // Pair in one column: (j,i) and (j+1,i). Movers land on (j-1,i) or (j+2,i).
                if (GetCandyType((Int32)vec_00.x, (Int32)vec_00.y) == GetCandyType((Int32)vec_10.x, (Int32)vec_10.y) && pdlock)
                {
                    Int32 iThisType = GetCandyType((Int32)vec_00.x, (Int32)vec_00.y);
                    Dictionary<Vector2, OrientationType> _dDataOne = new Dictionary<Vector2, OrientationType>();
                    _dDataOne.Add(new Vector2(j - 1, i - 1), OrientationType.Right);
                    _dDataOne.Add(new Vector2(j - 2, i), OrientationType.Up);
                    _dDataOne.Add(new Vector2(j - 1, i + 1), OrientationType.Left);

                    _dDataOne.Add(new Vector2(j + 2, i - 1), OrientationType.Right);
                    _dDataOne.Add(new Vector2(j + 2, i + 1), OrientationType.Left);
                    _dDataOne.Add(new Vector2(j + 3, i), OrientationType.Down);
                    for (int dc = 0; dc < _dDataOne.Keys.Count; dc++)
                    {
                        Vector2 target = _dDataOne.Keys.ToArray()[dc];
                        if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType && iThisType != 6666)
                        {
                            if (isLockMove((Int32)target.x, (Int32)target.y))
                            {
                                continue;
                            }
                            if (CheckOrientationMove((Int32)target.x, (Int32)target.y, _dDataOne[target]))
                            {
                                continue;
                            }
                            if (isTask)
                            {
                                if (isTargetCandy(target) == false)
                                {
                                    continue;
                                }
                            }
                            if (bBarrier)
                            {
                                if (CheckRoundisBarrier(GetOrientationTypePos((Int32)target.x, (Int32)target.y, _dDataOne[target]))
                                    || CheckRoundisBarrier(vec_00) || CheckRoundisBarrier(new Vector2(j + 1, i)))
                                {

                                }
                                else
                                {
                                    continue;
                                }
                            }
                            dResult.Add(vec_00, OrientationType.NONE);
                            dResult.Add(new Vector2(j + 1, i), OrientationType.NONE);
                            dResult.Add(target, _dDataOne[target]);
                            return dResult;
                        }
                    }
                }
                pdlock = true;
                if (isLock)
                {
                    if (TopSpawner.spawn.CheckLock(j, i) || TopSpawner.spawn.CheckLock(j + 2, i))
                    {
                        pdlock = true;
                    }
                    else
                    {
                        pdlock = false;
                    }
                }
                // Gap in a column: (j,i) and (j+2,i) match, and a side piece slides into (j+1,i).
                if (GetCandyType((Int32)vec_00.x, (Int32)vec_00.y) == GetCandyType((Int32)vec_20.x, (Int32)vec_20.y) && pdlock)
                {
                    Int32 iThisType = GetCandyType((Int32)vec_00.x, (Int32)vec_00.y);
                    Dictionary<Vector2, OrientationType> _dDataOne = new Dictionary<Vector2, OrientationType>();
                    _dDataOne.Add(new Vector2(j + 1, i - 1), OrientationType.Right);
                    _dDataOne.Add(new Vector2(j + 1, i + 1), OrientationType.Left);
                    for (int dc = 0; dc < _dDataOne.Keys.Count; dc++)
                    {
                        Vector2 target = _dDataOne.Keys.ToArray()[dc];
                        if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType && iThisType != 6666)
                        {
                            if (isLockMove((Int32)target.x, (Int32)target.y))
                            {
                                continue;
                            }
                            if (CheckOrientationMove((Int32)target.x, (Int32)target.y, _dDataOne[target]))
                            {
                                continue;
                            }
                            if (isTask)
                            {
                                if (isTargetCandy(target) == false)
                                {
                                    continue;
                                }
                            }
                            if (bBarrier)
                            {
                                if (CheckRoundisBarrier(GetOrientationTypePos((Int32)target.x, (Int32)target.y, _dDataOne[target]))
                                        || CheckRoundisBarrier(vec_00) || CheckRoundisBarrier(new Vector2(j + 2, i)))
                                {

                                }
                                else
                                {
                                    continue;
                                }
                            }
                            dResult.Add(vec_00, OrientationType.NONE);
                            dResult.Add(new Vector2(j + 2, i), OrientationType.NONE);
                            dResult.Add(target, _dDataOne[target]);

                            return dResult;
                        }
                    }
                }

                pdlock = true;
                if (isLock)
                {
                    if (TopSpawner.spawn.CheckLock(j, i) || TopSpawner.spawn.CheckLock(j, i + 2))
                    {
                        pdlock = true;
                    }
                    else
                    {
                        pdlock = false;
                    }
                }
                // Gap in a row: (j,i) and (j,i+2) match, and a piece from row j+1 or j-1 slides
                // into (j,i+1).
                if (GetCandyType((Int32)vec_00.x, (Int32)vec_00.y) == GetCandyType((Int32)vec_02.x, (Int32)vec_02.y) && pdlock)
                {
                    Int32 iThisType = GetCandyType((Int32)vec_00.x, (Int32)vec_00.y);
                    Dictionary<Vector2, OrientationType> _dDataOne = new Dictionary<Vector2, OrientationType>();
                    _dDataOne.Add(new Vector2(j + 1, i + 1), OrientationType.Down);
                    _dDataOne.Add(new Vector2(j - 1, i + 1), OrientationType.Up);
                    for (int dc = 0; dc < _dDataOne.Keys.Count; dc++)
                    {
                        Vector2 target = _dDataOne.Keys.ToArray()[dc];
                        if (GetCandyType((Int32)target.x, (Int32)target.y) == iThisType && iThisType != 6666)
                        {
                            if (isLockMove((Int32)target.x, (Int32)target.y))
                            {
                                continue;
                            }
                            if (CheckOrientationMove((Int32)target.x, (Int32)target.y, _dDataOne[target]))
                            {
                                continue;
                            }
                            if (isTask)
                            {
                                if (isTargetCandy(target) == false)
                                {
                                    continue;
                                }
                            }
                            if (bBarrier)
                            {
                                if (CheckRoundisBarrier(GetOrientationTypePos((Int32)target.x, (Int32)target.y, _dDataOne[target]))
                                    || CheckRoundisBarrier(vec_00) || CheckRoundisBarrier(new Vector2(j, i + 2)))
                                {

                                }
                                else
                                {
                                    continue;
                                }
                            }
                            dResult.Add(vec_00, OrientationType.NONE);
                            dResult.Add(new Vector2(j, i + 2), OrientationType.NONE);
                            dResult.Add(target, _dDataOne[target]);

                            return dResult;
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// True only where a piece exists and the mask D holds 1 at the same [row, col]. D must cover
    /// the visible board.
    /// </summary>
    public bool GetCandyTypeD(int x, int y, Int32[,] D)
    {
        if (CheckCandyNull(x, y))
        {
            if (D[x, y] == 1)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the type used for matching. Cells under a T, T2, X1 or X2 top give 6666. Empty,
    /// off-board or non-removable cells give a fresh CandyCoungIndex value, so they never equal
    /// anything. In string-grid mode the type comes from the data table, with 47 to 52 folded onto
    /// 1 to 6; otherwise the live CandyType is returned.
    /// </summary>
    public Int32 GetCandyType(int x, int y)
    {
        if (CheckCandyNull(x, y))
        {
            if (TopSpawner.spawn.TopObjArray[x, y] && TopSpawner.spawn.TopObjArray[x, y].top.Key == "T")
            {
                return 6666;
            }
            if (TopSpawner.spawn.TopObjArray[x, y] && TopSpawner.spawn.TopObjArray[x, y].top.Key == "T2")
            {
                return 6666;
            }
            if (TopSpawner.spawn.TopObjArray[x, y] && TopSpawner.spawn.TopObjArray[x, y].top.Key == "X1")
            {
                return 6666;
            }
            if (TopSpawner.spawn.TopObjArray[x, y] && TopSpawner.spawn.TopObjArray[x, y].top.Key == "X2")
            {
                return 6666;
            }
            if (CandySpawner.spawn.b_CandyObjArray)
            {
                string _bb = CandySpawner.spawn._CandyObjArray[x, y];
                if (Singleton<DataManager>.Instance.dDataGameObj[_bb]["remove"] != "Y")
                {
                    return CandyCoungIndex++;
                }
                int etf = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[_bb]["type"]);
                // Example: data type 49 becomes 3 and so matches a type-3 piece.
                if (etf >= 47 && etf <= 52)
                {
                    etf = etf - 46;
                }
                return etf;
            }
            else
            {
                CandyObj mObj = CandySpawner.spawn.CandyObjArray[x, y];
                if (Singleton<DataManager>.Instance.dDataGameObj[mObj.candy.Key]["remove"] != "Y")
                {
                    return CandyCoungIndex++;
                }
                return mObj.candy.CandyType;
            }
        }
        return CandyCoungIndex++;
    }

    /// <summary>
    /// Flood-fills from obj over orthogonal neighbours of the same CandyType. For a group of three
    /// or more, it marks which members are removed and which single member becomes a special. It
    /// skips pieces that are non-removable, busy, already grouped or protected, and pieces under T,
    /// T2, X1 or X2 tops. Members are flagged isCheck so later seeds in Check skip them. The winner
    /// gets isProtect and state CHANGE, the others REMOVE, and Remove applies both later.
    /// </summary>
    public void CheckCreateSkillAndRemove(CandyObj obj)
    {
        // Any exception from the data lookup, such as a key missing from the table, ends the call
        // quietly.
        try
        {
            if (Singleton<DataManager>.Instance.dDataGameObj[obj.candy.Key]["remove"] != "Y")
            {
                return;
            }
        }
        catch (System.Exception)
        {
            return;
        }
        if (obj.candy.State != CandyState.NONE || obj.candy.isCheck || obj.candy.isProtect)
        {
            return;
        }
        List<CandyObj> mListObj = new List<CandyObj>();
        if (TopSpawner.spawn.TopObjArray[(Int32)obj.candy.Position.x, (Int32)obj.candy.Position.y])
        {
            if (TopSpawner.spawn.TopObjArray[(Int32)obj.candy.Position.x, (Int32)obj.candy.Position.y].top.Key == "T")
            {
                return;
            }
            if (TopSpawner.spawn.TopObjArray[(Int32)obj.candy.Position.x, (Int32)obj.candy.Position.y].top.Key == "T2")
            {
                return;
            }
            if (TopSpawner.spawn.TopObjArray[(Int32)obj.candy.Position.x, (Int32)obj.candy.Position.y].top.Key == "X1")
            {
                return;
            }
            if (TopSpawner.spawn.TopObjArray[(Int32)obj.candy.Position.x, (Int32)obj.candy.Position.y].top.Key == "X2")
            {
                return;
            }
        }
        mListObj.Add(obj);
        // The list grows while it is being iterated, which gives a breadth-first search.
        // FindObjByList compares positions, so each cell enters once. Neighbours that are not idle
        // or sit under a blocking top are not added.
        for (int i = 0; i < mListObj.Count; i++)
        {
            CandyObj mObj = mListObj[i];
            List<CandyObj> mList = GetCandyGround(mObj);
            for (int j = 0; j < mList.Count; j++)
            {
                if (FindObjByList(mListObj, mList[j]) == false && mList[j].candy.State == CandyState.NONE)
                {
                    if (TopSpawner.spawn.TopObjArray[(Int32)mList[j].candy.Position.x, (Int32)mList[j].candy.Position.y])
                    {
                        if (TopSpawner.spawn.TopObjArray[(Int32)mList[j].candy.Position.x, (Int32)mList[j].candy.Position.y].top.Key == "T")
                        {
                            continue;
                        }
                        if (TopSpawner.spawn.TopObjArray[(Int32)mList[j].candy.Position.x, (Int32)mList[j].candy.Position.y].top.Key == "T2")
                        {
                            continue;
                        }
                        if (TopSpawner.spawn.TopObjArray[(Int32)mList[j].candy.Position.x, (Int32)mList[j].candy.Position.y].top.Key == "X1")
                        {
                            continue;
                        }
                        if (TopSpawner.spawn.TopObjArray[(Int32)mList[j].candy.Position.x, (Int32)mList[j].candy.Position.y].top.Key == "X2")
                        {
                            continue;
                        }
                    }
                    mListObj.Add(mList[j]);
                    // Only added neighbours are flagged; the seed stays unflagged, and Check
                    // reaches it just once in its scan.
                    mList[j].candy.isCheck = true;
                }
            }
        }
        // Groups of fewer than three are left alone. If any member is no longer idle, the whole
        // group is abandoned.
        if (mListObj.Count >= 3)
        {
            for (int i = 0; i < mListObj.Count; i++)
            {
                if (mListObj[i].candy.State != CandyState.NONE)
                {
                    return;
                }
            }
            SkillType mType = SkillType.NONE;
            CandyObj _CandyObj1 = null;
            for (int i = 0; i < mListObj.Count; i++)
            {

                CandyObj mObjJ = mListObj[i];
                // The highest SkillType wins by enum order, and on equal values the first member
                // in search order keeps the win. Members whose own lines give F_SKILL are marked
                // REMOVE immediately.
                SkillType _SkillType = checkSearchSkill(mListObj[i]);
                if (_SkillType > mType)
                {
                    mType = _SkillType;
                    _CandyObj1 = mListObj[i];
                }
                if (_SkillType== SkillType.F_SKILL)
                {
                    mObjJ.candy.State = CandyState.REMOVE;
                }
            }
            if (_CandyObj1 != null)
            {
                // Protecting the winner now makes later calls in this pass return at once for it.
                _CandyObj1.candy.isProtect = true;
            }
            for (int i = 0; i < mListObj.Count; i++)
            {
                CandyObj mObj = mListObj[i];
                // mListObjRow holds GetCollumn's result and mListObjCol holds GetRow's. The
                // merge-score step below pairs the first with neighbours in rows x-1 and x+1 and
                // the second with columns y-1 and y+1.
                List<CandyObj> mListObjRow = mObj.GetCollumn(mObj.candy.Position, mObj.candy.CandyType);
                List<CandyObj> mListObjCol = mObj.GetRow(mObj.candy.Position, mObj.candy.CandyType);
                // For members other than the winner, a line containing a moving or isChangeC piece
                // is dropped, so it cannot trigger this member's removal.
                if (mObj != _CandyObj1)
                {
                    for (int j = 0; j < mListObjRow.Count; j++)
                    {
                        if (mListObjRow[j].candy.State == CandyState.MOVE
                            || mListObjRow[j].candy.State == CandyState.MOVING
                            || mListObjRow[j].candy.isChangeC)
                        {
                            mListObjRow.Clear();
                        }
                    }
                    for (int j = 0; j < mListObjCol.Count; j++)
                    {
                        if (mListObjCol[j].candy.State == CandyState.MOVE
                            || mListObjCol[j].candy.State == CandyState.MOVING
                            || mListObjCol[j].candy.isChangeC)
                        {
                            mListObjCol.Clear();
                        }
                    }
                }
                // A member that is itself isChangeC keeps neither line, so this group does not
                // remove it.
                if (mObj.candy.isChangeC)
                {
                    mListObjRow.Clear();
                    mListObjCol.Clear();
                }
                int rowThat = 0;
                for (int j = 0; j < mListObjRow.Count; j++)
                {
                    if (Singleton<DataManager>.Instance.dDataGameObj[mListObjRow[j].candy.Key]["specialtype"] != string.Empty)
                    {
                        int typeSpecial = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[mListObjRow[j].candy.Key]["specialtype"]);
                        if (typeSpecial == 100)
                        {
                            rowThat++;
                        }
                    }
                }
                string keyThat = Singleton<DataManager>.Instance.dDataGameObj[mObj.candy.Key]["specialtype"];
                // A specialtype-100 member whose line is made entirely of specialtype-100 pieces
                // ignores that line, so the line does not remove it.
                if (keyThat == "100" && rowThat == mListObjRow.Count)
                {
                    mListObjRow.Clear();
                }
                int colThat = 0;
                for (int j = 0; j < mListObjCol.Count; j++)
                {
                    if (Singleton<DataManager>.Instance.dDataGameObj[mListObjCol[j].candy.Key]["specialtype"] != string.Empty)
                    {
                        int typeSpecial = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[mListObjCol[j].candy.Key]["specialtype"]);
                        if (typeSpecial == 100)
                        {
                            colThat++;
                        }
                    }
                }
                if (keyThat == "100" && colThat == mListObjCol.Count)
                {
                    mListObjCol.Clear();
                }
                // A member joins the removal only when one of its lines holds two or more
                // same-type pieces. Members that touch the group without lining up stay.
                if (mListObjRow.Count >= 2 || mListObjCol.Count >= 2)
                {
                    bool islaying = false;
                    // islaying becomes true when SkillController.Controlle.isCanLaying1 allows it
                    // at the seed obj's cell or at any cell of a qualifying line.
                    if (SkillController.Controlle.isCanLaying1((int)obj.candy.Position.x, (int)obj.candy.Position.y))
                    {
                        islaying = true;
                    }
                    if (mListObjRow.Count >= 2)
                    {
                        for (int j = 0; j < mListObjRow.Count; j++)
                        {
                            if (SkillController.Controlle.isCanLaying1((int)mListObjRow[j].candy.Position.x, (int)mListObjRow[j].candy.Position.y))
                            {
                                islaying = true;
                            }
                        }
                    }
                    if (mListObjCol.Count >= 2)
                    {
                        for (int j = 0; j < mListObjCol.Count; j++)
                        {
                            if (SkillController.Controlle.isCanLaying1((int)mListObjCol[j].candy.Position.x, (int)mListObjCol[j].candy.Position.y))
                            {
                                islaying = true;
                            }
                        }
                    }
                    mObj.candy.islaying = islaying;
                    mObj.candy.RemoveIndex = 0f;
                    // The winner is not removed; it turns into the special at the end.
                    if (mObj == _CandyObj1)
                    {
                        continue;
                    }
                    if (mObj.candy.State != CandyState.REMOVING)
                    {
                        mObj.candy.State = CandyState.REMOVE;
                        // A special already marked for removal skips the merge score.
                        if (mObj.candy.skillType != SkillType.NONE)
                        {
                            continue;
                        }
                        // Example: mListObjRow holds 2 pieces and same-type pieces sit at rows x-1
                        // and x+1, so this member is in the middle of its run and is flagged
                        // isPostMergeCandy with imergeScore 60.
                        if (mListObjRow.Count == 2)
                        {
                            if (CheckScoreCandyGround(mObj, true))
                            {
                                mObj.candy.isPostMergeCandy = true;
                                mObj.candy.imergeScore = 60;
                            }
                        }
                        else if (mListObjCol.Count == 2)
                        {
                            if (CheckScoreCandyGround(mObj, false) != false)
                            {
                                mObj.candy.isPostMergeCandy = true;
                                mObj.candy.imergeScore = 60;
                            }
                        }
                    }
                }
            }
            // When the winning shape is F_SKILL, every member lined up with any same-type piece is
            // sent toward the position DataManager gives for the winner's row and column, through
            // RemoveBySkillCompound.
            if (_CandyObj1 != null && mType == SkillType.F_SKILL)
            {
                for (int i = 0; i < mListObj.Count; i++)
                {
                    CandyObj mObj = mListObj[i];
                    List<CandyObj> mListObjRow = mObj.GetCollumn(mObj.candy.Position, mObj.candy.CandyType);
                    List<CandyObj> mListObjCol = mObj.GetRow(mObj.candy.Position, mObj.candy.CandyType);
                    if (mListObjRow.Count >= 1 || mListObjCol.Count >= 1)
                    {
                        if (mObj == _CandyObj1)
                        {
                            continue;
                        }
                        if (mObj.candy.State != CandyState.REMOVING)
                        {
                            if (_CandyObj1 != null && mType != SkillType.NONE)
                            {
                                mObj.RemoveBySkillCompound(
                                     Singleton<DataManager>.Instance.GetPositionByRowCol(
                                    (Int32)_CandyObj1.candy.Position.x,
                                    (Int32)_CandyObj1.candy.Position.y));
                            }
                            else
                            {
                                mObj.candy.State = CandyState.REMOVE;
                            }
                        }
                    }

                }
            }
            if (_CandyObj1 != null)
            {
                // A winner that was already special has its old skill removed before the new type
                // is stored.
                if (_CandyObj1.candy.skillType != SkillType.NONE)
                {
                    _CandyObj1.RemoveSkill();
                }
                _CandyObj1.candy.isProtect = true;
                _CandyObj1.candy.skillType = mType;
                // CHANGE is the state Remove looks for before calling ChangeToSkill.
                _CandyObj1.candy.State = CandyState.CHANGE;
            }
        }
    }
    /// <summary>
    /// Applies the mark left by grouping. CHANGE turns the piece into the special in its skillType
    /// and, for C_SKILL, records one step of the createcai challenge; REMOVE destroys it. Returns
    /// true when either happened and false for any other state.
    /// </summary>
    public bool Remove(CandyObj mObj)
    {
        if (mObj.candy.State == CandyState.CHANGE)
        {
            SkillType skill = mObj.candy.skillType;
            int iType = mObj.candy.CandyType;
            mObj.isFly = false;
            if (skill == SkillType.C_SKILL)
            {
                Singleton<DataManager>.Instance.SetChallenge("createcai", 1, false, 0);
            }
            if (mObj != null)
            {
                mObj.ChangeToSkill(skill, true, false, true);
            }
            return true;
        }
        else if (mObj.candy.State == CandyState.REMOVE)
        {
            mObj.Destroy();
            return true;
        }
        return false;
    }
    /// <summary>
    /// Tests membership by board position, not by reference, so any object at the same cell counts
    /// as found.
    /// </summary>
    public bool FindObjByList(List<CandyObj> list, CandyObj obj)
    {
        for (int i = 0; i < list.Count; i++)
        {
            CandyObj mObj = list[i];
            if (mObj.candy.Position.x == obj.candy.Position.x && mObj.candy.Position.y == obj.candy.Position.y)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Decides which special, if any, obj's lines earn. A non-idle or isChangeC piece in either
    /// line, or specialtype 100 on obj or any line piece, gives NONE. With five or more in total,
    /// four or more in one line gives C_SKILL. If instead both lines hold two or more, the result
    /// is T_SKILL when obj has same-type neighbours on both sides in one line and L_SKILL when it
    /// has one side only. Otherwise more than two in mListObjRow gives V_SKILL, and more than two
    /// in mListObjCol gives H_SKILL.
    /// </summary>
    public SkillType checkSearchSkill(CandyObj obj)
    {
        CandyObj mObj = obj;
        List<CandyObj> mListObjRow = mObj.GetRow(mObj.candy.Position, mObj.candy.CandyType);
        List<CandyObj> mListObjCol = mObj.GetCollumn(mObj.candy.Position, mObj.candy.CandyType);
        for (int i = 0; i < mListObjRow.Count; i++)
        {
            if (mListObjRow[i].candy.State != CandyState.NONE || mListObjRow[i].candy.isChangeC)
            {
                return SkillType.NONE;
            }
        }
        for (int i = 0; i < mListObjCol.Count; i++)
        {
            if (mListObjCol[i].candy.State != CandyState.NONE || mListObjCol[i].candy.isChangeC)
            {
                return SkillType.NONE;
            }
        }
        // Ulti.ListPlus joins both lines and obj; only its Count is used, for the five-or-more
        // test.
        List<CandyObj> mListObjAll = Ulti.ListPlus(mListObjRow, mListObjCol, mObj);
        if (Singleton<DataManager>.Instance.dDataGameObj[mObj.candy.Key]["specialtype"] != string.Empty)
        {
            int typeSpecial = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[mObj.candy.Key]["specialtype"]);
            if (typeSpecial == 100)
            {
                return SkillType.NONE;
            }
        }
        for (int k = 0; k < mListObjCol.Count; k++)
        {
            if (Singleton<DataManager>.Instance.dDataGameObj[mListObjCol[k].candy.Key]["specialtype"] != string.Empty)
            {
                int typeSpecial = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[mListObjCol[k].candy.Key]["specialtype"]);
                if (typeSpecial == 100)
                {
                    return SkillType.NONE;
                }
            }
        }
        for (int k = 0; k < mListObjRow.Count; k++)
        {
            if (Singleton<DataManager>.Instance.dDataGameObj[mListObjRow[k].candy.Key]["specialtype"] != string.Empty)
            {
                int typeSpecial = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[mListObjRow[k].candy.Key]["specialtype"]);
                if (typeSpecial == 100)
                {
                    return SkillType.NONE;
                }
            }
        }
        if (mListObjAll.Count >= 5)
        {
            // Example: obj at (4,4) whose mListObjRow holds (4,2), (4,3), (4,5) and (4,6) reaches
            // C_SKILL, since that line alone has four.
            if (mListObjRow.Count >= 4 || mListObjCol.Count >= 4)
            {
                return SkillType.C_SKILL;
            }
            else if (mListObjRow.Count >= 2 && mListObjCol.Count >= 2)
            {
                bool bthat = false;
                bool bthat1 = false;
                // T test: mListObjCol containing both (x+1, y) and (x-1, y) means obj sits inside
                // that line at the crossing. Example: col list (3,4), (5,4) and row list (4,5),
                // (4,6) give T_SKILL.
                for (int i = 0; i < mListObjCol.Count; i++)
                {
                    if (mListObjCol[i].candy.Position.y == obj.candy.Position.y
                        && mListObjCol[i].candy.Position.x == obj.candy.Position.x + 1)
                    {
                        bthat = true;
                    }
                    if (mListObjCol[i].candy.Position.y == obj.candy.Position.y
                        && mListObjCol[i].candy.Position.x == obj.candy.Position.x - 1)
                    {
                        bthat1 = true;
                    }
                }
                if (bthat == true && bthat1 == true)
                {
                    return SkillType.T_SKILL;
                }
                bool _bhat = false;
                bool _bhat1 = false;
                for (int i = 0; i < mListObjRow.Count; i++)
                {
                    if (mListObjRow[i].candy.Position.x == obj.candy.Position.x
                        && mListObjRow[i].candy.Position.y == obj.candy.Position.y + 1)
                    {
                        _bhat = true;
                    }
                    if (mListObjRow[i].candy.Position.x == obj.candy.Position.x
                        && mListObjRow[i].candy.Position.y == obj.candy.Position.y - 1)
                    {
                        _bhat1 = true;
                    }
                }
                if (_bhat == true && _bhat1 == true)
                {
                    return SkillType.T_SKILL;
                }
                // With exactly one same-type neighbour along a line, obj ends that line, which
                // makes it the corner of an L.
                bthat = false;
                bthat1 = false;
                for (int i = 0; i < mListObjCol.Count; i++)
                {
                    if (mListObjCol[i].candy.Position.y == obj.candy.Position.y
                        && mListObjCol[i].candy.Position.x == obj.candy.Position.x + 1)
                    {
                        bthat = true;
                    }
                    if (mListObjCol[i].candy.Position.y == obj.candy.Position.y
                        && mListObjCol[i].candy.Position.x == obj.candy.Position.x - 1)
                    {
                        bthat1 = true;
                    }
                }
                if ((bthat == true && bthat1 == false) || (bthat == false && bthat1 == true))
                {
                    return SkillType.L_SKILL;
                }
                _bhat = false;
                _bhat1 = false;
                for (int i = 0; i < mListObjRow.Count; i++)
                {
                    if (mListObjRow[i].candy.Position.x == obj.candy.Position.x
                        && mListObjRow[i].candy.Position.y == obj.candy.Position.y + 1)
                    {
                        _bhat = true;
                    }
                    if (mListObjRow[i].candy.Position.x == obj.candy.Position.x
                        && mListObjRow[i].candy.Position.y == obj.candy.Position.y - 1)
                    {
                        _bhat1 = true;
                    }
                }
                if ((_bhat == false && _bhat1 == true) || (_bhat == true && _bhat1 == false))
                {
                    return SkillType.L_SKILL;
                }
            }
        }
        // With no qualifying shape, more than two in mListObjRow gives V_SKILL, and otherwise more
        // than two in mListObjCol gives H_SKILL.
        if (mListObjRow.Count > 2)
        {
            return SkillType.V_SKILL;
        }
        else if (mListObjCol.Count > 2)
        {
            return SkillType.H_SKILL;
        }
        else if (RuleCheckerFour(mObj).Count > 1)
        {
            return SkillType.F_SKILL;
        }
        return SkillType.NONE;
    }
    public List<CandyObj> RuleCheckerFour(CandyObj Candy1)
    {
        List<CandyObj> mListObj = new List<CandyObj>();
        return mListObj;
    }

    /// <summary>
    /// Vector2 form of CheckCandyNull; the coordinates are truncated to int.
    /// </summary>
    public bool CheckCandyNull_ForVecotr(Vector2 pos)
    {
        int x = (Int32)pos.x;
        int y = (Int32)pos.y;
        return CheckCandyNull(x, y);
    }

    /// <summary>
    /// True only when (x, y) is on the board, has a grid cell and holds a top; any missing layer
    /// gives false. The grid test comes first, so a top over a hole in the grid is not reported.
    /// </summary>
    public bool CheckTopNull(int x = 0, int y = 0, bool isCandy = false)
    {
        if (x >= Singleton<LevelManager>.Instance.GribVisibleSize.height || y >= Singleton<LevelManager>.Instance.GribVisibleSize.width)
        {
            return false;
        }
        if (x < 0 || y < 0)
        {
            return false;
        }
        if (GribSpawner.spawn.CellObjArray == null)
        {
            return false;
        }
        else if (GribSpawner.spawn.CellObjArray[x, y] == null)
        {
            return false;
        }
        if (TopSpawner.spawn.TopObjArray == null)
        {
            return false;
        }
        else if (TopSpawner.spawn.TopObjArray[x, y] == null)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// True when (x, y) is on the board, has a grid cell and holds a piece. A missing array gives
    /// false rather than throwing. With isCandy it also rejects types 7 to 98, which leaves 1 to 6
    /// and 99 upward.
    /// </summary>
    public bool CheckCandyNull(int x = 0, int y = 0, bool isCandy = false)
    {
        if (x >= Singleton<LevelManager>.Instance.GribVisibleSize.height || y >= Singleton<LevelManager>.Instance.GribVisibleSize.width)
        {
            return false;
        }
        if (x < 0 || y < 0)
        {
            return false;
        }
        if (GribSpawner.spawn.CellObjArray == null)
        {
            return false;
        }
        else if (GribSpawner.spawn.CellObjArray[x, y] == null)
        {
            return false;
        }
        if (CandySpawner.spawn.b_CandyObjArray)
        {
            if (CandySpawner.spawn._CandyObjArray == null)
            {
                return false;
            }
            else if (CandySpawner.spawn._CandyObjArray[x, y] == null)
            {
                return false;
            }
            else
            {
                string _bb = CandySpawner.spawn._CandyObjArray[x, y];
                // In string-grid mode the type is parsed from the data table's type field of the
                // stored key.
                int etf = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[_bb]["type"]);
                if (isCandy && (etf > 6 && etf < 99))
                {
                    return false;
                }
            }
        }
        else
        {
            if (CandySpawner.spawn.CandyObjArray == null)
            {
                return false;
            }
            else if (CandySpawner.spawn.CandyObjArray[x, y] == null)
            {
                return false;
            }
            else if (isCandy && (CandySpawner.spawn.CandyObjArray[x, y].candy.CandyType > 6 && CandySpawner.spawn.CandyObjArray[x, y].candy.CandyType < 99))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// True only for a piece with no skill and no top over it. There is no bounds test, so x and y
    /// must be on the board.
    /// </summary>
    public bool CheckCanJelly(int x = 0, int y = 0)
    {
        if (CandySpawner.spawn.CandyObjArray == null)
        {
            return false;
        }
        else if (CandySpawner.spawn.CandyObjArray[x, y] == null)
        {
            return false;
        }
        else if (CandySpawner.spawn.CandyObjArray[x, y].candy.skillType != SkillType.NONE)
        {
            return false;
        }
        else if (TopSpawner.spawn.TopObjArray[x, y])
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the four pieces of the first 2x2 square of Type around (x, y), among the quadrants
    /// enabled by the flags, tested in the order topLeft (row x+1, column y-1), topRight (row x+1,
    /// column y+1), bopLeft (row x-1, column y-1) and botRight (row x-1, column y+1). The centre
    /// piece comes last. Neighbours are dereferenced directly, so every tested cell must hold a
    /// piece. No match gives an empty list.
    /// </summary>
    public List<CandyObj> CheckerFour(Int32 Type, int x, int y, bool topLeft, bool topRight, bool bopLeft, bool botRight)
    {

        List<CandyObj> CandyList = new List<CandyObj>();
        if (topLeft
           && Type == CandySpawner.spawn.CandyObjArray[x, y - 1].candy.CandyType
           && Type == CandySpawner.spawn.CandyObjArray[x + 1, y].candy.CandyType
           && Type == CandySpawner.spawn.CandyObjArray[x + 1, y - 1].candy.CandyType)
        {
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x, y - 1]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x + 1, y]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x + 1, y - 1]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x, y]);
            return CandyList;
        }
        else if (topRight
            && Type == CandySpawner.spawn.CandyObjArray[x, y + 1].candy.CandyType
            && Type == CandySpawner.spawn.CandyObjArray[x + 1, y].candy.CandyType
            && Type == CandySpawner.spawn.CandyObjArray[x + 1, y + 1].candy.CandyType)
        {
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x, y + 1]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x + 1, y]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x + 1, y + 1]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x, y]);
            return CandyList;
        }
        else if (bopLeft
            && Type == CandySpawner.spawn.CandyObjArray[x, y - 1].candy.CandyType
            && Type == CandySpawner.spawn.CandyObjArray[x - 1, y].candy.CandyType
            && Type == CandySpawner.spawn.CandyObjArray[x - 1, y - 1].candy.CandyType)
        {
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x, y - 1]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x - 1, y]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x - 1, y - 1]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x, y]);
            return CandyList;
        }
        else if (botRight
            && Type == CandySpawner.spawn.CandyObjArray[x, y + 1].candy.CandyType
            && Type == CandySpawner.spawn.CandyObjArray[x - 1, y].candy.CandyType
            && Type == CandySpawner.spawn.CandyObjArray[x - 1, y + 1].candy.CandyType)
        {
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x, y + 1]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x - 1, y]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x - 1, y + 1]);
            CandyList.Add(CandySpawner.spawn.CandyObjArray[x, y]);
            return CandyList;
        }

        return CandyList;
    }

    /// <summary>
    /// True when obj has same-type pieces on both sides: rows x-1 and x+1 when bFlag is true,
    /// columns y-1 and y+1 otherwise. Each side is checked for presence before its type is read.
    /// </summary>
    public bool CheckScoreCandyGround(CandyObj obj, bool bFlag)
    {
        Int32 x = (Int32)obj.candy.Position.x;
        Int32 y = (Int32)obj.candy.Position.y;
        Int32 imType = obj.candy.CandyType;
        if (bFlag == true)
        {
            if (CheckCandyNull(x - 1, y) == false) return false;
            if (imType != CandySpawner.spawn.CandyObjArray[x - 1, y].candy.CandyType) return false;
            if (CheckCandyNull(x + 1, y) == false) return false;
            if (imType != CandySpawner.spawn.CandyObjArray[x + 1, y].candy.CandyType) return false;
        }
        else
        {
            if (CheckCandyNull(x, y - 1) == false) return false;
            if (imType != CandySpawner.spawn.CandyObjArray[x, y - 1].candy.CandyType) return false;
            if (CheckCandyNull(x, y + 1) == false) return false;
            if (imType != CandySpawner.spawn.CandyObjArray[x, y + 1].candy.CandyType) return false;
        }
        return true;
    }
    /// <summary>
    /// Returns up to four orthogonal neighbours that share obj's CandyType, in the order row x-1,
    /// row x+1, column y-1, column y+1. Missing or off-board cells are skipped. The flood fill in
    /// CheckCreateSkillAndRemove grows its groups through this list.
    /// </summary>
    public List<CandyObj> GetCandyGround(CandyObj obj)
    {
        List<CandyObj> mListObj = new List<CandyObj>();
        Int32 x = (Int32)obj.candy.Position.x;
        Int32 y = (Int32)obj.candy.Position.y;
        Int32 imType = obj.candy.CandyType;
        if (CheckCandyNull(x - 1, y) && imType == CandySpawner.spawn.CandyObjArray[x - 1, y].candy.CandyType)
        {
            mListObj.Add(CandySpawner.spawn.CandyObjArray[x - 1, y]);
        }
        if (CheckCandyNull(x + 1, y) && imType == CandySpawner.spawn.CandyObjArray[x + 1, y].candy.CandyType)
        {
            mListObj.Add(CandySpawner.spawn.CandyObjArray[x + 1, y]);
        }
        if (CheckCandyNull(x, y - 1) && imType == CandySpawner.spawn.CandyObjArray[x, y - 1].candy.CandyType)
        {
            mListObj.Add(CandySpawner.spawn.CandyObjArray[x, y - 1]);
        }
        if (CheckCandyNull(x, y + 1) && imType == CandySpawner.spawn.CandyObjArray[x, y + 1].candy.CandyType)
        {
            mListObj.Add(CandySpawner.spawn.CandyObjArray[x, y + 1]);
        }
        return mListObj;
    }
}
