/*
 * Schedules one Android local notification per entry, titled notifcationTitle, with a random text
 * from that entry and a delay built from its days, hours and minutes in seconds. CancelAll removes
 * every scheduled one.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class FireNotifcations
{
	[Tooltip ("The Text You want to show in Notifcatio")]
	public List<string> notifcationText;
	[Tooltip ("How Many Days")]
	public int day;
	[Tooltip ("How Many Hours")]
	public int hours;
	[Tooltip ("How Many Minutes")]
	public int min;
}
public class NotificationManager : MonoBehaviour
{
	public List<FireNotifcations> notifications;
	public string notifcationTitle = "GameName";
	void Start ()
	{
	}
	void TriggerNotifications ()
	{
		foreach (var notification in notifications) {
			// Random.Range with int arguments excludes the upper bound, so every text index can be
			// chosen.
			SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification (
				string.Empty + notifcationTitle, notification.notifcationText [Random.Range (0, notification.notifcationText.Count)], getTime (notification));

		}

	}
	void CancelAll ()
	{
		SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications ();
	}
	void Update ()
	{
		
	}
	int getSecondFromHour (int hour)
	{

		hour *= 3600;	
		return hour;
	}
	int getSecondFromDay (int day)
	{
		day = day * 3600 * 24;
		return day;
	}
	int getSecondFromMinute (int minutes)
	{
		minutes *= 60;
		return minutes;
	}

	/// <summary>
	/// For example, day 1, hours 2 and min 30 give 86400 + 7200 + 1800 = 95400 seconds.
	/// </summary>
	int getTime (FireNotifcations notif)
	{
		return getSecondFromDay (notif.day) + getSecondFromHour (notif.hours) + getSecondFromMinute (notif.min);
	}
}
