// Plain stand-in for the Heyzap ads SDK (interstitial, rewarded video and banner ads), with no network:
// an ad is available after fetch; show plays it through the display listener's states, one a frame, to its end
// ("show", "audio_starting", "audio_finished", for a rewarded video "incentivized_result_complete", then "hide").
// The listener is read as each state is delivered, so one set just after show still hears the ad.
using System;
using System.Collections;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void start (string publisherId, int options)
		{
		}

		// plays an ad's states, one a frame, to whoever listens when each state comes
		internal static IEnumerator Play (string[] states, Action<string> deliver, Action done)
		{
			foreach (string state in states)
			{
				yield return null;
				deliver(state);
			}
			done();
		}
	}

	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener (string state, string tag);

		static AdDisplayListener listener;
		static bool available;

		// test hook: how many ads were shown to their end
		public static int shown;

		public static void testReset () { listener = null; available = false; shown = 0; }

		public static void setDisplayListener (AdDisplayListener displayListener) { listener = displayListener; }

		public static void fetch () { available = true; }

		public static bool isAvailable () { return available; }

		public static void show ()
		{
			if (!available) { PluginRunner.Later(() => Deliver("failed")); return; }
			available = false;
			PluginRunner.Run(HeyzapAds.Play(new[] { "show", "audio_starting", "audio_finished", "hide" }, Deliver, () => shown++));
		}

		static void Deliver (string state) { if (listener != null) listener(state, "default"); }
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener (string state, string tag);

		static AdDisplayListener listener;
		static bool available;

		// test hook: how many rewarded videos were watched to their end
		public static int shown;

		public static void testReset () { listener = null; available = false; shown = 0; }

		public static void setDisplayListener (AdDisplayListener displayListener) { listener = displayListener; }

		public static void fetch () { available = true; }

		public static bool isAvailable () { return available; }

		public static void show ()
		{
			if (!available) { PluginRunner.Later(() => Deliver("failed")); return; }
			available = false;
			PluginRunner.Run(HeyzapAds.Play(new[] { "show", "audio_starting", "audio_finished", "incentivized_result_complete", "hide" }, Deliver, () => shown++));
		}

		static void Deliver (string state) { if (listener != null) listener(state, "default"); }
	}

	public static class HZBannerAd
	{
		public static void Destroy ()
		{
		}
	}
}
