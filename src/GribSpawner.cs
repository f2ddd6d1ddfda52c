/*
 * Builds the board's ground layers from the loaded level: the cells (sub layer), the ice, the
 * barriers and the conveyor tiles (transfer layer), each kept in a [row, col] array sized to the
 * visible grid. A sub key whose GameSub row has isnull "n" is a hole: its cell stays null, which
 * lets pieces fall through it and keeps candies out of it. The level's "none" keys are those the
 * level editor writes by default: ice "X", barrier "N", transfer "N". CornerInit draws the board
 * outline once grid, tops and candies exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class GribSpawner : MonoBehaviour
{
    public static GribSpawner spawn;

    public CellObj[,] CellObjArray;
    public BarrierObj[,] BarrierArray;
    public IceCreamObj[,] IceArray;
    public BeltObj[,] BeltArray;

    public GameObject CellPrefab;
    public GameObject CellParent;
    public GameObject BarrierPrefab;
    public GameObject BarrierParent;
    public GameObject IcePrefab;
    public GameObject IceParent;
    public GameObject BeltPrefab;
    public GameObject BeltParent;
    public GameObject CornerPrefab;
    public GameObject CornerParent;
    //边框 按 CornerType 取图
    public Sprite[] CornerSprite;

    void Awake()
    {
        spawn = this;
    }

    // 生成格子 冰 障碍 传送带
    public void GribInit()
    {
        int height = LevelManager.Instance.GribVisibleSize.height;
        int width = LevelManager.Instance.GribVisibleSize.width;
        CellObjArray = new CellObj[height, width];
        BarrierArray = new BarrierObj[height, width];
        IceArray = new IceCreamObj[height, width];
        BeltArray = new BeltObj[height, width];

        for (int row = 0; row < height; row++)
        {
            for (int col = 0; col < width; col++)
            {
                string sub = LevelManager.Instance.sub[row, col];
                string subKey = LevelManager.GetSubKeyByID(sub);
                if (DataManager.Instance.dDataGameSub[subKey]["isnull"] == "n")
                {
                    continue;
                }
                CellObj cellObj = Spawn<CellObj>(CellPrefab, CellParent);
                cellObj.InitCell(row, col, subKey, LevelManager.GetSubColorByID(sub), LevelManager.GetSubOriginByID(sub));
                CellObjArray[row, col] = cellObj;

                string iceKey = LevelManager.GetIceKeyByID(LevelManager.Instance.ice[row, col]);
                if (iceKey != "X")
                {
                    IceCreamObj iceObj = Spawn<IceCreamObj>(IcePrefab, IceParent);
                    iceObj.InitIce(row, col, iceKey, LevelManager.GetIceTpyeByID(LevelManager.Instance.ice[row, col]));
                    IceArray[row, col] = iceObj;
                }

                string barrierKey = LevelManager.Instance.barrier[row, col].Split('#')[0];
                if (barrierKey != "N")
                {
                    BarrierObj barrierObj = Spawn<BarrierObj>(BarrierPrefab, BarrierParent);
                    barrierObj.InitBarrier(row, col, barrierKey);
                    BarrierArray[row, col] = barrierObj;
                }

                string transferKey = LevelManager.Instance.transfer[row, col].Split('#')[0];
                if (transferKey != "N")
                {
                    BeltObj beltObj = Spawn<BeltObj>(BeltPrefab, BeltParent);
                    beltObj.InitBelt(row, col, transferKey);
                    BeltArray[row, col] = beltObj;
                }
            }
        }
    }

    // 生成一个 prefab 放到 parent 下, 返回它的脚本
    T Spawn<T>(GameObject prefab, GameObject parent) where T : Component
    {
        GameObject g = (GameObject)Instantiate(prefab);
        g.transform.SetParent(parent.transform, false);
        return g.GetComponent<T>();
    }

    // 有格子 (棋盘外的行列没有)
    public bool isCell(int row, int col)
    {
        if (row < 0 || col < 0) return false;
        if (row >= LevelManager.Instance.GribVisibleSize.height || col >= LevelManager.Instance.GribVisibleSize.width) return false;
        return CellObjArray[row, col] != null;
    }

    // 边框: 每个格子 朝向空地的一边 放一块边
    public void CornerInit()
    {
        int height = LevelManager.Instance.GribVisibleSize.height;
        int width = LevelManager.Instance.GribVisibleSize.width;
        for (int row = 0; row < height; row++)
        {
            for (int col = 0; col < width; col++)
            {
                if (!isCell(row, col)) continue;
                List<CornerDirectionType> open = new List<CornerDirectionType>();
                if (!isCell(row, col - 1)) open.Add(CornerDirectionType.Left);
                if (!isCell(row + 1, col)) open.Add(CornerDirectionType.Top);
                if (!isCell(row, col + 1)) open.Add(CornerDirectionType.Right);
                if (!isCell(row - 1, col)) open.Add(CornerDirectionType.Bot);
                if (open.Count == 0) continue;
                CornerType type = open.Count == 4 ? CornerType.OutSide : CornerType.Line;
                for (int i = 0; i < open.Count; i++)
                {
                    GameObject gCorner = (GameObject)Instantiate(CornerPrefab);
                    gCorner.name = "Corner_" + row + "_" + col + "_" + open[i];
                    gCorner.transform.SetParent(CornerParent.transform, false);
                    gCorner.transform.localPosition = DataManager.Instance.GetPositionByRowCol(row, col);
                    gCorner.transform.localRotation = Quaternion.Euler(0, 0, 90 * (int)open[i]);
                    gCorner.GetComponent<SpriteRenderer>().sprite = CornerSprite[(int)type];
                }
            }
        }
    }
}
