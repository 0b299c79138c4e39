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
	}

	// one kind of ad: available after fetch, show plays its states one a frame to whoever listens when each state comes
	internal sealed class AdStandIn
	{
		readonly string[] states;
		bool available;
		public Action<string, string> listener;
		public int shown;

		public AdStandIn (params string[] states) { this.states = states; }

		public void Reset () { listener = null; available = false; shown = 0; }

		public void Fetch () { available = true; }

		public bool IsAvailable () { return available; }

		public void Show ()
		{
			if (!available) { PluginRunner.Later(() => Deliver("failed")); return; }
			available = false;
			PluginRunner.Run(Play());
		}

		IEnumerator Play ()
		{
			foreach (string state in states)
			{
				yield return null;
				Deliver(state);
			}
			shown++;
		}

		void Deliver (string state) { if (listener != null) listener(state, "default"); }
	}

	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener (string state, string tag);

		static readonly AdStandIn ad = new AdStandIn("show", "audio_starting", "audio_finished", "hide");

		// test hook: how many ads were shown to their end
		public static int shown { get { return ad.shown; } }

		public static void testReset () { ad.Reset(); }

		public static void setDisplayListener (AdDisplayListener displayListener) { ad.listener = displayListener == null ? null : new Action<string, string>(displayListener); }

		public static void fetch () { ad.Fetch(); }

		public static bool isAvailable () { return ad.IsAvailable(); }

		public static void show () { ad.Show(); }
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener (string state, string tag);

		static readonly AdStandIn ad = new AdStandIn("show", "audio_starting", "audio_finished", "incentivized_result_complete", "hide");

		// test hook: how many rewarded videos were watched to their end
		public static int shown { get { return ad.shown; } }

		public static void testReset () { ad.Reset(); }

		public static void setDisplayListener (AdDisplayListener displayListener) { ad.listener = displayListener == null ? null : new Action<string, string>(displayListener); }

		public static void fetch () { ad.Fetch(); }

		public static bool isAvailable () { return ad.IsAvailable(); }

		public static void show () { ad.Show(); }
	}

	public static class HZBannerAd
	{
		public static void Destroy ()
		{
		}
	}
}
