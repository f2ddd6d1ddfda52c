/*
 * One piece of the ice layer, kept in GribSpawner.IceArray. checkRemove is its hit: an Ice row with
 * a nextlevel key wears down to it; otherwise the piece leaves the grid and reports itself through
 * GameLogic.removeObj(ObjType.ICE), which destroys it and counts it toward the targets.
 */
using UnityEngine;

public class IceCreamObj : MonoBehaviour
{
    public IceCream ice;

    public void InitIce(int row, int col, string key, string type)
    {
        ice = new IceCream();
        ice.Key = key;
        ice.Position = new Vector2(row, col);
        ice.Type = type;
        transform.localPosition = DataManager.Instance.GetPositionByRowCol(row, col);
        SetSprite();
    }

    void SetSprite()
    {
        int resType = int.Parse(DataManager.Instance.dDataIce[ice.Key]["resType"]);
        GetComponent<SpriteRenderer>().sprite = GameController.Instance.IceSprite[resType - 1];
    }

    public void checkRemove()
    {
        string next = DataManager.Instance.dDataIce[ice.Key]["nextlevel"];
        if (next != string.Empty)
        {
            // 冰层减一  被消一层也算入目标
            PassLevel.action.RemoveTarget(Vector3.zero, (int)ice.Position.x, (int)ice.Position.y, ice.Key, null, 0.1f);
            ice.Key = next;
            SetSprite();
            return;
        }
        GribSpawner.spawn.IceArray[(int)ice.Position.x, (int)ice.Position.y] = null;
        GameLogic.action.removeObj(ObjType.ICE, gameObject, 0f);
    }
}
