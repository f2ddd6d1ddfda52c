/*
 * Local notification bookkeeping: the id handed to the next notification (CandyLocalNotification
 * takes it and counts it up), and clearing the push store (MainScene.ClearPush).
 */
using UnityEngine;

public class GamePush : MonoBehaviour
{
	public static GamePush GPUSH = null;

	/// <summary>
	/// 下一个推送ID
	/// </summary>
	public static int iPushIDCount = 1;

	void Awake()
	{
		if (GPUSH == null)
		{
			DontDestroyOnLoad(gameObject);
			GPUSH = this;
		}
		else if (GPUSH != this)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// 清除推送: drops the scheduled pushes and starts the ids again.
	/// </summary>
	public void TestClearDB()
	{
		Singleton<DataManager>.Instance.ClearPush();
		iPushIDCount = 1;
	}
}
