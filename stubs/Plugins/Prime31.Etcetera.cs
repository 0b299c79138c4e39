// Plain stand-in for Prime31's Etcetera plug-in (Android device features) and Prime31.Utils:
// scheduled notifications are recorded in EtceteraAndroid.notifications, images saved to the gallery in savedImages;
// the review prompt and the SMS composer do nothing visible.
using System.Collections.Generic;
using System.IO;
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

	// test hook: the file of every image the game saved to the device's gallery, in order
	public static readonly List<string> savedImages = new List<string>();

	public static void testReset () { notifications.Clear(); savedImages.Clear(); }

	public static int scheduleNotification (long secondsFromNow, string title, string subtitle, string tickerText, string extraData)
	{
		notifications.Add(new Notification { secondsFromNow = secondsFromNow, title = title, subtitle = subtitle, tickerText = tickerText, extraData = extraData });
		return notifications.Count;
	}

	public static bool saveImageToGallery (string pathToPhoto, string title)
	{
		if (!File.Exists(pathToPhoto)) return false;
		savedImages.Add(pathToPhoto);
		return true;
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
