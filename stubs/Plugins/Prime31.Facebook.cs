// Plain stand-in for Prime31's Facebook plug-in (the Android/iOS "combo" sign-in and Graph API), with no network:
// there is no session until a login; login, reauthorization and dialogs answer through FacebookManager's events on the next frame;
// graph requests answer through their callbacks with what a test put in Facebook.graphResults for that path, else an empty result;
// image fetches hand a blank Texture2D.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public enum HTTPVerb { GET, POST, PUT, DELETE }

	public enum FacebookSessionDefaultAudience { None, OnlyMe, Friends, Everyone }

	public class P31Error
	{
		public string message;

		public P31Error (string message) { this.message = message; }

		public override string ToString () { return message; }
	}

	public static class FacebookManager
	{
		public static event Action sessionOpenedEvent;
		public static event Action<P31Error> loginFailedEvent;
		public static event Action reauthorizationSucceededEvent;
		public static event Action<P31Error> reauthorizationFailedEvent;
		public static event Action<string> dialogCompletedWithUrlEvent;

		// test hook: drops every handler (the host's reset does not run OnDisable)
		public static void testReset ()
		{
			sessionOpenedEvent = null;
			loginFailedEvent = null;
			reauthorizationSucceededEvent = null;
			reauthorizationFailedEvent = null;
			dialogCompletedWithUrlEvent = null;
		}

		internal static void sessionOpened () { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
		internal static void loginFailed (P31Error error) { if (loginFailedEvent != null) loginFailedEvent(error); }
		internal static void reauthorizationSucceeded () { if (reauthorizationSucceededEvent != null) reauthorizationSucceededEvent(); }
		internal static void reauthorizationFailed (P31Error error) { if (reauthorizationFailedEvent != null) reauthorizationFailedEvent(error); }
		internal static void dialogCompletedWithUrl (string url) { if (dialogCompletedWithUrlEvent != null) dialogCompletedWithUrlEvent(url); }
	}

	public static class FacebookCombo
	{
		// test hooks: the player turns the login and the permissions down; the URL a completed dialog hands back
		// (an app request to friends answers e.g. "fbconnect://success?request=1&to%5B0%5D=<friend id>")
		public static bool testRefuses;
		public static string testDialogUrl = "fbconnect://success";

		static bool session;
		static string accessToken = string.Empty;
		static int logins;
		static readonly List<object> permissions = new List<object>();

		public static void testReset ()
		{
			testRefuses = false;
			testDialogUrl = "fbconnect://success";
			logout();
		}

		public static void init ()
		{
		}

		public static bool isSessionValid ()
		{
			return session;
		}

		public static string getAccessToken ()
		{
			return accessToken;
		}

		public static List<object> getSessionPermissions ()
		{
			return new List<object>(permissions);
		}

		public static void loginWithReadPermissions (string[] readPermissions)
		{
			bool refuses = testRefuses;
			PluginRunner.Later(() =>
			{
				if (refuses)
				{
					FacebookManager.loginFailed(new P31Error("login refused (sign-in stand-in)"));
					return;
				}
				session = true;
				accessToken = "token" + (++logins);
				Grant(readPermissions);
				FacebookManager.sessionOpened();
			});
		}

		public static void reauthorizeWithPublishPermissions (string[] publishPermissions, FacebookSessionDefaultAudience defaultAudience)
		{
			bool refuses = testRefuses;
			PluginRunner.Later(() =>
			{
				if (refuses || !session)
				{
					FacebookManager.reauthorizationFailed(new P31Error(session ? "permissions refused (sign-in stand-in)" : "no session (sign-in stand-in)"));
					return;
				}
				Grant(publishPermissions);
				FacebookManager.reauthorizationSucceeded();
			});
		}

		public static void logout ()
		{
			session = false;
			accessToken = string.Empty;
			permissions.Clear();
		}

		// a dialog needs a session; when done it hands back its URL
		public static void showDialog (string dialogType, Dictionary<string, string> options)
		{
			if (!session) return;
			string url = testDialogUrl;
			PluginRunner.Later(() => FacebookManager.dialogCompletedWithUrl(url));
		}

		static void Grant (string[] granted)
		{
			foreach (string p in granted)
				if (!permissions.Contains(p)) permissions.Add(p);
		}
	}

	public class Facebook
	{
		static Facebook current;

		public static Facebook instance
		{
			get { if (current == null) current = new Facebook(); return current; }
		}

		// test hooks: the answer a graph path gives (e.g. graphResults["me"] = a Dictionary<string, object> with "id" and "name"),
		// and every request made, as "VERB path[ key=value&...]"
		public static readonly Dictionary<string, object> graphResults = new Dictionary<string, object>();
		public static readonly List<string> graphRequests = new List<string>();

		public static void testReset ()
		{
			graphResults.Clear();
			graphRequests.Clear();
		}

		public void graphRequest (string path, Action<string, object> completionHandler)
		{
			graphRequest(path, HTTPVerb.GET, null, completionHandler);
		}

		public void graphRequest (string path, HTTPVerb verb, Action<string, object> completionHandler)
		{
			graphRequest(path, verb, null, completionHandler);
		}

		public void graphRequest (string path, HTTPVerb verb, Dictionary<string, object> parameters, Action<string, object> completionHandler)
		{
			string request = verb + " " + path;
			if (parameters != null && parameters.Count > 0)
			{
				List<string> pairs = new List<string>();
				foreach (KeyValuePair<string, object> p in parameters) pairs.Add(p.Key + "=" + p.Value);
				request += " " + string.Join("&", pairs.ToArray());
			}
			graphRequests.Add(request);

			bool valid = FacebookCombo.isSessionValid();
			object result;
			if (!graphResults.TryGetValue(path, out result)) result = new Dictionary<string, object>();
			PluginRunner.Later(() =>
			{
				if (completionHandler == null) return;
				if (valid) completionHandler(null, result);
				else completionHandler("no Facebook session (sign-in stand-in)", null);
			});
		}

		public void postImage (byte[] image, string message, Action<string, object> completionHandler)
		{
			graphRequest("me/photos", HTTPVerb.POST, null, completionHandler);
		}

		public IEnumerator fetchImageAtUrl (string url, Action<Texture2D> completionHandler)
		{
			yield return null;
			if (completionHandler != null) completionHandler(new Texture2D(1, 1));
		}

		public void fetchProfileImageForUserId (string userId, Action<Texture2D> completionHandler)
		{
			PluginRunner.Run(fetchImageAtUrl("https://graph.facebook.com/" + userId + "/picture", completionHandler));
		}
	}
}
