// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): every call is accepted and logged.
using UnityEngine;

namespace Umeng
{
	/// <summary>
	/// Each call only writes a Debug.Log line; nothing is sent to Umeng, and appKey goes unused.
	/// </summary>
	public class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			Debug.Log("Umeng: start, channel " + channelId);
		}

		public static void Event(string eventId)
		{
			Debug.Log("Umeng: event " + eventId);
		}

		public static void Event(string eventId, string label)
		{
			Debug.Log("Umeng: event " + eventId + " " + label);
		}
	}

	public class GA : Analytics
	{
		public static void StartLevel(string level)
		{
			Debug.Log("Umeng: start level " + level);
		}

		public static void FinishLevel(string level)
		{
			Debug.Log("Umeng: finish level " + level);
		}

		public static void FailLevel(string level)
		{
			Debug.Log("Umeng: fail level " + level);
		}
	}
}
