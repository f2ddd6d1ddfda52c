/*
 * One board cell (the floor under a candy). InitCell places it and shows the GameSub row's sprite.
 * ShowRemove is the short flash when a candy on it is removed; CheckRemove is the hit a candy with
 * effectsub Y gives its floor: a cell row with iseffect Y wears to its nextlevel key, and ice in
 * the cell that no barrier covers is hit as well.
 */
using UnityEngine;
using DG.Tweening;

public class CellObj : MonoBehaviour
{
    public Cell cell;
    public GameObject render;

    public void InitCell(int row, int col, string key, string color, string origin)
    {
        cell = new Cell();
        cell.Key = key;
        cell.Position = new Vector2(row, col);
        cell.Color = color;
        cell.Origin = origin;
        transform.localPosition = DataManager.Instance.GetPositionByRowCol(row, col);
        SetSprite();
    }

    void SetSprite()
    {
        int resType = int.Parse(DataManager.Instance.dDataGameSub[cell.Key]["resType"]);
        SpriteRenderer sr = render.GetComponent<SpriteRenderer>();
        sr.sprite = GameController.Instance.CellSprite[resType - 1];
        sr.sortingOrder = 0;
    }

    //消除时 格子闪动
    public void ShowRemove()
    {
        render.transform.DOKill();
        render.transform.localScale = new Vector3(1f, 1f, 1f);
        Sequence sequence = DOTween.Sequence();
        sequence.Append(render.transform.DOScale(new Vector3(0.92f, 0.92f, 1f), 0.08f))
                .Append(render.transform.DOScale(new Vector3(1f, 1f, 1f), 0.08f));
    }

    //地板被消除
    public void CheckRemove()
    {
        int row = (int)cell.Position.x;
        int col = (int)cell.Position.y;
        if (DataManager.Instance.dDataGameSub[cell.Key]["iseffect"] == "Y")
        {
            string next = DataManager.Instance.dDataGameSub[cell.Key]["nextlevel"];
            if (next != string.Empty)
            {
                cell.Key = next;
                SetSprite();
            }
        }
        if (GribSpawner.spawn.BarrierArray[row, col] == null && GribSpawner.spawn.IceArray[row, col] != null)
        {
            GribSpawner.spawn.IceArray[row, col].checkRemove();
        }
    }
}
