// Stand-in for Simple Android Notifications (Assets.SimpleAndroidNotifications): keeps the notifications
// scheduled (when, title, message) until they are cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.SimpleAndroidNotifications.Enums;

namespace Assets.SimpleAndroidNotifications.Enums
{
	public enum NotificationIcon { Bell, Clock, Event, Heart, Message, Star, Warning }
}

namespace Assets.SimpleAndroidNotifications
{
	public static class NotificationManager
	{
		public class Scheduled
		{
			public int id;
			public DateTime time;
			public string title, message;
			public NotificationIcon icon;
			public bool sound;
		}

		/// <summary>The notifications scheduled and not cancelled.</summary>
		public static readonly List<Scheduled> scheduled = new List<Scheduled>();
		static int lastId;

		public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell, bool sound = false)
		{
			scheduled.Add(new Scheduled { id = ++lastId, time = DateTime.Now + delay, title = title, message = message, icon = smallIcon, sound = sound });
			return lastId;
		}

		public static void CancelAll() { scheduled.Clear(); }
	}
}
