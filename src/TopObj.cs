/*
 * One top-layer piece over a cell. Its GameTop row decides what it does:
 *   downmove  Y = the piece under it may still be swapped and may fall (else it is locked);
 *   downremove Y = the piece under it is removed normally (else the top takes the hit instead);
 *   iseffect  Y = it wears down when the piece under it is removed or splashed;
 *   sideremove Y = it wears down when a piece next to it is removed (covers that cannot match);
 *   nextlevel = the key it wears down to ("" = it goes);
 *   wall Y = top1..top4 are walls taken from the index field (1 up, 2 down, 4 left, 8 right),
 *            each broken on its own when the piece beyond it is removed, if iseffect is Y;
 *   jump Y = it hops once per player move (the growth step).
 * Every wear is reported through GameLogic.removeObj(ObjType.TOP) with the key it had. The
 * isRemoveSZ flags make each side (and the cell itself) wear once per match pass; RemoveControlle
 * clears them after each pass. isJump, isDrop, isRemove and LockTop are set and cleared here only.
 */
using UnityEngine;
using DG.Tweening;

public class TopObj : MonoBehaviour
{
    public Top top;
    /// <summary>墙: 1 上 2 下 3 左 4 右</summary>
    public bool top1, top2, top3, top4;
    public bool isJump;
    public bool isDrop;
    public bool isRemove;
    public bool LockTop;
    public bool isRemoveSZ, isRemoveSZ2, isRemoveSZ3, isRemoveSZ4, isRemoveSZ5, xzlock;

    public void InitTop(int row, int col, string key, string index, string transfer)
    {
        top = GetComponent<Top>();
        top.Key = key;
        top.Position = new Vector2(row, col);
        top.Index = int.Parse(index);
        top.Transfer = transfer;
        transform.localPosition = DataManager.Instance.GetPositionByRowCol(row, col);
        if (Data("wall") == "Y")
        {
            top1 = (top.Index & 1) != 0;
            top2 = (top.Index & 2) != 0;
            top3 = (top.Index & 4) != 0;
            top4 = (top.Index & 8) != 0;
        }
        SetSprite();
    }

    string Data(string column)
    {
        return DataManager.Instance.dDataGameTop[top.Key][column];
    }

    void SetSprite()
    {
        int type = int.Parse(Data("type"));
        GetComponent<SpriteRenderer>().sprite = GameController.Instance.TopSprite[type - 1];
    }

    // 每步 跳一下
    public void jump()
    {
        if (isRemove || isJump || Data("jump") != "Y")
        {
            return;
        }
        isJump = true;
        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOScale(new Vector3(1.15f, 1.15f, 1f), 0.15f))
                .Append(transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f))
                .OnComplete(delegate () { isJump = false; });
    }

    // 下面的宝石被消除
    public void CheckRemove()
    {
        if (Data("wall") == "Y")
        {
            return;
        }
        if (Data("downremove") != "Y" || Data("iseffect") == "Y")
        {
            HitSelf();
        }
    }

    // 旁边 effectround 的宝石被消除
    public void CheckByGroundRemove()
    {
        if (Data("wall") == "Y")
        {
            return;
        }
        if (Data("sideremove") == "Y" || Data("iseffect") == "Y")
        {
            HitSelf();
        }
    }

    // 本格宝石消除后 打掉本格的墙
    public void RemvoeSZ()
    {
        if (Data("wall") != "Y" || Data("iseffect") != "Y")
        {
            return;
        }
        RemvoeSZ2(1);
        RemvoeSZ2(2);
        RemvoeSZ2(3);
        RemvoeSZ2(4);
    }

    // 旁边宝石消除: side 为朝向被消宝石的一边 (1 上 2 下 3 左 4 右)
    public void RemvoeSZ2(int side)
    {
        if (isRemove)
        {
            return;
        }
        if (Data("wall") != "Y")
        {
            if (Data("sideremove") == "Y")
            {
                HitSelf();
            }
            return;
        }
        if (Data("iseffect") != "Y")
        {
            return;
        }
        if (side == 1 && top1 && !isRemoveSZ2)
        {
            isRemoveSZ2 = true;
            top1 = false;
            Report();
        }
        else if (side == 2 && top2 && !isRemoveSZ3)
        {
            isRemoveSZ3 = true;
            top2 = false;
            Report();
        }
        else if (side == 3 && top3 && !isRemoveSZ4)
        {
            isRemoveSZ4 = true;
            top3 = false;
            Report();
        }
        else if (side == 4 && top4 && !isRemoveSZ5)
        {
            isRemoveSZ5 = true;
            top4 = false;
            Report();
        }
        else
        {
            return;
        }
        if (!top1 && !top2 && !top3 && !top4)
        {
            RemoveTop();
        }
    }

    // 技能打到锁
    public void RemoveTopBySuo()
    {
        HitSelf();
    }

    void HitSelf()
    {
        if (isRemove || isRemoveSZ)
        {
            return;
        }
        isRemoveSZ = true;
        Report();
        string next = Data("nextlevel");
        if (next != string.Empty)
        {
            top.Key = next;
            SetSprite();
            return;
        }
        RemoveTop();
    }

    void Report()
    {
        GameLogic.action.removeObj(ObjType.TOP, gameObject, 0f);
    }

    // 消失: 缩小时 LockTop 挡住消除检测, 结束后 离开格子
    void RemoveTop()
    {
        isRemove = true;
        LockTop = true;
        transform.DOScale(new Vector3(0f, 0f, 1f), 0.2f).OnComplete(delegate ()
        {
            int row = (int)top.Position.x;
            int col = (int)top.Position.y;
            if (TopSpawner.spawn.TopObjArray[row, col] == this)
            {
                TopSpawner.spawn.TopObjArray[row, col] = null;
            }
            LockTop = false;
            Destroy(gameObject);
        });
    }

    // 随传送带移动
    public void MoveTo(int row, int col, float time)
    {
        top.Position = new Vector2(row, col);
        TopSpawner.spawn.TopObjArray[row, col] = this;
        isDrop = true;
        transform.DOLocalMove(Ulti.GetPositionByRowCol(row, col), time).OnComplete(delegate () { isDrop = false; });
    }
}
