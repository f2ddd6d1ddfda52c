/*
 * Builds pipe-delimited "key,value|" log lines for ad events, iOS state changes and level results,
 * and writes them through Debug.Log. Each line starts with the log type, then the shared fields
 * from GetBaseLog, then the event's own fields. GetBaseLog also decides whether the player is new
 * or returning the first time it runs, and stores that choice.
 */
using UnityEngine;

/// <summary>
/// 阿里云日志
/// </summary>
public class aliyunlog : MonoBehaviour
{
    public static void adLog(string adtype, string adlocaltion, string state)
    {
        UpdateAliYun("adlog", "adtype," + adtype + "|" + 
            "adlocaltion," + adlocaltion + "|" + 
            "state," + state
        );
    }
    public static void ioschange(string state)
    {
        UpdateAliYun("iosstate", 
            "state," + state
        );
    }
    public static void levelLog(string levelstate, string nowmovecount)
    {
        UpdateAliYun("levellog", 
            "levelstate," + levelstate + "|" + 
            "nowmovecount," + nowmovecount + "|" + 
            "thislevelid," + Singleton<LevelManager>.Instance.iLevelIndex
        );
    }

    public static void UpdateAliYun(string logtype, string str)
    {
        // The result reads like "logtype,levellog|usernews,1|levelid,3|...|levelstate,...". The
        // base fields already end with "|", so the event fields are appended directly.
        string logstr = "logtype," + logtype + "|" + GetBaseLog() + str;
        Debug.Log("aliyunjy=" + logstr);
    }

    /// <summary>
    /// 获取基础日志
    /// </summary>
    /// <returns></returns>
    public static string GetBaseLog()
    {
        int nowtime = Util.GetNowTime();
        int levelid = Singleton<DataManager>.Instance.GetDBKey("DB_iNowPassLevelID", 0);
        int olduser = Singleton<DataManager>.Instance.GetDBKey("olduser", 0);
        // A stored "olduser" of 0 means no choice has been made yet. Once 1 or 2 is saved, this
        // block is skipped on later calls.
        if (olduser == 0)
        {
            // A player who has already passed beyond level 1 is marked 2, and regtime is saved as
            // 1 rather than the current time. A player at level 0 or 1 is marked 1 and gets the
            // current time.
            if (levelid > 1)
            {
                olduser = 2;
                Singleton<DataManager>.Instance.SaveDBKey("olduser", 2);

                Singleton<DataManager>.Instance.SaveDBKey("regtime", 1);
            }
            else
            {
                olduser = 1;
                Singleton<DataManager>.Instance.SaveDBKey("olduser", 1);

                Singleton<DataManager>.Instance.SaveDBKey("regtime", nowtime);
            }
        }
        int regtime = Singleton<DataManager>.Instance.GetDBKey("regtime", 0);
        int gold = Singleton<DataManager>.Instance.GetDBKey("db_gold", 0);
        int gb = Singleton<DataManager>.Instance.GetDBKey("DB_CNGBCount", 0);

        string baseStr = "usernews," + olduser + "|";
        baseStr += "levelid," + levelid + "|";
        baseStr += "gb," + gb + "|";
        baseStr += "gold," + gold + "|";
        baseStr += "basetime," + Util.GetNowTime() + "|";
        baseStr += "regtime," + regtime + "|";
        return baseStr;
    }
}
