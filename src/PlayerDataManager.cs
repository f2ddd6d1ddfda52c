/*
 * Holds the runtime state for three level-pass features: golden pig gold, the level box and the
 * win streak. Init loads the state from DataManager keys. Level-pass and restart methods then
 * change it, save it back when m_isSaveData is set, and broadcast a matching "LOBBY_..._UPDATE"
 * event through EventRouter. The unlock properties read "DB_iNowPassLevelID" fresh on every call,
 * so a feature becomes active as soon as the stored progress reaches its unlock level.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家数据管理器
/// </summary>
public class PlayerDataManager : Singleton<PlayerDataManager>
{
    /// <summary>
    /// 黄金猪解锁关卡ID
    /// </summary>
    public int GoldenPigUnlockLevelID;

    /// <summary>
    /// 黄金猪累计过关次数
    /// </summary>
    public int GoldenPigGoldCount;

    /// <summary>
    /// 礼包解锁关卡ID
    /// </summary>
    public int LevelBoxUnlockLevelID;

    /// <summary>
    /// 礼包已领取的关卡次数
    /// </summary>
    public int LevelBoxClaimedLevelCount;

    /// <summary>
    /// 礼包可领取的最大关卡次数
    /// </summary>
    public int LevelBoxMaxLevelCount;

    /// <summary>
    /// 礼包所累计的关卡次数
    /// </summary>
    public int LevelBoxLevelCount;

    /// <summary>
    /// 礼包所领取的奖励次数
    /// </summary>
    public int LevelBoxClaimedAwardCount;

    /// <summary>
    /// 连胜过关解锁关卡
    /// </summary>
    public int SuccessionSucceedEnableLevelID;

    /// <summary>
    /// 连胜过关连胜次数
    /// </summary>
    public int SuccessionSucceedCount;

    /// <summary>
    /// 连胜过关上次连胜次数
    /// </summary>
    public int SuccessionSucceedLastCount;

    /// <summary>
    /// Award type codes keyed by streak count (1 to 3), filled in SuccessionSucceedInit. Position i
    /// in each list matches position i in the counts table below it.
    /// </summary>
    private Dictionary<int, List<int>> m_successionSucceedAwardTypes;
    /// <summary>
    /// Award amounts, kept parallel to m_successionSucceedAwardTypes.
    /// </summary>
    private Dictionary<int, List<int>> m_successionSucceedAwardCounts;

    /// <summary>
    /// 是否记录存储数据
    /// </summary>
    bool m_isSaveData = true;

    /// <summary>
    /// 黄金猪最大盈收
    /// </summary>
    public int GoldenPigMaxGoldCount = 150;

    /// <summary>
    /// 黄金猪可盈收最小值
    /// </summary>
    public int GoldenPigCanMinGoldCount = 100;

    /// <summary>
    /// 黄金猪所获得1星加的金币
    /// </summary>
    public int GoldenPigOneStarAddGoldCount = 5;

    /// <summary>
    /// 黄金猪是否存活
    /// </summary>
    public bool GoldenPigIsOpen = true;

    /// <summary>
    /// 连胜过关最大连胜次数
    /// </summary>
    public int SuccessionSucceedMax = 3;

	public PlayerDataManager()
    { }



    /// <summary>
    /// Only the golden pig gold, the level box counters and the streak count are reloaded from
    /// storage. Unlock levels and caps are fixed here.
    /// </summary>
    public override void Init()
    {
        base.Init();

        GoldenPigUnlockLevelID = 21;
        GoldenPigGoldCount = Singleton<DataManager>.Instance.GetDBKey("DB_GoldenPigGoldCount", 0);

        LevelBoxUnlockLevelID = 0;
        LevelBoxMaxLevelCount = 15;
        LevelBoxClaimedAwardCount = Singleton<DataManager>.Instance.GetDBKey("DB_LevelBoxClaimedAwardCount", 0);
        // The box threshold grows by 5 for each claimed award and is capped at
        // LevelBoxMaxLevelCount. For example, 0 claimed gives 5, 1 gives 10, 2 gives 15, and 3
        // gives 20, which is capped to 15.
        LevelBoxClaimedLevelCount = (LevelBoxClaimedAwardCount + 1) * 5;
        if (LevelBoxClaimedLevelCount > LevelBoxMaxLevelCount)
        {
            LevelBoxClaimedLevelCount = LevelBoxMaxLevelCount;
        }
        LevelBoxLevelCount = Singleton<DataManager>.Instance.GetDBKey("DB_LevelBoxLevelCount", 0);

        SuccessionSucceedEnableLevelID = 14;
        SuccessionSucceedInit();
    }



    /// <summary>
    /// 黄金猪是否解锁
    /// </summary>
    public bool IsGoldenPigEnable
    {
        get { return Singleton<DataManager>.Instance.GetDBKey("DB_iNowPassLevelID", 0) >= GoldenPigUnlockLevelID; }
    }
    /// <summary>
    /// 重开游戏，黄金猪也重置数据
    /// </summary>
    public void GoldenPigReset()
    {
        // Before the unlock level is reached, a restart leaves the stored gold untouched.
        if (!IsGoldenPigEnable)
        {
            return;
        }

        GoldenPigGoldCount = 0;
        GoldenPigIsOpen = true;
        if (m_isSaveData)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_GoldenPigGoldCount", GoldenPigGoldCount);
        }

        Singleton<EventRouter>.Instance.BroadCastEvent("LOBBY_GOLDENPIG_UPDATE");
    }
    /// <summary>
    /// 过关，黄金猪累计金币
    /// </summary>
    /// <param name="star1">旧星数</param>
    /// <param name="star2">新星数</param>
    public void GoldenPigAddGold(int star1, int star2)
    {
        if (!IsGoldenPigEnable)
        {
            return;
        }

        // Gold is added only when the new star count beats the old one. Replaying with equal or
        // fewer stars returns before saving or broadcasting.
        if (star1 >= star2)
        {
            return;
        }

        // Each newly gained star adds GoldenPigOneStarAddGoldCount. For example, going from 1 to 3
        // stars with the default 5 adds 10, and the total is then clamped to GoldenPigMaxGoldCount
        // (150).
        for (int i = star1; i < star2; i++)
        {
            GoldenPigGoldCount += GoldenPigOneStarAddGoldCount;
        }
        if (GoldenPigGoldCount >= GoldenPigMaxGoldCount)
        {
            GoldenPigGoldCount = GoldenPigMaxGoldCount;
        }

        if (m_isSaveData)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_GoldenPigGoldCount", GoldenPigGoldCount);
        }

        Singleton<EventRouter>.Instance.BroadCastEvent("LOBBY_GOLDENPIG_UPDATE");
    }





    /// <summary>
    /// 礼包是否解锁
    /// </summary>
    public bool IsLevelBoxEnable
    {
        // With LevelBoxUnlockLevelID set to 0 in Init, this is true for any non-negative stored
        // level.
        get { return Singleton<DataManager>.Instance.GetDBKey("DB_iNowPassLevelID", 0) >= LevelBoxUnlockLevelID; }
    }
    /// <summary>
    /// 过关，宝箱数据重置
    /// </summary>
    public void LevelBoxReset()
    {
        // Only the current threshold is subtracted, so levels beyond it carry over into the next
        // box. The claimed-award count is then read from storage, not from the field, and
        // incremented. For example, a count of 7 with threshold 5 and 0 claimed becomes count 2,
        // claimed 1 and threshold 10.
        LevelBoxLevelCount -= LevelBoxClaimedLevelCount;//减掉已领取的次数
        LevelBoxClaimedAwardCount = Singleton<DataManager>.Instance.GetDBKey("DB_LevelBoxClaimedAwardCount", 0);
        LevelBoxClaimedAwardCount++;//开始领取下一个奖励
        LevelBoxClaimedLevelCount = (LevelBoxClaimedAwardCount + 1) * 5;
        if (LevelBoxClaimedLevelCount > LevelBoxMaxLevelCount)
        {
            LevelBoxClaimedLevelCount = LevelBoxMaxLevelCount;
        }

        if (m_isSaveData)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_LevelBoxClaimedAwardCount", LevelBoxClaimedAwardCount);
            Singleton<DataManager>.Instance.SaveDBKey("DB_LevelBoxLevelCount", LevelBoxLevelCount);
        }

        Singleton<EventRouter>.Instance.BroadCastEvent("LOBBY_LEVELBOX_UPDATE");
    }
    /// <summary>
    /// 过关，宝箱累计关卡次数
    /// </summary>
    public void LevelBoxAddStar()
    {
        // Adds one per call, whatever the star result. No unlock check is made, so counting starts
        // whenever this is called.
        LevelBoxLevelCount++;
        if (m_isSaveData)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_LevelBoxLevelCount", LevelBoxLevelCount);
        }

        Singleton<EventRouter>.Instance.BroadCastEvent("LOBBY_LEVELBOX_UPDATE");
    }





    /// <summary>
    /// 连胜过关是否解锁
    /// </summary>
    public bool IsSuccessionSucceedEnable
    {
        get { return Singleton<DataManager>.Instance.GetDBKey("DB_iNowPassLevelID", 0) >= SuccessionSucceedEnableLevelID; }
    }
    /// <summary>
    /// 连胜过关初始化
    /// </summary>
    public void SuccessionSucceedInit()
    {
        // Last is set equal to the current count at startup, so the first SuccessionSucceedAdd is
        // the first call that makes them differ.
        SuccessionSucceedCount = Singleton<DataManager>.Instance.GetDBKey("DB_SuccessionSucceedCount", 0);
        SuccessionSucceedLastCount = SuccessionSucceedCount;

        m_successionSucceedAwardCounts = new Dictionary<int, List<int>>();
        m_successionSucceedAwardTypes = new Dictionary<int, List<int>>();

        // Streak 1 grants type 11; streak 2 grants 11 and 50; streak 3 grants 11, 50 and 51. Each
        // award has a count of 1.
        m_successionSucceedAwardTypes.Add(1, new List<int>());
        m_successionSucceedAwardTypes[1].Add(11);
        m_successionSucceedAwardCounts.Add(1, new List<int>());
        m_successionSucceedAwardCounts[1].Add(1);

        m_successionSucceedAwardTypes.Add(2, new List<int>());
        m_successionSucceedAwardCounts.Add(2, new List<int>());
        m_successionSucceedAwardTypes[2].Add(11);
        m_successionSucceedAwardTypes[2].Add(50);
        m_successionSucceedAwardCounts[2].Add(1);
        m_successionSucceedAwardCounts[2].Add(1);

        m_successionSucceedAwardTypes.Add(3, new List<int>());
        m_successionSucceedAwardCounts.Add(3, new List<int>());
        m_successionSucceedAwardTypes[3].Add(11);
        m_successionSucceedAwardTypes[3].Add(50);
        m_successionSucceedAwardTypes[3].Add(51);
        m_successionSucceedAwardCounts[3].Add(1);
        m_successionSucceedAwardCounts[3].Add(1);
        m_successionSucceedAwardCounts[3].Add(1);
    }
    /// <summary>
    /// 重开游戏，连胜过关重置数据
    /// </summary>
    public void SuccessionSucceedReset()
    {
        // If the stored highest passed level is at or beyond the current level index, the level
        // being replayed has already been passed, and the streak is kept. Only a loss on a new
        // level clears it. No unlock check is made here.
        if (Singleton<DataManager>.Instance.GetDBKey("DB_iNowPassLevelID", 0) >= Singleton<LevelManager>.Instance.iLevelIndex)
        {
            return;
        }

        SuccessionSucceedCount = 0;
        SuccessionSucceedLastCount = 0;
        if (m_isSaveData)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_SuccessionSucceedCount", SuccessionSucceedCount);
        }

        Singleton<EventRouter>.Instance.BroadCastEvent("LOBBY_SUCCESSIONSUCCEED_UPDATE");
    }
    /// <summary>
    /// 过关，连胜次数+1
    /// </summary>
    public void SuccessionSucceedAdd()
    {
        if (!IsSuccessionSucceedEnable)
        {
            return;
        }

        // The previous value is kept in SuccessionSucceedLastCount before incrementing, so
        // listeners can compare old and new counts. The count is clamped to SuccessionSucceedMax.
        // For example, at 3, Last becomes 3 and the count goes to 4, then back to 3.
        SuccessionSucceedLastCount = SuccessionSucceedCount;
        SuccessionSucceedCount++;
        if (SuccessionSucceedCount > SuccessionSucceedMax)
        {
            SuccessionSucceedCount = SuccessionSucceedMax;
        }
        if (m_isSaveData)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_SuccessionSucceedCount", SuccessionSucceedCount);
        }

        Singleton<EventRouter>.Instance.BroadCastEvent("LOBBY_SUCCESSIONSUCCEED_UPDATE");
    }
    /// <summary>
    /// 获取连胜次数对应的道具索引
    /// </summary>
    public List<int> GetSuccessionSucceedAwardTypes(int index)
    {
        // The stored list itself is returned, so changes made by a caller alter the table. An
        // unknown index returns a new empty list.
        if (m_successionSucceedAwardTypes.ContainsKey(index))
        {
            return m_successionSucceedAwardTypes[index];
        }

        return new List<int>();
    }
    /// <summary>
    /// 获取连胜次数对应的道具数量
    /// </summary>
    public List<int> GetSuccessionSucceedAwardCounts(int index)
    {
        if (m_successionSucceedAwardCounts.ContainsKey(index))
        {
            return m_successionSucceedAwardCounts[index];
        }

        return new List<int>();
    }

    /// <summary>
    /// 使用道具，已通过的关卡不处理
    /// </summary>
    public void SuccessionSucceedUseProp()
    {
        if (!IsSuccessionSucceedEnable)
        {
            return;
        }
        // Nothing is granted without an active streak or on an already-passed level. The count
        // must be 1 to 3 to match a table entry.
        if (SuccessionSucceedCount <= 0)
        {
            return;
        }
        if (Singleton<DataManager>.Instance.GetDBKey("DB_iNowPassLevelID", 0) >= Singleton<LevelManager>.Instance.iLevelIndex)
        {
            return;
        }

        List<int> awardTypes = GetSuccessionSucceedAwardTypes(SuccessionSucceedCount);
        for (int i = 0; i < awardTypes.Count; i++)
        {
            // Each award code sets a matching DataManager flag: 9 sets bSelectPlaySkill1, 10 sets
            // bSelectPlaySkill2, 11 sets bSelectPlaySkill4, 50 sets bRetrySkill4 and 51 sets
            // bRetrySkill3. Other codes are ignored.
            if (awardTypes[i] == 9)
            {
                Singleton<DataManager>.Instance.bSelectPlaySkill1 = true;
            }
            if (awardTypes[i] == 10)
            {
                Singleton<DataManager>.Instance.bSelectPlaySkill2 = true;
            }
            if (awardTypes[i] == 11)
            {
                Singleton<DataManager>.Instance.bSelectPlaySkill4 = true;
            }
            if (awardTypes[i] == 50)
            {
                Singleton<DataManager>.Instance.bRetrySkill4 = true;
            }
            if (awardTypes[i] == 51)
            {
                Singleton<DataManager>.Instance.bRetrySkill3 = true;
            }
        }
        // Only the stored streak is written as 0. SuccessionSucceedCount in memory keeps its
        // value, and no update event is broadcast.
        if (m_isSaveData)
        {
            Singleton<DataManager>.Instance.SaveDBKey("DB_SuccessionSucceedCount", 0);
        }
    }
}
