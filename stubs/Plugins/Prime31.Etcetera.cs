// Plain stand-in for Prime31's Etcetera plug-in (Android device features) and Prime31.Utils:
// scheduled notifications are recorded in EtceteraAndroid.notifications; the review prompt and the SMS composer do nothing visible.
using System.Collections.Generic;
using UnityEngine;

public static class EtceteraAndroid
{
	public class Notification
	{
		public long secondsFromNow;
		public string title, subtitle, tickerText, extraData;
	}

	// test hook: every notification the game scheduled, in order
	public static readonly List<Notification> notifications = new List<Notification>();

	public static void testReset () { notifications.Clear(); }

	public static int scheduleNotification (long secondsFromNow, string title, string subtitle, string tickerText, string extraData)
	{
		notifications.Add(new Notification { secondsFromNow = secondsFromNow, title = title, subtitle = subtitle, tickerText = tickerText, extraData = extraData });
		return notifications.Count;
	}

	public static void askForReview (int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isTestMode)
	{
	}

	// the stand-in device is a phone: it can send an SMS
	public static bool isSMSComposerAvailable ()
	{
		return true;
	}

	public static void showSMSComposer (string body)
	{
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject (object obj)
		{
			Debug.Log(obj);
		}
	}
}
