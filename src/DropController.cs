/*
 * Gravity, refill and conveyors. _DropAndSpawn is one immediate pass over the board: every empty
 * cell takes the nearest piece above it in its column that may fall (holes are fallen through),
 * or, when nothing above can ever come down, a new piece from the top of the board
 * (CandySpawner.createAndDropObjByPoint); then empty cells shut off from above (under a fixed
 * piece or a lock) take a piece diagonally from the row above (DropFunctionMerge2); an exit
 * portal (top "O") takes the piece that sits on the entry portal (top "I") with the same index.
 * A piece may fall when it is idle, its GameObj row has move Y and no top locks it.
 * DropAndSpawn is the per-tick entry GameLogic calls: it runs the pass and, once the board has
 * settled after the player's move, runs the growth step (RemoveControlle._checkAction) and moves
 * the conveyors one cell, holding input through isUserTransfer / nowUserTransfer meanwhile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DropController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last instance that woke; callers reach the controller through it.
    /// </summary>
    public static DropController Controlle;
    /// <summary>
    /// 玩家操作后 传送带 待移动
    /// </summary>
    public bool isUserTransfer;
    /// <summary>
    /// 传送带 移动中
    /// </summary>
    public bool nowUserTransfer;
    /// <summary>
    /// Counts consecutive settled ticks. CheckUserMoveEnd acts when it reaches 2 and resets it to 0
    /// on any unsettled tick.
    /// </summary>
    private int iStableCount = 0;

    void Awake()
    {
        Controlle = this;
    }

    /// <summary>
    /// The scans treat higher row numbers as "above": an empty cell looks from row+1 up to
    /// Height()-1, so pieces fall toward row 0.
    /// </summary>
    int Height()
    {
        return LevelManager.Instance.GribVisibleSize.height;
    }

    int Width()
    {
        return LevelManager.Instance.GribVisibleSize.width;
    }

    public void DropAndSpawn()
    {
        if (CandySpawner.spawn.CandyObjArray == null)
        {
            return;
        }
        if (nowUserTransfer)
        {
            return;
        }
        // Runs after this tick's falls have been dispatched, so the settle check sees the board
        // they leave.
        _DropAndSpawn();
        CheckUserMoveEnd();
    }

    public void _DropAndSpawn()
    {
        if (CandySpawner.spawn.CandyObjArray == null)
        {
            return;
        }
        // Resets the drop bookkeeping before every pass; fallExistingByCol only does this itself
        // when the array is null.
        CandySpawner.spawn.ClearCandyDropObjArray();
        for (int col = 0; col < Width(); col++)
        {
            fallExistingByCol(col, 1);
        }
        // Runs after every column's vertical pass, so only cells those passes left empty are
        // looked at diagonally.
        DropFunctionMerge2();
    }

    //检查　是否没有格子
    public bool isNullGrid(int row, int col)
    {
        // True for holes (no cell at that position); every scan skips them, so pieces fall through
        // holes.
        return !GribSpawner.spawn.isCell(row, col);
    }

    string TopKey(int row, int col)
    {
        TopObj topObj = TopSpawner.spawn.TopObjArray[row, col];
        if (topObj == null)
        {
            // An empty string here matches neither "O" nor "I", so a cell without a top object is
            // treated as an ordinary cell.
            return string.Empty;
        }
        return topObj.top.Key;
    }

    // 固定不动的: 不能移动的宝石 或 被锁住
    bool isFixed(int row, int col)
    {
        CandyObj obj = CandySpawner.spawn.CandyObjArray[row, col];
        if (obj == null)
        {
            return false;
        }
        // A piece whose GameObj "move" value is anything other than exactly "Y" counts as fixed,
        // whatever its locks.
        if (DataManager.Instance.dDataGameObj[obj.candy.Key]["move"] != "Y")
        {
            return true;
        }
        return TopSpawner.spawn.CheckLock(row, col);
    }

    bool CanFall(int row, int col)
    {
        CandyObj obj = CandySpawner.spawn.CandyObjArray[row, col];
        if (obj == null)
        {
            return false;
        }
        // A busy piece (state not NONE, isUseQP or isFly) can't fall this pass, but isFixed stays
        // false for it, so isBlockedAbove still expects it to come down later.
        if (obj.candy.State != CandyState.NONE)
        {
            return false;
        }
        if (obj.isUseQP || obj.isFly)
        {
            return false;
        }
        return !isFixed(row, col);
    }

    /// <summary>
    /// Fills the empty cells of one column from the bottom up. type is the drop style handed to
    /// CandyObj.DropTo (1 for the regular pass, 3 when a landing piece asks for it).
    /// </summary>
    public void fallExistingByCol(int col, int type)
    {
        if (CandySpawner.spawn.CandyObjArray == null)
        {
            return;
        }
        if (CandySpawner.spawn.CandyDropObjArray == null)
        {
            CandySpawner.spawn.ClearCandyDropObjArray();
        }
        // Counts the pieces spawned in this column during this call, so the first spawn gets 1,
        // the second 2, and so on.
        int spawnIndex = 0;
        for (int row = 0; row < Height(); row++)
        {
            if (isNullGrid(row, col))
            {
                continue;
            }
            if (CandySpawner.spawn.CandyObjArray[row, col] != null)
            {
                continue;
            }

            // 传送门 出口 只从入口取
            if (TopKey(row, col) == "O")
            {
                DropFromDoor(row, col);
                continue;
            }

            bool open = true;
            int src = -1;
            for (int r = row + 1; r < Height(); r++)
            {
                if (isNullGrid(r, col))
                {
                    continue;
                }
                if (CandySpawner.spawn.CandyObjArray[r, col] == null)
                {
                    // 空的出口 会从入口补
                    if (TopKey(r, col) == "O")
                    {
                        open = false;
                        break;
                    }
                    continue;
                }
                // The first piece found decides the cell. A piece that can fall and isn't on an
                // entry portal comes down. Any other piece (fixed, busy or on "I") closes the
                // column for this cell.
                if (CanFall(r, col) && TopKey(r, col) != "I")
                {
                    src = r;
                }
                else
                {
                    open = false;
                }
                break;
            }
            if (src >= 0)
            {
                CandyObj obj = CandySpawner.spawn.CandyObjArray[src, col];
                obj.candy.binclinedDrop = false;
                obj.DropTo(row, col, type, 1);
            }
            else if (open)
            {
                spawnIndex++;
                CandySpawner.spawn.createAndDropObjByPoint(spawnIndex, row, col, type);
            }
        }
    }

    // 入口 -> 出口
    void DropFromDoor(int row, int col)
    {
        TopObj outTop = TopSpawner.spawn.TopObjArray[row, col];
        // Scans the board row by row for the entry portal with the same Index and handles only the
        // first match; with no match the exit stays empty.
        for (int r = 0; r < Height(); r++)
        {
            for (int c = 0; c < Width(); c++)
            {
                TopObj inTop = TopSpawner.spawn.TopObjArray[r, c];
                if (inTop == null || inTop.top.Key != "I" || inTop.top.Index != outTop.top.Index)
                {
                    continue;
                }
                if (!CanFall(r, c))
                {
                    // An entry that is empty or holds a busy or fixed piece stops the search, so
                    // the exit waits for a later pass.
                    return;
                }
                CandyObj obj = CandySpawner.spawn.CandyObjArray[r, c];
                obj.candy.binclinedDrop = false;
                EffectSpawner.spawn.PlayDoorEffect(r, c, 1);
                EffectSpawner.spawn.PlayDoorEffect(row, col, 2);
                // Always drops with type 1, whatever type the column pass was given.
                obj.DropTo(row, col, 1, 1);
                return;
            }
        }
    }

    // 上方被挡住 (固定物 锁 或 入口) 补不到的空格
    bool isBlockedAbove(int row, int col)
    {
        if (TopKey(row, col) == "O")
        {
            // An exit portal is never blocked, because DropFromDoor fills it.
            return false;
        }
        for (int r = row + 1; r < Height(); r++)
        {
            if (isNullGrid(r, col))
            {
                continue;
            }
            if (CandySpawner.spawn.CandyObjArray[r, col] == null)
            {
                if (TopKey(r, col) == "O")
                {
                    // An empty exit portal higher up will be refilled, and the cells below can
                    // then fill from it.
                    return false;
                }
                continue;
            }
            // Only a fixed piece or a piece on an entry portal blocks the cell; a busy piece, or
            // reaching the top, means the cell can still fill straight down.
            return isFixed(r, col) || TopKey(r, col) == "I";
        }
        return false;
    }

    /// <summary>
    /// Diagonal pass: an empty cell that nothing above can reach takes an idle piece from the cell
    /// up-left or up-right of it.
    /// </summary>
    public void DropFunctionMerge2()
    {
        if (CandySpawner.spawn.CandyObjArray == null)
        {
            return;
        }
        // Stops one row short of the top, so row + 1 is always a board row.
        for (int row = 0; row < Height() - 1; row++)
        {
            for (int col = 0; col < Width(); col++)
            {
                if (isNullGrid(row, col))
                {
                    continue;
                }
                if (CandySpawner.spawn.CandyObjArray[row, col] != null)
                {
                    continue;
                }
                if (!isBlockedAbove(row, col))
                {
                    continue;
                }
                // The up-left cell is tried first; break means at most one piece moves into each
                // cell, and the right side is used only when the left can't give one.
                int[] sides = { col - 1, col + 1 };
                for (int i = 0; i < sides.Length; i++)
                {
                    int c = sides[i];
                    if (isNullGrid(row + 1, c))
                    {
                        continue;
                    }
                    if (!CanFall(row + 1, c) || TopKey(row + 1, c) == "I")
                    {
                        continue;
                    }
                    CandyObj obj = CandySpawner.spawn.CandyObjArray[row + 1, c];
                    // Marks the piece as a diagonal drop, where the straight-fall paths set this
                    // to false.
                    obj.candy.binclinedDrop = true;
                    obj.DropTo4(row, col, MoveType.DOWN);
                    break;
                }
            }
        }
    }

    // 玩家一步结束 (盘面稳定): 成长 然后 传送带
    void CheckUserMoveEnd()
    {
        // Only runs while a player move is pending and no conveyor run is queued; otherwise the
        // count restarts.
        if (!GameLogic.action.isUserMove || isUserTransfer)
        {
            iStableCount = 0;
            return;
        }
        // The board counts as settled when no removal is in progress, the skill check passes, and
        // every empty cell is blocked from above. An empty cell that can still fill means not
        // settled; the row loop's "&& stable" ends the scan early.
        bool stable = !RemoveControlle.Controlle.isChange && PassLevel.action.isCanUseSkill(true);
        for (int row = 0; row < Height() && stable; row++)
        {
            for (int col = 0; col < Width(); col++)
            {
                if (!isNullGrid(row, col) && CandySpawner.spawn.CandyObjArray[row, col] == null && !isBlockedAbove(row, col))
                {
                    stable = false;
                    break;
                }
            }
        }
        if (!stable)
        {
            iStableCount = 0;
            return;
        }
        iStableCount++;
        // Needs two settled ticks in a row: a settled tick 1 makes the count 1 and returns, a
        // settled tick 2 makes it 2 and goes on, and an unsettled tick in between resets it to 0.
        if (iStableCount < 2)
        {
            return;
        }
        iStableCount = 0;
        // Clearing the move flag first makes the growth step and the conveyor run happen once per
        // move.
        GameLogic.action.isUserMove = false;
        RemoveControlle.Controlle._checkAction();
        if (HaveBelt())
        {
            // The flag is set before the coroutine starts, so later ticks reset the count instead
            // of triggering again.
            isUserTransfer = true;
            StartCoroutine(BeltMove());
        }
    }

    bool HaveBelt()
    {
        for (int row = 0; row < Height(); row++)
        {
            for (int col = 0; col < Width(); col++)
            {
                if (GribSpawner.spawn.BeltArray[row, col] != null)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // 传送带 每格 从 key 指的邻格 接东西
    Vector2 BeltSource(int row, int col)
    {
        string key = GribSpawner.spawn.BeltArray[row, col].belt.Key;
        // The returned Vector2 holds (row, col): these keys take from the cell to the left, the
        // next group from the right, the third from above, and any other key from below.
        if (key == "LHLR" || key == "CUR" || key == "CUR2")
        {
            return new Vector2(row, col - 1);
        }
        if (key == "LHRL" || key == "CDL" || key == "CDL2")
        {
            return new Vector2(row, col + 1);
        }
        if (key == "LVUD" || key == "CDR" || key == "CDR2")
        {
            return new Vector2(row + 1, col);
        }
        return new Vector2(row - 1, col);
    }

    bool isBelt(Vector2 pos)
    {
        // A hole is never a belt, and the hole check comes before the BeltArray read.
        if (isNullGrid((int)pos.x, (int)pos.y))
        {
            return false;
        }
        return GribSpawner.spawn.BeltArray[(int)pos.x, (int)pos.y] != null;
    }

    IEnumerator BeltMove()
    {
        nowUserTransfer = true;
        List<Vector2> cells = new List<Vector2>();
        Dictionary<Vector2, Vector2> source = new Dictionary<Vector2, Vector2>();
        Dictionary<Vector2, Vector2> next = new Dictionary<Vector2, Vector2>();
        for (int row = 0; row < Height(); row++)
        {
            for (int col = 0; col < Width(); col++)
            {
                if (!isBelt(new Vector2(row, col)))
                {
                    continue;
                }
                Vector2 pos = new Vector2(row, col);
                cells.Add(pos);
                source[pos] = BeltSource(row, col);
                // next maps each belt cell to the belt cell that takes from it, so following next
                // runs along the belt in its direction of travel.
                if (isBelt(source[pos]))
                {
                    next[source[pos]] = pos;
                }
            }
        }
        // 头格 从 链尾 接
        for (int i = 0; i < cells.Count; i++)
        {
            if (isBelt(source[cells[i]]))
            {
                continue;
            }
            Vector2 tail = cells[i];
            // The walk from a head cell follows next to the last cell of its chain, and the head
            // then takes from that tail, so the belt wraps around. For example, with A, then B,
            // then C in a chain, A's source becomes C. The guard limits the walk to cells.Count
            // steps.
            int guard = cells.Count;
            while (next.ContainsKey(tail) && guard-- > 0)
            {
                tail = next[tail];
            }
            source[cells[i]] = tail;
        }
        Dictionary<Vector2, CandyObj> oldCandy = new Dictionary<Vector2, CandyObj>();
        Dictionary<Vector2, BarrierObj> oldBarrier = new Dictionary<Vector2, BarrierObj>();
        Dictionary<Vector2, TopObj> oldTop = new Dictionary<Vector2, TopObj>();
        // Every cell's contents are recorded before any are cleared or moved, so each move reads
        // what was there before the shift and no content is overwritten before it moves.
        for (int i = 0; i < cells.Count; i++)
        {
            int row = (int)cells[i].x;
            int col = (int)cells[i].y;
            oldCandy[cells[i]] = CandySpawner.spawn.CandyObjArray[row, col];
            oldBarrier[cells[i]] = GribSpawner.spawn.BarrierArray[row, col];
            TopObj topObj = TopSpawner.spawn.TopObjArray[row, col];
            // Only top objects with Transfer "1" ride the belt; the others stay in place and
            // aren't cleared below.
            oldTop[cells[i]] = (topObj != null && topObj.top.Transfer == "1") ? topObj : null;
        }
        for (int i = 0; i < cells.Count; i++)
        {
            int row = (int)cells[i].x;
            int col = (int)cells[i].y;
            CandySpawner.spawn.CandyObjArray[row, col] = null;
            GribSpawner.spawn.BarrierArray[row, col] = null;
            if (oldTop[cells[i]] != null)
            {
                TopSpawner.spawn.TopObjArray[row, col] = null;
            }
        }
        for (int i = 0; i < cells.Count; i++)
        {
            int row = (int)cells[i].x;
            int col = (int)cells[i].y;
            Vector2 from = source[cells[i]];
            // Every source is a belt cell at this point (heads were given their tails), so the
            // lookup finds a recorded entry, which may be null.
            if (oldCandy[from] != null)
            {
                oldCandy[from].DropTo3(row, col);
            }
            if (oldBarrier[from] != null)
            {
                oldBarrier[from].DropTo2(row, col);
            }
            if (oldTop[from] != null)
            {
                oldTop[from].MoveTo(row, col, 0.4f);
            }
            GribSpawner.spawn.BeltArray[row, col].PlayMove();
        }
        // Waits 0.5 s, which is longer than the 0.4 s top move, then up to 200 frames for the
        // skill check to pass.
        yield return new WaitForSeconds(0.5f);
        int wait = 0;
        while (!PassLevel.action.isCanUseSkill(true) && wait++ < 200)
        {
            yield return null;
        }
        // Clearing nowUserTransfer lets DropAndSpawn run again; clearing isUserTransfer lets the
        // next move's settle check run.
        nowUserTransfer = false;
        isUserTransfer = false;
    }
}
