/*
 * The notification helpers schedule nothing. SendNotification only takes the next push id from
 * GamePush's shared counter when GPUSH is set, and advances that counter.
 */
using UnityEngine;

public class CandyLocalNotification
{
	/// <summary>
	/// Members count up from Inexact at 0.
	/// </summary>
	public enum NotificationExecuteMode
	{
		Inexact = 0, 
		Exact, 
		ExactAndAllowWhileIdle
	}

	public static void SendNotification (long delay, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "", NotificationExecuteMode executeMode = NotificationExecuteMode.Inexact) {
		int iNextPushID = 1;
		if(GamePush.GPUSH) {
			iNextPushID = GamePush.iPushIDCount;
			GamePush.iPushIDCount++;
		}

	}

	public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "") {

	}

	public static void CancelNotification(int id) {

	}
}
