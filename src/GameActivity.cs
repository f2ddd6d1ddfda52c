/*
 * The sale activity running now: iNowActivity is a row of the GameActivity table (1-5 sale offers,
 * 6 the coin activity page), 0 for none. A running activity is kept in PlayerPrefs as its id
 * (db_Activate_ID) and end time (db_Activate_Now, Unix seconds as text, which the sale windows
 * count down); LevelSceneUI.CloseActivity sets it back to 0 when the time is up.
 */
using UnityEngine;

public class GameActivity : MonoBehaviour
{
	public static GameActivity activity = null;

	public int iNowActivity = 0;

	void Awake()
	{
		if (activity == null)
		{
			DontDestroyOnLoad(gameObject);
			activity = this;
		}
		else if (activity != this)
		{
			Destroy(gameObject);
			return;
		}
		LoadActivity();
	}

	/// <summary>
	/// 读取当前活动: the stored one while its end time lies ahead and its row exists.
	/// </summary>
	public void LoadActivity()
	{
		iNowActivity = 0;
		int id = Singleton<DataManager>.Instance.GetDBKey("db_Activate_ID", 0);
		int end = int.Parse(Singleton<DataManager>.Instance.GetDBKey("db_Activate_Now", "0"));
		if (id > 0 && end > DataManager.GetAudioNowTime()
			&& Singleton<DataManager>.Instance.dDataActivity != null
			&& Singleton<DataManager>.Instance.dDataActivity.ContainsKey(id.ToString()))
		{
			iNowActivity = id;
		}
	}
}
