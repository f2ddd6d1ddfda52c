/*
 * The player's holdings and progress, kept in PlayerPrefs through DataManager.SaveDBKey/GetDBKey:
 * gold (db_gold), the China currency (DB_CNGBCount), lives (DB_LoveCount with DB_FullLoveTime, the
 * Unix time at which they are full again, one life per LevelManager.ResTime seconds up to
 * DataManager.iLoveMaxAll), unlimited lives (DB_LoveInfiniteTime, an end time), the +1/+5 life
 * items, boosters (DB_Skill_Count_<id>) and timed boosters (DB_Skill_Count_Time_<id>, a comma list
 * of end times), and the passed levels (DB_iNowPassLevelID, DB_LevelStar_<n>, DB_LevelScore_<n>).
 * Booster ids are the backpack ids: 1 spoon, 2 xipai, 3 brush, 4 dropper, 5 cream, 9-11 play1-3.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UserManager : Singleton<UserManager>
{
	/// <summary>
	/// 已通过的最高关卡
	/// </summary>
	public int iNowPassLevelID = 0;
	/// <summary>
	/// 每局消耗体力: 5 in China; InitGame sets 1 elsewhere.
	/// </summary>
	public int iCutLove = 5;
	public bool bFirstDay = false;
	/// <summary>
	/// Set when a win passes a new level; the map plays the unlock and clears it.
	/// </summary>
	public bool OpenNewLevel = false;
	public static int NowOverLevelOpenUI = 0;

	/// <summary>
	/// Lives taken by the last delPower, given back by RewordPower on a win.
	/// </summary>
	private int iLastCutLove = 0;

	private DataManager DB
	{
		get { return Singleton<DataManager>.Instance; }
	}

	/// <summary>
	/// 使用者资讯初始化
	/// </summary>
	public void InitUserBasicInfo()
	{
		iNowPassLevelID = DB.GetDBKey("DB_iNowPassLevelID", 0);
	}

	#region 金币
	public int getGold()
	{
		return DB.GetDBKey("db_gold", 0);
	}

	public void addGold(int gold)
	{
		DB.SaveDBKey("db_gold", getGold() + gold);
	}

	public void delGold(int gold)
	{
		DB.SaveDBKey("db_gold", getGold() - gold);
	}

	public void buyMove(int gold)
	{
		delGold(gold);
	}

	public void buyResChallenge(int gold)
	{
		delGold(gold);
	}
	#endregion

	#region 中国币
	public int GetcnGb()
	{
		return DB.GetDBKey("DB_CNGBCount", 0);
	}

	public void AddcnGb(int gb)
	{
		DB.SaveDBKey("DB_CNGBCount", GetcnGb() + gb);
	}

	public void UsecnGb(int gb)
	{
		DB.SaveDBKey("DB_CNGBCount", GetcnGb() - gb);
	}
	#endregion

	#region 体力
	/// <summary>
	/// 体力: brings DB_LoveCount up to date with the refill time, as LevelSceneUI.CalcTime does.
	/// </summary>
	public int getPower()
	{
		int iLove = DB.GetDBKey("DB_LoveCount", 0);
		int iMax = DB.iLoveMaxAll;
		if (iLove >= iMax)
		{
			DB.SaveDBKey("DB_FullLoveTime", 0);
			return iLove;
		}
		int iFullTime = DB.GetDBKey("DB_FullLoveTime", 0);
		int iNow = Util.GetNowTime();
		if (iNow > iFullTime)
		{
			DB.SaveDBKey("DB_LoveCount", iMax);
			DB.SaveDBKey("DB_FullLoveTime", 0);
			return iMax;
		}
		int iResTime = Singleton<LevelManager>.Instance.ResTime;
		int iMissing = (iFullTime - iNow + iResTime - 1) / iResTime;
		iLove = iMax - iMissing;
		DB.SaveDBKey("DB_LoveCount", iLove);
		return iLove;
	}

	/// <summary>
	/// Sets the life count and moves the refill time by the lives gained or lost, so the running
	/// timer keeps counting; below the maximum with no timer running, one starts now.
	/// </summary>
	private void SetPower(int iLove)
	{
		int iOld = getPower();
		int iMax = DB.iLoveMaxAll;
		if (iLove >= iMax)
		{
			DB.SaveDBKey("DB_FullLoveTime", 0);
		}
		else
		{
			int iResTime = Singleton<LevelManager>.Instance.ResTime;
			int iNow = Util.GetNowTime();
			int iFullTime = DB.GetDBKey("DB_FullLoveTime", 0);
			if (iOld >= iMax || iFullTime <= iNow)
			{
				iFullTime = iNow + (iMax - iLove) * iResTime;
			}
			else
			{
				iFullTime += (iOld - iLove) * iResTime;
			}
			DB.SaveDBKey("DB_FullLoveTime", iFullTime);
		}
		DB.SaveDBKey("DB_LoveCount", iLove);
	}

	/// <summary>
	/// bOverMax: rewards and items may go past the maximum; a friend's gift only fills up to it.
	/// </summary>
	public void addPower(int n, bool bOverMax = false)
	{
		int iLove = getPower();
		int iNew = iLove + n;
		if (!bOverMax && iNew > DB.iLoveMaxAll)
		{
			iNew = Math.Max(iLove, DB.iLoveMaxAll);
		}
		SetPower(iNew);
	}

	/// <summary>
	/// 开局扣体力: n plays of iCutLove lives each; nothing while lives are unlimited.
	/// </summary>
	public void delPower(int n)
	{
		if (getLoveInfinite() > 0)
		{
			iLastCutLove = 0;
			return;
		}
		iLastCutLove = n * iCutLove;
		SetPower(getPower() - iLastCutLove);
	}

	public void buyPower(int gold, int power)
	{
		delGold(gold);
		addPower(power, true);
	}

	/// <summary>
	/// 过关奖励体力: a win gives back the lives its start took.
	/// </summary>
	public void RewordPower()
	{
		if (iLastCutLove > 0)
		{
			addPower(iLastCutLove, true);
			iLastCutLove = 0;
		}
	}

	/// <summary>
	/// 无限体力: seconds left; 0 or less when there are none.
	/// </summary>
	public int getLoveInfinite()
	{
		return DB.GetDBKey("DB_LoveInfiniteTime", 0) - Util.GetNowTime();
	}

	public void AddLoveInfinite(float hours)
	{
		int iNow = Util.GetNowTime();
		int iEnd = Math.Max(DB.GetDBKey("DB_LoveInfiniteTime", 0), iNow);
		DB.SaveDBKey("DB_LoveInfiniteTime", iEnd + (int)(hours * 3600));
	}

	public int getLove1()
	{
		return DB.GetDBKey("DB_Love1Count", 0);
	}

	public int getLove5()
	{
		return DB.GetDBKey("DB_Love5Count", 0);
	}

	public void AddLove1(int n)
	{
		DB.SaveDBKey("DB_Love1Count", getLove1() + n);
	}

	public void AddLove5(int n)
	{
		DB.SaveDBKey("DB_Love5Count", getLove5() + n);
	}

	public void DelLove1()
	{
		DB.SaveDBKey("DB_Love1Count", getLove1() - 1);
	}

	public void DelLove5()
	{
		DB.SaveDBKey("DB_Love5Count", getLove5() - 1);
	}
	#endregion

	#region 道具
	/// <summary>
	/// Backpack id of a booster kind (the reward ids of MapController.SendReward).
	/// </summary>
	private int SkillID(Put_SkillType type)
	{
		switch (type)
		{
			case Put_SkillType.skill_spoon: return 1;
			case Put_SkillType.skill_xipai: return 2;
			case Put_SkillType.skill_brush: return 3;
			case Put_SkillType.skill_dropper: return 4;
			case Put_SkillType.skill_cream: return 5;
			case Put_SkillType.play1: return 9;
			case Put_SkillType.play2: return 10;
			case Put_SkillType.play3: return 11;
		}
		return 0;
	}

	private Put_SkillType PlayType(int index)
	{
		if (index == 2)
			return Put_SkillType.play2;
		if (index == 3)
			return Put_SkillType.play3;
		return Put_SkillType.play1;
	}

	/// <summary>
	/// End times of the timed boosters of one kind that have not run out yet.
	/// </summary>
	private List<int> GetSkillTimes(int id)
	{
		List<int> lTimes = new List<int>();
		string sTimes = DB.GetDBKey("DB_Skill_Count_Time_" + id, string.Empty);
		int iNow = Util.GetNowTime();
		foreach (string s in sTimes.Split(','))
		{
			int iEnd;
			if (s.Length > 3 && int.TryParse(s, out iEnd) && iEnd > iNow)
			{
				lTimes.Add(iEnd);
			}
		}
		return lTimes;
	}

	/// <summary>
	/// bTime: count the timed boosters too ("has any?"); false gives the permanent count alone.
	/// </summary>
	private int GetSkill(Put_SkillType type, bool bTime)
	{
		int id = SkillID(type);
		int iCount = DB.GetDBKey("DB_Skill_Count_" + id, 0);
		if (bTime)
		{
			iCount += GetSkillTimes(id).Count;
		}
		return iCount;
	}

	/// <summary>
	/// Seconds left on the longest running timed booster of the kind, 0 if none.
	/// </summary>
	private int GetSkillTime(Put_SkillType type)
	{
		int iLeft = 0;
		foreach (int iEnd in GetSkillTimes(SkillID(type)))
		{
			iLeft = Math.Max(iLeft, iEnd - Util.GetNowTime());
		}
		return iLeft;
	}

	private void AddSkill(Put_SkillType type, int count)
	{
		int id = SkillID(type);
		DB.SaveDBKey("DB_Skill_Count_" + id, DB.GetDBKey("DB_Skill_Count_" + id, 0) + count);
	}

	public int getSkill_spoon(bool bTime = true) { return GetSkill(Put_SkillType.skill_spoon, bTime); }
	public int getSkill_xipai(bool bTime = true) { return GetSkill(Put_SkillType.skill_xipai, bTime); }
	public int getSkill_brush(bool bTime = true) { return GetSkill(Put_SkillType.skill_brush, bTime); }
	public int getSkill_dropper(bool bTime = true) { return GetSkill(Put_SkillType.skill_dropper, bTime); }
	public int getSkill_cream(bool bTime = true) { return GetSkill(Put_SkillType.skill_cream, bTime); }
	public int getSkill_play(int index, bool bTime = true) { return GetSkill(PlayType(index), bTime); }

	public int getSkill_spoonTime() { return GetSkillTime(Put_SkillType.skill_spoon); }
	public int getSkill_xipaiTime() { return GetSkillTime(Put_SkillType.skill_xipai); }
	public int getSkill_brushTime() { return GetSkillTime(Put_SkillType.skill_brush); }
	public int getSkill_dropperTime() { return GetSkillTime(Put_SkillType.skill_dropper); }
	public int getSkill_creamTime() { return GetSkillTime(Put_SkillType.skill_cream); }
	public int getSkill_playTime(int index) { return GetSkillTime(PlayType(index)); }

	/// <summary>
	/// 金币购买道具; China's play items (play1-3) are bought with cnGb
	/// </summary>
	public void buySkill(int gold, int count, Put_SkillType type)
	{
		if (InitGame.isChina && type >= Put_SkillType.play1)
		{
			UsecnGb(gold);
		}
		else
		{
			delGold(gold);
		}
		AddSkill(type, count);
	}

	/// <summary>
	/// 奖励道具: as buySkill; every grant passes 0 gold.
	/// </summary>
	public void SendRewardSkill(int gold, int count, Put_SkillType type)
	{
		buySkill(gold, count, type);
	}

	/// <summary>
	/// Grant by name: "skill_spoon" .. "skill_cream", "skill_play1" .. "skill_play3".
	/// </summary>
	public void BuySkill(string key, int count)
	{
		Put_SkillType type;
		if (key.StartsWith("skill_play"))
		{
			type = PlayType(int.Parse(key.Substring("skill_play".Length)));
		}
		else
		{
			type = (Put_SkillType)Enum.Parse(typeof(Put_SkillType), key);
		}
		AddSkill(type, count);
	}

	/// <summary>
	/// 使用一个道具: free while a timed booster of the kind runs, else one of the count.
	/// </summary>
	public void DelSkillConut(Put_SkillType type)
	{
		int id = SkillID(type);
		if (GetSkillTimes(id).Count > 0)
		{
			return;
		}
		int iCount = DB.GetDBKey("DB_Skill_Count_" + id, 0);
		if (iCount > 0)
		{
			DB.SaveDBKey("DB_Skill_Count_" + id, iCount - 1);
		}
	}

	/// <summary>
	/// 清除过期的限时道具
	/// </summary>
	public void ClearBackSkill()
	{
		for (int id = 1; id <= 12; id++)
		{
			string sTimes = DB.GetDBKey("DB_Skill_Count_Time_" + id, string.Empty);
			if (sTimes == string.Empty)
			{
				continue;
			}
			string sLeft = string.Empty;
			foreach (int iEnd in GetSkillTimes(id))
			{
				sLeft += iEnd + ",";
			}
			DB.SaveDBKey("DB_Skill_Count_Time_" + id, sLeft);
		}
	}
	#endregion

	#region 关卡
	/// <summary>
	/// 过关: keeps the best stars and score and, for a level past the highest passed one, unlocks
	/// the next.
	/// </summary>
	public void SetLevelStarAndScore(int level, int star, int score)
	{
		if (star > DB.GetDBKey("DB_LevelStar_" + level, 0))
		{
			DB.SaveDBKey("DB_LevelStar_" + level, star);
		}
		if (score > DB.GetDBKey("DB_LevelScore_" + level, 0))
		{
			DB.SaveDBKey("DB_LevelScore_" + level, score);
		}
		if (level > iNowPassLevelID)
		{
			iNowPassLevelID = level;
			DB.SaveDBKey("DB_iNowPassLevelID", level);
			OpenNewLevel = true;
		}
		PlayerPrefs.Save();
	}
	#endregion
}
