// Stand-in for the Android notification plug-in: a device service. It keeps the list of pending
// notifications and prints each call.
using System;
using System.Collections.Generic;

public class SA_Singleton<T> where T : new()
{
	public static T instance { get; } = new T();
}

public class AndroidNotificationManager
{
	public List<string> pending = new List<string>();

	public void ScheduleLocalNotification(string title, string message, int seconds)
	{
		pending.Add(title + ": " + message + " in " + seconds + " s");
		Console.WriteLine("Notification scheduled: " + pending[pending.Count - 1]);
	}

	public void CancelAllLocalNotifications()
	{
		pending.Clear();
		Console.WriteLine("Notifications cancelled");
	}
}
