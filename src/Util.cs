/*
 * Small shared helpers: day strings for the once-per-day keys (yyyyMMdd, so InitGame can subtract
 * two of them as numbers), Unix seconds for the stored expiry times, the network day with the local
 * day as fallback, and sprites cut from textures under Resources.
 */
using UnityEngine;
using System;

public static class Util
{
	/// <summary>
	/// 当前日期 yyyyMMdd
	/// </summary>
	public static string GetNowTime_Day()
	{
		return DateTime.Now.ToString("yyyyMMdd");
	}

	/// <summary>
	/// 前一天 yyyyMMdd
	/// </summary>
	public static string GetLast_Day()
	{
		return DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
	}

	/// <summary>
	/// 网络日期: the day InitGame.RewardTime stored from the native time call; until one has
	/// arrived (empty or "0") the local day stands in.
	/// </summary>
	public static string getInterNetTime()
	{
		if (InitGame.sNetChinaTime == string.Empty || InitGame.sNetChinaTime == "0")
		{
			return GetNowTime_Day();
		}
		return InitGame.sNetChinaTime;
	}

	/// <summary>
	/// 当前时间戳(秒): the project's own DataManager.GetAudioNowTime, the clock the sale windows count down with
	/// </summary>
	public static int GetNowTime()
	{
		return DataManager.GetAudioNowTime();
	}

	/// <summary>
	/// 当前时间戳(毫秒), wrapped into an int; callers treat a value below the stored one as a reset.
	/// </summary>
	public static int GetNowTime_FF()
	{
		long ms = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		return (int)(ms % int.MaxValue);
	}

	/// <summary>
	/// 加载Resources下的图片, cut as a w x h sprite from its lower left corner.
	/// </summary>
	public static Sprite GetResourcesSprite(string path, int w, int h)
	{
		Texture2D tex = (Texture2D)Resources.Load(path, typeof(Texture2D));
		return Sprite.Create(tex, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
	}
}
