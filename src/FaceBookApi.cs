/*
 * Persistent Facebook helper placed in the first scene. It logs the player in with read
 * permissions and, once logged in, reads the player's id, name and picture and the friends who
 * play, for the invite, lives and ranking screens. It also sends the life requests of the map,
 * deletes answered requests and logs the level and tutorial app events.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using LitJson;

public class FaceBookApi : MonoBehaviour
{
	public static FaceBookApi Action;

	/// <summary>
	/// 求生命的请求文字, the same text the lives screens compare incoming requests with.
	/// </summary>
	public static string FacebookAskString = DataManager.FacebookAskString;
	/// <summary>
	/// 送生命的请求文字
	/// </summary>
	public static string FacebookSendLiftString = DataManager.FacebookSendLiftString;

	public List<string> LFacebookFriend = new List<string>();
	public Dictionary<string, string> dFacebookName = new Dictionary<string, string>();
	public string UserId = string.Empty;
	public string MyFaceBookName;
	public Sprite MyFacebookImage;

	/// <summary>
	/// Set once the player's data has been asked for, so the menu's poll of LoginSuccess asks only once.
	/// </summary>
	private bool bLoadUser = false;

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

	#region 登录
	public void FackBookLogin()
	{
		if (FB.IsLoggedIn)
		{
			LoginSuccess();
			return;
		}
		List<string> perms = new List<string>() { "public_profile", "user_friends" };
		FB.LogInWithReadPermissions(perms, LoginCallBack);
	}

	void LoginCallBack(ILoginResult result)
	{
		if (!string.IsNullOrEmpty(result.Error) || result.Cancelled || !FB.IsLoggedIn)
		{
			Debug.Log("Facebook login failed: " + result.Error);
			return;
		}
		LoginSuccess();
	}

	public bool bLoginState()
	{
		return FB.IsLoggedIn;
	}

	/// <summary>
	/// 登录成功: reads the player's id, name and picture and the list of friends who play.
	/// </summary>
	public void LoginSuccess()
	{
		if (bLoadUser || !FB.IsLoggedIn)
		{
			return;
		}
		bLoadUser = true;
		FB.API("/me?fields=id,name", HttpMethod.GET, delegate (IGraphResult result)
		{
			if (!string.IsNullOrEmpty(result.Error))
			{
				bLoadUser = false;
				Debug.Log("Facebook me: " + result.Error);
				return;
			}
			JsonData dJsonData = JsonMapper.ToObject(result.RawResult);
			UserId = dJsonData["id"].ToString();
			MyFaceBookName = dJsonData["name"].ToString();
			StartCoroutine(LoadPicture(UserId, null));
		});
		FB.API("/me/friends?fields=id,name&limit=500", HttpMethod.GET, delegate (IGraphResult result)
		{
			if (!string.IsNullOrEmpty(result.Error))
			{
				Debug.Log("Facebook friends: " + result.Error);
				return;
			}
			JsonData dJsonData = JsonMapper.ToObject(result.RawResult);
			for (int i = 0; i < dJsonData["data"].Count; i++)
			{
				string id = dJsonData["data"][i]["id"].ToString();
				dFacebookName[id] = dJsonData["data"][i]["name"].ToString();
				if (!LFacebookFriend.Contains(id))
				{
					LFacebookFriend.Add(id);
				}
			}
		});
	}

	/// <summary>
	/// Loads a Facebook profile picture into image, or into MyFacebookImage when image is null.
	/// </summary>
	public IEnumerator LoadPicture(string fbId, Image image)
	{
		WWW www = new WWW("https://graph.facebook.com/" + fbId + "/picture?type=square&width=128&height=128");
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log("Facebook picture " + fbId + ": " + www.error);
			yield break;
		}
		Texture2D tex = www.texture;
		Sprite sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		if (image == null)
		{
			MyFacebookImage = sp;
		}
		else if (image)
		{
			image.sprite = sp;
		}
	}
	#endregion

	#region 邀请, 送生命
	/// <summary>
	/// 邀请好友: opens the invite list of friends (the callers check the login first).
	/// </summary>
	public void Invite()
	{
		UI.Instance.OpenPanel(UIPanelType.Invite, null);
	}

	/// <summary>
	/// A friend asked for a life: true when a life went to that friend today already (the lives
	/// screen stamps SEND_ with the day), so the request is answered and may be deleted; false when
	/// the player still has to send one.
	/// </summary>
	public bool SendLoveList(string friendId)
	{
		string NowTime = System.DateTime.Now.ToString("yyyy-MM-dd");
		string SendTime = Singleton<DataManager>.Instance.GetDBKey("SEND_" + friendId, string.Empty);
		return NowTime == SendTime;
	}

	/// <summary>
	/// Deletes the life requests that the friend with this id sent; an id that is no sender is
	/// deleted as a request id.
	/// </summary>
	public void DeleteMsg(string ID)
	{
		if (string.IsNullOrEmpty(ID) || ID.Length < 3)
		{
			return;
		}
		FB.API("/me/apprequests", HttpMethod.GET, delegate (IGraphResult result)
		{
			if (!string.IsNullOrEmpty(result.Error))
			{
				Debug.Log("Facebook apprequests: " + result.Error);
				return;
			}
			JsonData dJsonData = JsonMapper.ToObject(result.RawResult);
			bool bFound = false;
			for (int i = 0; i < dJsonData["data"].Count; i++)
			{
				if (dJsonData["data"][i]["from"]["id"].ToString() == ID)
				{
					bFound = true;
					DeleteRequest(dJsonData["data"][i]["id"].ToString());
				}
			}
			if (!bFound)
			{
				DeleteRequest(ID);
			}
		});
	}

	void DeleteRequest(string requestId)
	{
		FB.API(requestId, HttpMethod.DELETE, delegate (IGraphResult result)
		{
			Debug.Log("DELETE Result:" + result.RawResult);
		});
	}
	#endregion

	#region 事件
	public void LogAchievedLevelEvent(string level)
	{
		JsonData ev = new JsonData();
		ev["_eventName"] = "fb_mobile_level_achieved";
		ev["fb_level"] = level;
		LogAppEvent(ev);
	}

	public void LogCompletedTutorialEvent(string contentId, bool success)
	{
		JsonData ev = new JsonData();
		ev["_eventName"] = "fb_mobile_tutorial_completion";
		ev["fb_content_id"] = contentId;
		ev["fb_success"] = success ? "1" : "0";
		LogAppEvent(ev);
	}

	/// <summary>
	/// Posts one app event to the app's activities, as the Graph API takes them.
	/// </summary>
	void LogAppEvent(JsonData ev)
	{
		JsonData events = new JsonData();
		events.Add(ev);
		Dictionary<string, string> formData = new Dictionary<string, string>();
		formData["event"] = "CUSTOM_APP_EVENTS";
		formData["custom_events"] = events.ToJson();
		FB.API("/app/activities", HttpMethod.POST, delegate (IGraphResult result)
		{
			if (!string.IsNullOrEmpty(result.Error))
			{
				Debug.Log("Facebook event " + ev["_eventName"] + ": " + result.Error);
			}
		}, formData);
	}
	#endregion
}
