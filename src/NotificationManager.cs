/*
 * Forwards Android notification scheduling and cancellation, unchanged, to the Simple Android
 * Notifications plugin's static calls.
 */
using System;
using UnityEngine;
using Assets.SimpleAndroidNotifications.Enums;

public class NotificationManager : Singleton<NotificationManager>
{
    /// <summary>
    /// A protected constructor stops code outside the class hierarchy from creating instances with
    /// new.
    /// </summary>
    protected NotificationManager() { }

    public static void SendWithAppIcon(TimeSpan time, string title, string message, Color smallIconColor, NotificationIcon androidSmallIcon = NotificationIcon.Bell, bool sound = false)
    {
        // The full namespace is needed because an unqualified NotificationManager would resolve to
        // this class and recurse into itself.
        Assets.SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(time, title, message, smallIconColor, androidSmallIcon, sound);
    }

    public static void CancelAll()
    {
        Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
    }
}
