/*
 * Persistent friend-ranking helper placed in the first scene. UnitySearchRankScore reads the
 * app's scores of the player and the given friends through Facebook and hands them, best first,
 * to the ranking strip of the victory screen unless bSearchNoShow is set.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;
using LitJson;

public class FireBase : MonoBehaviour
{
	public static FireBase Action;

	/// <summary>
	/// 只查询不显示: a search still runs, but its result is not shown on the ranking strip.
	/// </summary>
	public bool bSearchNoShow = false;

	void Awake()
	{
		if (Action == null)
		{
			DontDestroyOnLoad(gameObject);
			Action = this;
		}
		else if (Action != this)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// 查询好友排行
	/// </summary>
	public void UnitySearchRankScore(List<string> LFriendID, bool bNoShow)
	{
		bSearchNoShow = bNoShow;
		FB.API("/app/scores?fields=score,user", HttpMethod.GET, delegate (IGraphResult result)
		{
			if (!string.IsNullOrEmpty(result.Error))
			{
				Debug.Log("Facebook scores: " + result.Error);
				return;
			}
			JsonData dJsonData = JsonMapper.ToObject(result.RawResult);
			Dictionary<string, int> dRank = new Dictionary<string, int>();
			for (int i = 0; i < dJsonData["data"].Count; i++)
			{
				string id = dJsonData["data"][i]["user"]["id"].ToString();
				if (id == FaceBookApi.Action.UserId || LFriendID.Contains(id))
				{
					dRank[id] = int.Parse(dJsonData["data"][i]["score"].ToString());
				}
			}
			if (!bSearchNoShow && WinUI_FacebookShare.action)
			{
				WinUI_FacebookShare.action.OnlineFacebook(WinUI_FacebookShare.action.DictionarySort(dRank));
			}
		});
	}
}
