/*
 * Builds and owns the top layer: one TopObj for every entry of the level's top layer whose key is
 * not "@" (the editor's "none") and whose cell exists. TopObjArray is [row, col] and is created
 * before the candies, because the match and hint code index it whenever the candy grid exists.
 */
using UnityEngine;

public class TopSpawner : MonoBehaviour
{
    public static TopSpawner spawn;
    public TopObj[,] TopObjArray;
    public GameObject TopPrefab;
    public GameObject TopParent;

    void Awake()
    {
        spawn = this;
    }

    public void TopInit()
    {
        int height = LevelManager.Instance.GribVisibleSize.height;
        int width = LevelManager.Instance.GribVisibleSize.width;
        TopObjArray = new TopObj[height, width];
        for (int row = 0; row < height; row++)
        {
            for (int col = 0; col < width; col++)
            {
                string str = LevelManager.Instance.top[row, col];
                string key = LevelManager.GetTopKeyByID(str);
                if (key == "@")
                {
                    continue;
                }
                if (GribSpawner.spawn.CellObjArray[row, col] == null)
                {
                    continue;
                }
                GameObject gTop = (GameObject)Instantiate(TopPrefab);
                gTop.transform.SetParent(TopParent.transform, false);
                TopObj topObj = gTop.GetComponent<TopObj>();
                topObj.InitTop(row, col, key, LevelManager.GetTopIndexByID(str), LevelManager.GetTopTransferByID(str));
                TopObjArray[row, col] = topObj;
            }
        }
    }

    // 被锁住 不能交换 (the hint search asks beside the board edge too: no top there)
    public bool CheckLock(int row, int col)
    {
        if (row < 0 || col < 0 || row >= TopObjArray.GetLength(0) || col >= TopObjArray.GetLength(1))
        {
            return false;
        }
        TopObj topObj = TopObjArray[row, col];
        if (topObj == null)
        {
            return false;
        }
        return DataManager.Instance.dDataGameTop[topObj.top.Key]["downmove"] != "Y";
    }
}
