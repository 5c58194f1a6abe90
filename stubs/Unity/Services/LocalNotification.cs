// Stand-in for the local-notification plug-in (giftButton.cs): records and prints each notification asked for,
// schedules nothing; not the real service.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public enum NotificationExecuteMode { Inexact }

	// Every notification asked for: id, delay in seconds, title, text.
	public static List<(int id, int delay, string title, string text)> sent = new List<(int, int, string, string)>();

	public static void SendNotification(int id, int delay, string title, string message, Color bgColor, bool sound,
		bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
	{
		sent.Add((id, delay, title, message));
		Console.WriteLine("Notification " + id + " in " + delay + " s: " + title + " - " + message);
	}
}
